using UnityEngine;

/// <summary>
/// The tutorials' message panel: it slides in and out, shows a text, counts the clicks of its
/// button, plays the highlights over the GUI and shows the tablet and rectangular sprites.
/// </summary>
public class MensajesTutorial : MonoBehaviour
{
	public enum NRO_ANIMACION { MOSTRANDO_ACELERADOR_FRENO, MOSTRANDO_RADAR, MOSTRANDO_RELOJ, MOSTRANDO_REINICIAR };

	public GameObject panel;

	public UILabel labelMensaje;

	public Transform posicionIn, posicionOut;

	public float duracionAnimacion = 0.5f;

	// One highlight per NRO_ANIMACION, each with the TweenPosition that plays it.
	public GameObject[] animaciones;

	public UISprite spriteTablet, spriteRectangular;

	private TweenTransform tweenPanel;

	private TweenPosition animacionActual;

	private int presionesBoton;

	public void MostrarPanel()
	{
		MoverPanel(posicionOut, posicionIn);
	}

	public void QuitarPanel()
	{
		MoverPanel(posicionIn, posicionOut);
	}

	private void MoverPanel(Transform desde, Transform hasta)
	{
		tweenPanel = TweenTransform.Begin(panel, duracionAnimacion, hasta);
		tweenPanel.from = desde;
		tweenPanel.to = hasta;
	}

	/// <summary>True while no slide of the panel is running.</summary>
	public bool FinalizoAnimacion()
	{
		return tweenPanel == null || !tweenPanel.enabled;
	}

	public void EnviarMensaje(string mensaje)
	{
		labelMensaje.text = mensaje;
		presionesBoton = 0;
	}

	/// <summary>The panel's button: each click is answered once by PresionoBoton.</summary>
	public void ClickBoton()
	{
		presionesBoton++;
	}

	public bool PresionoBoton()
	{
		if (presionesBoton > 0)
		{
			presionesBoton--;
			return true;
		}
		return false;
	}

	public void Animar(NRO_ANIMACION nro)
	{
		GameObject animacion = animaciones[(int)nro];
		animacion.SetActive(true);
		animacionActual = animacion.GetComponent<TweenPosition>();
		animacionActual.ResetToBeginning();
		animacionActual.enabled = true;
	}

	/// <summary>True when no highlight is still playing.</summary>
	public bool FinalizoAnimacionTextura()
	{
		return animacionActual == null || !animacionActual.enabled;
	}

	public void QuitarAnimacion(NRO_ANIMACION nro)
	{
		animaciones[(int)nro].SetActive(false);
	}

	// The third argument (whether the sprite is animated) has no effect on these still sprites.
	public void ActivarTabletSprite(bool activar, string nombreSprite, bool animar)
	{
		spriteTablet.spriteName = nombreSprite;
		spriteTablet.gameObject.SetActive(activar);
	}

	public void ActivarSpriteRectangular(bool activar, string nombreSprite, bool animar)
	{
		spriteRectangular.spriteName = nombreSprite;
		spriteRectangular.gameObject.SetActive(activar);
	}
}
