using UnityEngine;

/// <summary>
/// The in-game notice: shows a text on its label and slides the notice in.
/// </summary>
public class ManagerAvisosJuego : MonoBehaviour
{
	public UILabel labelAviso;
	public Transform posicionIn, posicionOut;
	public float duracionAnimacion = 0.7f;

	public void PlayAnimation(string mensaje)
	{
		labelAviso.text = mensaje;
		TweenTransform tween = TweenTransform.Begin(gameObject, duracionAnimacion, posicionIn);
		tween.from = posicionOut;
		tween.to = posicionIn;
	}
}
