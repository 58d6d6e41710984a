/*
 * Runs one playable level as a small state machine over ETAPA_JUEGO. Start freezes traffic,
 * pedestrians, the ambulance and the clock until IniciarJuego. From then on, CambiarEstado
 * switches all of them on or off together and tweens the pause, summary and side panels. Each
 * frame, Update goes through ProcesarEstado, which handles Escape during play and fills the
 * summary bar. At the end of the level, MostrarResumenNivel slides the summary in,
 * ComenzarProcesadoResumen starts the bar, and ProcesarResumen lights stars and calls
 * GuardarDatosResumen, which writes per-level PlayerPrefs keys. AvanzarDeEscena then fires
 * achievements and loads the next scene after the music fade, while the GUI methods walk a row of
 * patient icons with a shared cursor.
 */
using UnityEngine;
using System.Collections.Generic;
using DorteVel;

public class ManagerJuego : MonoBehaviour
{
    /// <summary>
    /// Stage of the level. CambiarEstado has side effects only for EN_PAUSA, EN_JUEGO and
    /// MOSTRANDO_RESUMEN; the other values are just stored in etapa.
    /// </summary>
    public enum ETAPA_JUEGO{PRESENTACION, EN_JUEGO, EN_PAUSA, MOSTRANDO_RESUMEN,
        SUBIENDO_ENFERMO, BAJANDO_ENFERMO  };
    // Componentes necesarios para mandar mensajes
    public GameObject ambulanciaJugador;

    //La camara MainCamera
    public Camera camaraPrincipal;

    //La camara que está sobre la ambulancia
    public Camera camaraSecundaria;

    public MusicManager managerMusica;

    public UICamera camaraNGUI;

    public Manager_Peatones managerPeatones;

    public GameObject panelPresentacionInicial;

    public ManagerRelojJuego managerReloj;

    public UIPanel panelPausa;

    public Transform posicionInPausa;

    public Transform posicionOutPausa;

    public Transform posicionOutGUI;

    public UIPanel panelIzq;

    public UIPanel panelDer;

    public UIPanel panelResumen;

    public UIPanel panelResumenSecundario;

    private CarControl controlAmbulancia;

    private ManagerAmbulancia managerAmbulancia;

    /// <summary>
    /// Filled by tag in Start and searched again on every LasEntidadesSeMueven call, so objects
    /// given the tag later are also frozen or released.
    /// </summary>
    private GameObject[] vehiculos;

    private GameObject[] caminantes;

    /// <summary>
    /// Current stage. CambiarEstado reads it as the previous stage and overwrites it only as its
    /// last step.
    /// </summary>
    private ETAPA_JUEGO etapa;

    public Puntaje puntaje;

	private TweenTransform tweenEventDelegate;

    private const string tagCamaraPrincipal = "MainCamera";

    private const string tagCamaraSecundaria = "CamaraSecundaria";

    /// <summary>
    /// Set by ComenzarProcesadoResumen and cleared when the bar reaches its end. While it is false,
    /// the MOSTRANDO_RESUMEN stage does nothing each frame.
    /// </summary>
    private bool mostrandoResumen;

    /// <summary>
    /// Kept as float so that enfermosSalvados/enfermosTotales in ProcesarResumen is a fractional
    /// division and not an integer one.
    /// </summary>
    private float enfermosSalvados;

    private float enfermosTotales;

    public UIProgressBar sliderResumen;

    public GameObject[] estrellasNGUI;

    /// <summary>
    /// One flag per star threshold (0.3, 0.6 and 0.9 of the bar), so each star is shown and counted
    /// only once.
    /// </summary>
    private bool[] estrellas = new bool[3];

    public GameObject sistemaParticulasSliderResumen;

    public UIButton botonAvanzar;

    /// <summary>
    /// Stars lit during the summary, written to PlayerPrefs only when the level is passed.
    /// </summary>
    private int cantEstrellas;

