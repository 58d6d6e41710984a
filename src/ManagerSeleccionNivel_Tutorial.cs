using UnityEngine;

/// <summary>
/// The level-select tutorial's scene manager: runs the current Estados_Seleccion_Nivel_Tutorial
/// every frame over the shared message panel, then loads the level select.
/// </summary>
public class ManagerSeleccionNivel_Tutorial : MonoBehaviour
{
	public MensajesTutorial mensajes;

	public MusicManager musicManager;

	public float duracionFadeMusica = 4f;

	private Estados_Seleccion_Nivel_Tutorial estadoActual;

	private string nombreNivel;

	void Start()
	{
		musicManager.PlayMusicaConFadeInGlobal(duracionFadeMusica, true);
		CambiarEstado(Estado_Bienvenida_Seleccion.Instancia);
	}

	void Update()
	{
		estadoActual.Ejecutar(this);
	}

	public void CambiarEstado(Estados_Seleccion_Nivel_Tutorial nuevoEstado)
	{
		if (estadoActual != null)
		{
			estadoActual.Salir(this);
		}
		estadoActual = nuevoEstado;
		estadoActual.Start(this);
	}

	/// <summary>Loads the named scene once the music has faded, as the level select does.</summary>
	public void CargarNivel(string nombreNivelACargar)
	{
		nombreNivel = nombreNivelACargar;
		Invoke("CargarLevel", duracionFadeMusica / 3f);
	}

	public void PlayMusicFadeOut()
	{
		musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica / 3f, false);
	}

	private void CargarLevel()
	{
		SMGameEnvironment.Instance.SceneManager.LoadLevel(nombreNivel, "SMBlindsTransition");
	}
}
