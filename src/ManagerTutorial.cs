using UnityEngine;
using DorteVel;

/// <summary>
/// The driving tutorial's scene manager: runs the current Estados_Tutorial every frame and gives
/// the states the ambulance, the camera, the on-screen buttons and the GUI panels.
/// </summary>
public class ManagerTutorial : MonoBehaviour
{
	public MensajesTutorial mensajes;

	public ManagerAmbulancia managerAmbulancia;

	public CarControl carControlAmbulancia;

	public GameObject ambulanciaJugador;

	public Camera camaraPrincipal;

	public Manager_Peatones managerPeatones;

	public MusicManager musicManager;

	// 0 accelerate, 1 brake, 2 restart, 3 the fourth control.
	public UIButton[] botones;

	public UIPanel panelIzq, panelDer;

	public Transform posicionIn, posicionOut;

	public GameObject panelGirarIzq, panelGirarDer;

	public Puntaje puntaje;

	public float duracionFadeMusica = 4f, tiempoAnimacionesMenu = 0.7f;

	private Estados_Tutorial estadoActual;

	private TweenTransform tweenPaneles;

	private bool presionoReiniciar;

	private string nombreNivel;

	void Start()
	{
		musicManager.PlayMusicaConFadeInGlobal(duracionFadeMusica, true);
		CambiarEstado(Estado_Bienvenida.Instancia);
	}

	void Update()
	{
		estadoActual.Ejecutar(this);
	}

	public void CambiarEstado(Estados_Tutorial nuevoEstado)
	{
		if (estadoActual != null)
		{
			estadoActual.Salir(this);
		}
		presionoReiniciar = false;
		estadoActual = nuevoEstado;
		estadoActual.Start(this);
	}

	public void ActivarBotones(bool activar)
	{
		for (int i = 0; i < botones.Length; i++)
		{
			ActivarBotonNro(activar, i);
		}
	}

	public void ActivarBotonNro(bool activar, int nroBoton)
	{
		botones[nroBoton].isEnabled = activar;
	}

	/// <summary>Starts or stops the pulse (a TweenPosition) that points the player to a button.</summary>
	public void AnimarBotonNro(bool animar, int nroBoton)
	{
		TweenPosition pulso = botones[nroBoton].GetComponent<TweenPosition>();
		pulso.ResetToBeginning();
		pulso.enabled = animar;
	}

	public void ControlarAmbulancia(bool controlar)
	{
		managerAmbulancia.SePuedeControlar(controlar);
	}

	public void ActivarCameraFollow(bool activar)
	{
		camaraPrincipal.GetComponent<SmoothFollow>().enabled = activar;
	}

	public void MostrarPanelesGUI()
	{
		tweenPaneles = MoverPanel(panelIzq);
		MoverPanel(panelDer);
	}

	private TweenTransform MoverPanel(UIPanel panel)
	{
		TweenTransform tween = TweenTransform.Begin(panel.gameObject, tiempoAnimacionesMenu, posicionIn);
		tween.from = posicionOut;
		tween.to = posicionIn;
		return tween;
	}

	/// <summary>True once the panels slid in by MostrarPanelesGUI are in.</summary>
	public bool EstaMostrandoPaneles()
	{
		return tweenPaneles != null && !tweenPaneles.enabled;
	}

	/// <summary>Shows the turn hint of each side still to do (the states pass the right one first).</summary>
	public void MostrarPanelGirar(bool faltaDerecha, bool faltaIzquierda)
	{
		panelGirarDer.SetActive(faltaDerecha);
		panelGirarIzq.SetActive(faltaIzquierda);
	}

	/// <summary>The restart button's click; only a click during the current state counts.</summary>
	public void PresionarReiniciar()
	{
		presionoReiniciar = true;
	}

	public bool YaPresionoReiniciar()
	{
		return presionoReiniciar;
	}

	public bool SubioEnfermo()
	{
		return managerPeatones.EnfermoSubido();
	}

	public bool BajoEnfermo()
	{
		return managerPeatones.CuantosEnfermosSalvo() > 0;
	}

	public void ActivarPuntaje(bool activar)
	{
		puntaje.gameObject.SetActive(activar);
	}

	/// <summary>Fades the music out and loads the named scene once it has faded.</summary>
	public void CargarNivel(string nombreNivelACargar)
	{
		nombreNivel = nombreNivelACargar;
		musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica / 3f, false);
		Invoke("CargarLevel", duracionFadeMusica / 3f);
	}

	private void CargarLevel()
	{
		SMGameEnvironment.Instance.SceneManager.LoadLevel(nombreNivel, "SMBlindsTransition");
	}
}