    /// <summary>
    /// Star the level demands, expected to be 1, 2 or 3. ActivarPanelAvisoInicial uses it to pick
    /// the percentage, and ProcesarResumen uses it to pick the flag that sets the advance button;
    /// any value other than 1 or 2 is treated as 3 for the percentage.
    /// </summary>
    public int nroDeEstrellasParaGanarNivel = 1;

    public UILabel labelEstrellasNecesarias;

    /// <summary>
    /// Base key; Start appends the loaded scene index, so in scene 3 it becomes _NIVEL_SUPERADO3.
    /// </summary>
    private string claveNivelSuperado = "_NIVEL_SUPERADO";

    private string claveCantEstrellas = "_CANT_ESTRELLAS";

    public ManagerAvisosJuego avisos;

    private string nombreNivel;

    public GameObject panelAvisoInicial;

    private TweenTransform transf;

    /// <summary>
    /// Not suffixed per level. AvanzarDeEscena compares the loaded scene index against it to choose
    /// the final-level branch.
    /// </summary>
    private string claveCantNiveles = "CANT_NIVELES";

    public UITable tableEnfermosGUI;

    public string nombreSpriteEnfermoLlamando = "EnfermoLlamado";

    public string nombreSpriteEnfermoPerdido = "EnfermoPerdido";

    public string nombreSpriteEnfermoSalvado = "EnfermoSalvado";

    public string nombreSpriteEnfermoNecesarioSalvar = "EnfermoNecesarioSalvar";

    /// <summary>
    /// Patient icons of the HUD table, in GetComponentsInChildren order. The GUI methods index into
    /// it with enfermoActualGUI.
    /// </summary>
    private UISprite[] spritesTableEnfermosGUI;

    /// <summary>
    /// Cursor into spritesTableEnfermosGUI. It moves only when a patient is saved or lost.
    /// </summary>
    private int enfermoActualGUI;

    /// <summary>
    /// Any inspector value is replaced in Start by the tweens found under the panel.
    /// </summary>
    public TweenTransform[] tweenInicialPanelDer;

    public TweenTransform[] tweenInicialPanelIzq;

	public float duracionFadeSonido = 5f;

	public float duracionAnimacionPausa = 0.7f;

    /// <summary>
    /// Patients that must be saved to pass. It is computed only in ActivarPanelAvisoInicial and
    /// stays 0 until then.
    /// </summary>
    private int enfermosNecesariosSalvar;

    // Use this for initialization
    void Start()
    {

        // Suffixes the keys with the scene index so that each level keeps its own pass flag and
        // star count; for example, scene 4 gives _CANT_ESTRELLAS4.
        claveCantEstrellas += Application.loadedLevel.ToString();
        claveNivelSuperado += Application.loadedLevel.ToString();

        //Al comienzo no tiene estrellas
        cantEstrellas = 0;

        mostrandoResumen = false;

        etapa = ETAPA_JUEGO.PRESENTACION; 
        //obtengo los componentes necesarios para mandar mensajes
        managerAmbulancia= ambulanciaJugador.GetComponent<ManagerAmbulancia>();

        vehiculos = GameObject.FindGameObjectsWithTag("Vehiculo");

        caminantes = GameObject.FindGameObjectsWithTag("Caminante");

        //al comienzo del juego, los autos y caminantes no se mueven
        LasEntidadesSeMueven(false);

        // The ambulance, the pedestrian manager and the clock all stay off until IniciarJuego and
        // the EN_JUEGO transition turn them on.
        managerAmbulancia.SePuedeControlar(false);

        managerPeatones.enabled = false;

        managerReloj.enabled = false;

		managerMusica.PlayMusicaConFadeInGlobal (duracionFadeSonido, true);

        //como cuantos enfermos hay en el nivel, desactivo los sprites necesarios
        spritesTableEnfermosGUI = tableEnfermosGUI.gameObject.GetComponentsInChildren<UISprite>();

        // Hides icons past the level's patient count; for example, 6 patients and 10 sprites
        // leaves indices 0 to 5 visible. Hidden icons stay in the array, so indices still follow
        // the patient order.
        for (int i = managerPeatones.cant_enfermos_en_nivel; i < spritesTableEnfermosGUI.Length; i++)
        {
            spritesTableEnfermosGUI[i].gameObject.SetActive(false);
        }

        enfermoActualGUI = 0;



        // PausarPaneles and ActivarPanelesJuego use element 1 of these arrays, so each panel needs
        // at least two TweenTransform components on itself or its children.
        tweenInicialPanelDer = panelDer.gameObject.GetComponentsInChildren<TweenTransform>();
        tweenInicialPanelIzq = panelIzq.gameObject.GetComponentsInChildren<TweenTransform>();


        camaraNGUI.useMouse = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//El procesamiento se delega segun la etapa del juego
		ProcesarEstado();
		// ProcesarEstado has already run this frame. If it paused on Escape, etapa is now
		// EN_PAUSA, so this test is false and the pause is not entered twice.
		if (etapa == ETAPA_JUEGO.EN_JUEGO && Input.GetKeyUp(KeyCode.Escape))
		{
			MostrarMenuPausa();
		}
	}


