/*
 * Runs the main menu. Start restores the saved volume into the slider and the music manager,
 * checks whether the tutorial key exists, and fades the music in. Button handlers either slide
 * panels through CambiarEstado or fade the music and schedule a scene load with Invoke. The
 * cargando flag keeps a second click from scheduling another load. Escape toggles the exit panel,
 * and OnGameCloseMessage quits.
 */
using UnityEngine;
using DorteVel;

public class ManagerMenuPrincipal : MonoBehaviour {

    public enum ETAPA_MENU { NORMAL, EN_OPCIONES, SELECCION_DE_NIVEL, SALIENDO };
    
    public UICamera camaraNGUI;

    private string nombreNivel;

    public UIPanel panelFondo;

    public UIPanel panelOpciones;

    public MusicManager musicManager;

    public UIProgressBar sliderVolumen;

    public Transform posicionIn;

    public Transform posicionOut;

    public Transform posicionOutPanelPrincipal;

    public GameObject exitPanel;

    private ETAPA_MENU etapa;

    /// <summary>
    /// Set to 1 when the tutorial key exists in PlayerPrefs, whatever its value. Without it,
    /// MostrarSeleccionDeNivel sends the player to the tutorial.
    /// </summary>
    private int jugoTutorial;

    private string claveTutorial = "JUGO_TUTORIAL";

    private string claveVolumen = "VOLUMEN";

    public UIPanel panelInicial;

    public float duracionFadeMusica = 4f;

    public float tiempoAnimacionesMenu = 0.7f;

	/// <summary>
	/// Set once a load is scheduled and not cleared in this class, so only the first load request
	/// in the scene takes effect.
	/// </summary>
	private bool cargando;

	// Use this for initialization
	void Start () 
	{
		cargando = false;
		jugoTutorial = 0;
		if(PlayerPrefs.HasKey(claveTutorial))
		{
            jugoTutorial = 1;
		}
		etapa = ETAPA_MENU.NORMAL;

        if(PlayerPrefs.HasKey(claveVolumen))
        {
            // Prefers the saved volume; otherwise it mirrors the listener's current volume.
            sliderVolumen.value = PlayerPrefs.GetFloat(claveVolumen);
        }
        else
        {
            sliderVolumen.value = AudioListener.volume;
        }

        musicManager.CambiarVolumenGlobal(sliderVolumen.value);

        musicManager.PlayMusicaConFadeInGlobal(duracionFadeMusica, true);

        camaraNGUI.useMouse = false; 
	}

	public void SalirDelJuego()
	{
        CambiarEstado(ETAPA_MENU.SALIENDO);
	}

	public void SalirDePausa()
    {
        CambiarEstado(ETAPA_MENU.NORMAL);
        // The volume is stored when the player leaves the options panel.
        musicManager.GuardarVolumen();
	}

	public void MostrarMenuOpciones()
	{
        // The slider is reloaded from the saved value each time options open, so changes that were
        // never saved are dropped.
        if (PlayerPrefs.HasKey(claveVolumen))
        {
            sliderVolumen.value = PlayerPrefs.GetFloat(claveVolumen);
        }
        else
        {
            sliderVolumen.value = AudioListener.volume;
        }

        musicManager.CambiarVolumenGlobal(sliderVolumen.value);
		CambiarEstado (ETAPA_MENU.EN_OPCIONES);
	}