    // Muestra el menu de pausa
    public void MostrarMenuPausa()
    {
        CambiarEstado(ETAPA_JUEGO.EN_PAUSA);
    }

    // Saca el menu de pause
    public void SacarPausa()
    {
        CambiarEstado(ETAPA_JUEGO.EN_JUEGO);
    }
    /// <summary>
    /// Writes any pending PlayerPrefs changes to disk before the application quits.
    /// </summary>
    public void SalirDelJuego()
    {
        PlayerPrefs.Save();
        Application.Quit();
    }

   //Esto es responsabilidad del manager del juego
    public void IniciarJuego()
    {
         // Allows control without movement first. CambiarEstado(EN_JUEGO) below then also calls
         // SePuedeControlar(true); since etapa is still PRESENTACION, no pause tweens play.
         managerAmbulancia.SePuedeControlarSinMovimiento(true);
         LasEntidadesSeMueven(true);
         managerPeatones.enabled = true;
         Destroy(panelPresentacionInicial);
         CambiarEstado(ETAPA_JUEGO.EN_JUEGO);
    }

    public void HacerArrancarAmbulancia()
    {
        managerAmbulancia.PlaySoundArranque();
    }

    //hace que las entidades se muevan o que se pare el personaje
    private void LasEntidadesSeMueven(bool seMueven)
    {
          // Searches by tag again instead of reusing the arrays from Start. Every vehicle must
          // carry SteerForPathSimplified and AutonomousVehicle, and every walker
          // SteerForPathSimplified and Biped, or GetComponent returns null and setting enabled
          // throws.
          vehiculos = GameObject.FindGameObjectsWithTag("Vehiculo");
          caminantes = GameObject.FindGameObjectsWithTag("Caminante");
          for(int i = 0; i < vehiculos.Length; i++)
          {
            vehiculos[i].GetComponent<SteerForPathSimplified>().enabled = seMueven;
            vehiculos[i].GetComponent<AutonomousVehicle>().enabled = seMueven;
          }

          for(int i = 0; i < caminantes.Length; i ++)
          {
            caminantes[i].GetComponent<SteerForPathSimplified>().enabled = seMueven;
            caminantes[i].GetComponent<Biped>().enabled = seMueven;
          }
    }


    //por ahora el unico estado que no tiene comportamiento especial es el de presentacion 
    private void ProcesarEstado()
    {
        // Only EN_JUEGO and MOSTRANDO_RESUMEN have per-frame work; every other stage falls
        // through.
        switch (etapa)
        {
            case ETAPA_JUEGO.EN_JUEGO:
                if (Input.GetKeyUp(KeyCode.Escape))
                {
                    MostrarMenuPausa();
                }
              break;
            case ETAPA_JUEGO.MOSTRANDO_RESUMEN:
                if (mostrandoResumen)
                {
                    ProcesarResumen();
                }
              break;
        }
    }

    /// <summary>
    /// Applies the side effects of entering nuevaEtapa, then stores it. During the switch, etapa
    /// still holds the previous stage, and that decides whether the panels animate.
    /// </summary>
    private void CambiarEstado(ETAPA_JUEGO nuevaEtapa)
    {
        switch (nuevaEtapa)
        {
            case ETAPA_JUEGO.EN_PAUSA:
                LasEntidadesSeMueven(false);
                managerAmbulancia.SePuedeControlar(false);
                managerPeatones.Activar(false);
                managerReloj.enabled = false;

                // Tweens play only when pausing from play. With the default 0.7 s, the pause panel
                // moves over 0.7 s and the side panels move over 0.35 s.
                if (etapa == ETAPA_JUEGO.EN_JUEGO)
                {
                    TweenTransform tween = TweenTransform.Begin(panelPausa.gameObject, duracionAnimacionPausa, posicionInPausa);
                    tween.from = posicionInPausa;
                    tween.to = posicionOutPausa;

                    TweenTransform tween1 = TweenTransform.Begin(panelDer.gameObject, duracionAnimacionPausa / 2f, posicionInPausa);
                    tween1.from = posicionInPausa;
                    tween1.to = posicionOutGUI;

                    tween1 = TweenTransform.Begin(panelIzq.gameObject, duracionAnimacionPausa / 2f, posicionInPausa);
                    tween1.from = posicionInPausa;
                    tween1.to = posicionOutGUI;
                } 
              break;
            case ETAPA_JUEGO.EN_JUEGO:
                // Runs on every entry to play, including the return from a cutscene, and not only
                // on leaving the pause.
                LasEntidadesSeMueven(true);                
                managerAmbulancia.SePuedeControlar(true);
                managerPeatones.Activar(true);
                managerReloj.enabled = true;

                // Plays the pause tweens in reverse, but only when coming back from EN_PAUSA.
                if (etapa == ETAPA_JUEGO.EN_PAUSA)
                {
                    TweenTransform tween = TweenTransform.Begin(panelPausa.gameObject, duracionAnimacionPausa, posicionOutPausa);
                    tween.from = posicionOutPausa;
                    tween.to = posicionInPausa;

                    TweenTransform tween1 = TweenTransform.Begin(panelDer.gameObject, duracionAnimacionPausa / 2f, posicionOutGUI);
                    tween1.from = posicionOutGUI;
                    tween1.to = posicionInPausa;

                    tween1 = TweenTransform.Begin(panelIzq.gameObject, duracionAnimacionPausa / 2f, posicionOutGUI);
                    tween1.from = posicionOutGUI;
                    tween1.to = posicionInPausa;
                } 
            break;
            case ETAPA_JUEGO.MOSTRANDO_RESUMEN:
                // The summary panel is activated before its tween starts, so the tween moves a
                // visible object.
                panelResumen.gameObject.SetActive(true);
                LasEntidadesSeMueven(false);
                managerAmbulancia.SePuedeControlar(false);
                managerPeatones.Activar(false);
                managerReloj.enabled = false;
                if(etapa == ETAPA_JUEGO.EN_JUEGO)
                {
                    // Shows the count computed in ActivarPanelAvisoInicial.
                    labelEstrellasNecesarias.text = CadenaMensajes.estrellasNecesarias+enfermosNecesariosSalvar.ToString();

                    TweenTransform tween = TweenTransform.Begin(panelResumen.gameObject, duracionAnimacionPausa, posicionInPausa);
                    tween.from = posicionInPausa;
                    tween.to = posicionOutPausa;
                    
                    TweenTransform tween1 = TweenTransform.Begin(panelDer.gameObject, duracionAnimacionPausa / 2f, posicionInPausa);
                    tween1.from = posicionInPausa;
                    tween1.to = posicionOutGUI;

                    tween1 = TweenTransform.Begin(panelIzq.gameObject, duracionAnimacionPausa / 2f, posicionInPausa);
                    tween1.from = posicionInPausa;
                    tween1.to = posicionOutGUI;
                    
                    
                    // Keeps the tween so that ComenzarResumen can unregister itself from the same
                    // onFinished list.
                    tweenEventDelegate = tween;
                     
					EventDelegate.Add(tweenEventDelegate.onFinished, ComenzarResumen); 	
                }
            break;
        }
        etapa = nuevaEtapa;
    }