	public void MostrarSeleccionDeNivel()
    {
        TweenTransform tween = TweenTransform.Begin(panelInicial.gameObject, tiempoAnimacionesMenu * 0.35f, posicionOut);
        tween.from = posicionIn;
        tween.to = posicionOutPanelPrincipal;

		if(jugoTutorial==1)
		{
            CambiarEstado(ETAPA_MENU.SELECCION_DE_NIVEL);
		}
		else
		{
			// Without the tutorial key, the tutorial scene loads after the fade, about 1.33 s with
			// the default 4.
			musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica/3, false);
			nombreNivel = "Escena_Tutorial_build";
			if(!cargando)
			{
				Invoke("CargarLevel",duracionFadeMusica/3);
				cargando = true;
			}
		}
	}

	public void CargarTutorial()
	{
        TweenTransform tween = TweenTransform.Begin(panelInicial.gameObject, tiempoAnimacionesMenu * 0.35f, posicionOut);
        tween.from = posicionIn;
        tween.to = posicionOutPanelPrincipal;

		musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica/3, false);

		if(!cargando)
		{
			nombreNivel = "Escena_Tutorial_build";
			Invoke("CargarLevel",duracionFadeMusica/3);
			cargando = true;
		}
	}

	public void CambiarVolumen()
	{
        musicManager.CambiarVolumenGlobal(sliderVolumen.value);
	}

	/// <summary>
	/// NORMAL and EN_OPCIONES swap panelFondo and panelOpciones with opposite tweens, and the
	/// loading stage schedules a load guarded by cargando.
	/// </summary>
	private void CambiarEstado(ETAPA_MENU nuevaEtapa)
    {
        switch (nuevaEtapa)
        {
            case ETAPA_MENU.NORMAL:
                Debug.Log(posicionOutPanelPrincipal);
                TweenTransform tween = TweenTransform.Begin(panelFondo.gameObject, tiempoAnimacionesMenu, posicionOut);
                tween.from = posicionOutPanelPrincipal;
                tween.to = posicionIn;

                TweenTransform tween2 = TweenTransform.Begin(panelOpciones.gameObject, tiempoAnimacionesMenu, posicionIn);
                tween2.from = posicionIn;
                tween2.to = posicionOut;
               break;
            case ETAPA_MENU.EN_OPCIONES:
                TweenTransform tween3 = TweenTransform.Begin(panelFondo.gameObject, tiempoAnimacionesMenu, posicionOut);
                tween3.from = posicionIn;
                tween3.to = posicionOutPanelPrincipal;
                
                TweenTransform tween4 = TweenTransform.Begin(panelOpciones.gameObject, tiempoAnimacionesMenu, posicionOut);
                tween4.from = posicionOut;
                tween4.to = posicionIn;
                
			break;
            case ETAPA_MENU.SELECCION_DE_NIVEL:
				musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica/4, false);
				if(!cargando)
				{
                    nombreNivel = "Escena_Seleccion_De_Nivel";
                    // Loads after a quarter of the fade time (1 s with the default 4) with
                    // Application.LoadLevel, not through the scene manager transition.
                    Invoke("CargarNivelSinAnimacion", duracionFadeMusica / 4);
                    cargando = true;
				}

            break;
            case ETAPA_MENU.SALIENDO:
                // Only shows the confirmation panel; the quit itself happens in
                // OnGameCloseMessage.
                exitPanel.SetActive(true);
            break;

        }
        etapa = nuevaEtapa;
    }

    public void hideExitPanel()
    {
        exitPanel.SetActive(false);
    }

	
	// Update is called once per frame
	void Update () {

	// Escape toggles the panel in any stage, without going through CambiarEstado.
	if(Input.GetKeyDown(KeyCode.Escape))
        {
           exitPanel.SetActive(!exitPanel.activeInHierarchy);
        }
 
	}

    public void OnGameCloseMessage()
    {
        Application.Quit();
    }


	public void PlayMusicFadeOut()
	{
        musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica / 3, false);
	}
	
	private void CargarScreen()
	{
		SMGameEnvironment.Instance.SceneManager.LoadScreen (nombreNivel, "SMBlindsTransition");
	}
	
	private void CargarLevel()
	{
		SMGameEnvironment.Instance.SceneManager.LoadLevel(nombreNivel, "SMBlindsTransition");
	}

    private void CargarNivelSinAnimacion()
    {
        Application.LoadLevel(nombreNivel);
    }
}