    public void PlayCutsceneSubiendoEnfermo()
    {
          camaraSecundaria.gameObject.SetActive(true);
          // Camera.main is found by the MainCamera tag, so swapping tags makes the ambulance
          // camera the one returned by that lookup during the cutscene.
          camaraSecundaria.tag = tagCamaraPrincipal;
          camaraPrincipal.tag = tagCamaraSecundaria;
          CambiarEstado(ETAPA_JUEGO.SUBIENDO_ENFERMO);
    }

 
    public void PlayCutsceneBajandoEnfermo()
    {
          camaraSecundaria.gameObject.SetActive(true);
          camaraSecundaria.tag = tagCamaraPrincipal;
          camaraPrincipal.tag = tagCamaraSecundaria;
          CambiarEstado(ETAPA_JUEGO.SUBIENDO_ENFERMO);
    }

    public void TerminoDeBajarEnfermo()
    {
          // Turns the secondary camera off and gives the tags back before play resumes.
          camaraSecundaria.gameObject.SetActive(false);
		  camaraSecundaria.tag = tagCamaraSecundaria;
          camaraPrincipal.tag = tagCamaraPrincipal;
		  CambiarEstado(ETAPA_JUEGO.EN_JUEGO);
    }

    public void TerminoDeSubirEnfermo()
    {
          camaraSecundaria.gameObject.SetActive(false);
          camaraSecundaria.tag = tagCamaraSecundaria;
          camaraPrincipal.tag = tagCamaraPrincipal;
          CambiarEstado(ETAPA_JUEGO.EN_JUEGO);
    }

    public void ActualizarPuntaje(decimal puntajeAModificar)
    {
        puntaje.ActualizarPuntaje(puntajeAModificar);
    }

    public void MostrarResumenNivel()
    {
        CambiarEstado(ETAPA_JUEGO.MOSTRANDO_RESUMEN);
        // The particles stay hidden until ComenzarProcesadoResumen starts the bar.
        sistemaParticulasSliderResumen.SetActive(false);
    }

    private void ComenzarResumen()
    {
        // Removes itself first so that the handler runs once, even if this tween finishes again
        // later.
        EventDelegate.Remove(tweenEventDelegate.onFinished, ComenzarResumen);

        panelResumenSecundario.gameObject.SetActive(true);      
    }

    public void ComenzarProcesadoResumen()
    {
        mostrandoResumen = true;
        // Reads the counts once; ProcesarResumen compares the bar against their ratio every frame.
        enfermosSalvados = managerPeatones.CuantosEnfermosSalvo();
        enfermosTotales = managerPeatones.cant_enfermos_en_nivel;
        sistemaParticulasSliderResumen.SetActive(true);
    }

    private void ProcesarResumen()
    {

        // Fills by 1/5 per second of frame time, so a full bar takes 5 seconds.
        sliderResumen.value += Time.deltaTime / 5f;

        // Each threshold lights its star once. For example, 7 saved out of 10 stops the bar at
        // 0.7, with the first two stars lit.
        if (!estrellas[0] && sliderResumen.value >= 0.3)
        {
            estrellas[0] = true;
            estrellasNGUI[0].SetActive(true);
            cantEstrellas++;
        }
        
        if (!estrellas[1] && sliderResumen.value >= 0.6f)
        {
            estrellas[1] = true;

            estrellasNGUI[1].SetActive(true);
            cantEstrellas++;
        }
        
        if(!estrellas[2] && sliderResumen.value >= 0.9f)
        {
            estrellas[2] = true;
            estrellasNGUI[2].SetActive(true);
            cantEstrellas++;


            // The third star fires the achievement for this scene index; scenes outside 1 to 10
            // fire none.
            switch (Application.loadedLevel)
            {
                case 1:
                    Singleton<Achivment>.Instance.doNotify(AchivmentList.STARS_3_1_COMPLETED);
                    break;
                case 2:
                    Singleton<Achivment>.Instance.doNotify(AchivmentList.STARS_3_2_COMPLETED);
                    break;
                case 3:
                    Singleton<Achivment>.Instance.doNotify(AchivmentList.STARS_3_3_COMPLETED);
                    break;
                case 4:
                    Singleton<Achivment>.Instance.doNotify(AchivmentList.STARS_3_4_COMPLETED);
                    break;
                case 5:
                    Singleton<Achivment>.Instance.doNotify(AchivmentList.STARS_3_5_COMPLETED);
                    break;
                case 6:
                    Singleton<Achivment>.Instance.doNotify(AchivmentList.STARS_3_6_COMPLETED);
                    break;
                case 7:
                    Singleton<Achivment>.Instance.doNotify(AchivmentList.STARS_3_7_COMPLETED);
                    break;
                case 8:
                    Singleton<Achivment>.Instance.doNotify(AchivmentList.STARS_3_8_COMPLETED);
                    break;
                case 9:
                    Singleton<Achivment>.Instance.doNotify(AchivmentList.STARS_3_9_COMPLETED);
                    break;
                case 10:
                    Singleton<Achivment>.Instance.doNotify(AchivmentList.STARS_3_10_COMPLETED);
                    break;
                default:
                    break;
            }
        }

        //codigo de resumen que no deberia estar aqui
        if(sliderResumen.value >= (enfermosSalvados/enfermosTotales) || sliderResumen.value >= 1f)
        {
            // The bar stops at the saved ratio; 3 out of 10 gives 0.3. With zero patients, 0/0 is
            // NaN and the ratio test is false, so the >= 1 test ends the bar instead.
            mostrandoResumen = false;
            sistemaParticulasSliderResumen.particleSystem.Stop();
            // nroDeEstrellasParaGanarNivel must be 1 to 3 or this index is out of range. The star
            // checks above have already run in this frame, so a star crossed on the final frame
            // is counted here.
            if (estrellas[nroDeEstrellasParaGanarNivel-1])
            {
                // The button sprite follows the star flag, while GuardarDatosResumen and
                // AvanzarDeEscena decide passing from the saved count.
                botonAvanzar.GetComponent<UISprite>().spriteName = "BotonPlay";
            }
            else
            {
                botonAvanzar.GetComponent<UISprite>().spriteName = "BotonReiniciarNivel";
            }
            botonAvanzar.gameObject.SetActive(true);
            // The bar stops filling here, and cantEstrellas already counts a star reached on this
            // last frame.
            GuardarDatosResumen();
        }
    }

    /// <summary>
    /// Writes the pass flag and star count under the level-suffixed keys. A failed run stores 0 for
    /// both, replacing any earlier value.
    /// </summary>
    private void GuardarDatosResumen()
    {
        //si el nivel fue superado, lo dice en el PlayerPrefs
        if (enfermosSalvados >= enfermosNecesariosSalvar)
        {
            PlayerPrefs.SetInt(claveNivelSuperado, 1);
            PlayerPrefs.SetInt(claveCantEstrellas, cantEstrellas);
            avisos.PlayAnimation(CadenaMensajes.nivelSuperado);
            
        }
        else
        {
            PlayerPrefs.SetInt(claveNivelSuperado, 0);
            PlayerPrefs.SetInt(claveCantEstrellas, 0);
            avisos.PlayAnimation(CadenaMensajes.nivelNoSuperado);
        }
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Uses the same saved-count rule as GuardarDatosResumen. Each branch starts a music fade of
    /// duracionFadeSonido/3 (about 1.67 s with the default 5) and loads nombreNivel through Invoke
    /// after the same delay.
    /// </summary>
    public void AvanzarDeEscena()
    {
        if (enfermosSalvados >= enfermosNecesariosSalvar)//si el nivel fue superado, se carga la escena de seleccion de niveles
        {
            /////Ultimo nivel ganado: 10 o mas
            if (Application.loadedLevel>=PlayerPrefs.GetInt(claveCantNiveles))//Es superior
            {
				managerMusica.PlayMusicaConFadeOutGlobal(duracionFadeSonido/3, false);
				nombreNivel = "Escena_Menu_Principal";
				Invoke("CargarScreen",duracionFadeSonido/3);
				Singleton<Achivment>.Instance.doNotify(AchivmentList.LEVEL_10_COMPLETED);
				Singleton<Achivment>.Instance.doNotify(AchivmentList.ALL_LEVELS_DONE);
				Singleton<Achivment>.Instance.doNotify(AchivmentList.LEADERBOARD_SCORE_1);
            
            }
            else
            {
				// Fires the completion achievement for scenes 1 to 9; any other index fires none
				// and still goes to level selection.
				switch (Application.loadedLevel) {
				////achievements: 
				case 1:
					Singleton<Achivment>.Instance.doNotify (AchivmentList.LEVEL_1_COMPLETED);
					break;
				case 2:
					Singleton<Achivment>.Instance.doNotify (AchivmentList.LEVEL_2_COMPLETED);
					break;
				case 3:
					Singleton<Achivment>.Instance.doNotify (AchivmentList.LEVEL_3_COMPLETED);
					break;
				case 4:
					Singleton<Achivment>.Instance.doNotify (AchivmentList.LEVEL_4_COMPLETED);
					break;
				case 5:
					Singleton<Achivment>.Instance.doNotify (AchivmentList.LEVEL_5_COMPLETED);
					break;
				case 6:
					Singleton<Achivment>.Instance.doNotify (AchivmentList.LEVEL_6_COMPLETED);
					break;
				case 7:
					Singleton<Achivment>.Instance.doNotify (AchivmentList.LEVEL_7_COMPLETED);
					break;
				case 8:
					Singleton<Achivment>.Instance.doNotify (AchivmentList.LEVEL_8_COMPLETED);
					break;
				case 9:
					Singleton<Achivment>.Instance.doNotify (AchivmentList.LEVEL_9_COMPLETED);
					break;
				default:
					break;
				}
				managerMusica.PlayMusicaConFadeOutGlobal(duracionFadeSonido/3, false);
				nombreNivel = "Escena_Seleccion_De_Nivel";
				Invoke("CargarScreen",duracionFadeSonido/3);
			}
        }
        else //si el nivel no fue superado, se carga de nuevo el mismo nivel
        {

			managerMusica.PlayMusicaConFadeOutGlobal(duracionFadeSonido/3, false);
			// The same scene is reloaded by name through CargarLevel.
			nombreNivel = Application.loadedLevelName;
			Invoke("CargarLevel",duracionFadeSonido/3);
        }
    }

    public void ReiniciarNivel()
    {
        // Slides the pause panel back while the music fades. etapa is left unchanged, since the
        // scene is reloaded.
        TweenTransform tween = TweenTransform.Begin(panelPausa.gameObject, duracionAnimacionPausa, posicionOutPausa);
        tween.from = posicionOutPausa;
        tween.to = posicionInPausa;
		managerMusica.PlayMusicaConFadeOutGlobal(duracionFadeSonido/3, false);
		nombreNivel = Application.loadedLevelName;
		Invoke("CargarScreen",duracionFadeSonido/3);
    }

    public void VolverAlMenuPrincipal()
    {
        TweenTransform tween = TweenTransform.Begin(panelPausa.gameObject, duracionAnimacionPausa, posicionOutPausa);
        tween.from = posicionOutPausa;
        tween.to = posicionInPausa;
		managerMusica.PlayMusicaConFadeOutGlobal(duracionFadeSonido/3, false);
		nombreNivel = "Escena_Menu_Principal";
		Invoke("CargarScreen",duracionFadeSonido/3);
    }

	private void CargarScreen()
	{
		// Reached only through Invoke by name, so renaming this method breaks the delayed load
		// without a compile error.
		SMGameEnvironment.Instance.SceneManager.LoadScreen (nombreNivel, "SMBlindsTransition");
	}
	
	private void CargarLevel()
	{
		SMGameEnvironment.Instance.SceneManager.LoadLevel(nombreNivel, "SMBlindsTransition");
	}

    public void PausarPaneles()
    {
        // Stops the second tween of each side panel until ActivarPanelesJuego enables them again.
        tweenInicialPanelDer[1].enabled = false;
        tweenInicialPanelIzq[1].enabled = false;
    }
    
    public void ActivarPanelAvisoInicial()
    {
        panelAvisoInicial.SetActive(true);
        // The target is 30, 60 or 90 percent of the patients, rounded; for example, 7 patients
        // with two stars gives RoundToInt(4.2) = 4.
        if (nroDeEstrellasParaGanarNivel == 1)
        {
            enfermosNecesariosSalvar = Mathf.RoundToInt((30f * managerPeatones.cant_enfermos_en_nivel) / 100f);
        }
        else if (nroDeEstrellasParaGanarNivel == 2)
        {
            enfermosNecesariosSalvar = Mathf.RoundToInt((60f * managerPeatones.cant_enfermos_en_nivel) / 100f);
        }
        else
        {
            enfermosNecesariosSalvar = Mathf.RoundToInt((90f * managerPeatones.cant_enfermos_en_nivel) / 100f);
        }
        UITable table = panelAvisoInicial.GetComponentInChildren<UITable>();
        Transform[] transformsTabla = table.gameObject.GetComponentsInChildren<Transform>();
        // Index 0 is the table's own Transform, so starting at N+1 keeps the N entries after it
        // visible and hides the rest.
        for(int i = enfermosNecesariosSalvar+1; i < transformsTabla.Length; i++)
        {
            transformsTabla[i].gameObject.SetActive(false);
        }
    }

    public void ActivarPanelesJuego()
    {
        //pongo los iconos de los caminantes necesarios a salvar para pasar de nivel en amarillo
        for (int i = 0; i < enfermosNecesariosSalvar; i++)
        {
            // Marks the first enfermosNecesariosSalvar icons. That count must not exceed the
            // number of sprites.
            spritesTableEnfermosGUI[i].spriteName = nombreSpriteEnfermoNecesarioSalvar;
        }
        tweenInicialPanelDer[1].enabled = true;
        tweenInicialPanelIzq[1].enabled = true;
        // Slides the notice out and destroys it once the tween finishes.
        transf = TweenTransform.Begin(panelAvisoInicial, duracionAnimacionPausa, posicionOutPausa);
        transf.from = posicionOutPausa;
        transf.to = posicionInPausa;
        EventDelegate.Add(transf.onFinished, QuitarAvisoInicial);
    }

    private void QuitarAvisoInicial()
    {
        // Unregisters before Destroy so the callback does not stay attached to the tween.
        EventDelegate.Remove(transf.onFinished, QuitarAvisoInicial);
        Destroy(panelAvisoInicial);
    }

    public void GUISalvoEnfermo()
    {
        // Marks the icon at the cursor as saved and moves on. GUILlamoEnfermo only recolors the
        // current slot, so a call followed by a save or a loss lands on the same icon. More saves
        // and losses than sprites run past the end of the array.
        spritesTableEnfermosGUI[enfermoActualGUI].spriteName = nombreSpriteEnfermoSalvado;
        enfermoActualGUI++;
    }    
    public void GUILlamoEnfermo()
    {
        spritesTableEnfermosGUI[enfermoActualGUI].spriteName = nombreSpriteEnfermoLlamando;
    }
    public void GUIPerdioEnfermo()
    {
        spritesTableEnfermosGUI[enfermoActualGUI].spriteName = nombreSpriteEnfermoPerdido;
        enfermoActualGUI++;
    }



}
