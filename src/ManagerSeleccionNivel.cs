/*
 * Runs the level-select menu: it starts the music with a fade-in and slides the selection panel in
 * and out with TweenTransform. Escape leaves to the main menu after a short fade. Picking a level
 * goes CargarNivel, then CambiarEstado slides the panel out, then IniciarProgressBar runs when
 * that tween ends. IniciarProgressBar shows an interstitial and, after a delay, CargarLevel loads
 * the level through SMGameEnvironment. nombreNivel holds the target scene until the delayed load
 * reads it.
 */
using UnityEngine;

public class ManagerSeleccionNivel : MonoBehaviour {

	public UICamera camaraNGUI;
	
	private string nombreNivel;
	public UIPanel panelFondo, panelSeleccionNivel;
	public MusicManager musicManager;

	public Transform posicionIn, posicionOut, posicionOutPanelPrincipal;

	private ETAPA_MENU_SELECCION etapa;
		
	public enum ETAPA_MENU_SELECCION
	{
		SELECCION_DE_NIVEL,
		CARGANDO_NUEVO_NIVEL,
		SALIENDO,
		FINAL
	}

	public float duracionFadeMusica = 4f, tiempoAnimacionesMenu=.7f;
	
	void Start(){
		
		etapa = ETAPA_MENU_SELECCION.SELECCION_DE_NIVEL;
		musicManager.PlayMusicaConFadeInGlobal(duracionFadeMusica, true);
		camaraNGUI.useMouse = false;
	}
	
	void Update(){
		
		// Escape is handled only in the selection stage.
		if(etapa == ETAPA_MENU_SELECCION.SELECCION_DE_NIVEL && Input.GetKeyUp(KeyCode.Escape)){
			MostrarMenuDeSalida();
		}
	}
	
	public void MostrarMenuDeSalida(){
		
		TweenTransform t = TweenTransform.Begin(panelSeleccionNivel.gameObject, tiempoAnimacionesMenu, posicionOut);
		t.from = posicionIn;		t.to = posicionOut;
		
		nombreNivel = "Escena_Menu_Principal";
		
		musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica/3f, false);
		// With the default of 4, both the fade-out and the delayed load take about 1.33 s, so the
		// scene changes as the music ends. Invoke uses the method's name, so renaming it stops the
		// load without any error.
		Invoke("CargarNivelSinAnimacion", duracionFadeMusica/3f);
	}
	
	public void SalirDelJuego(){
		CambiarEstado(ETAPA_MENU_SELECCION.SALIENDO);
	}
	
	public void SalirDePausa(){
		
		CambiarEstado(ETAPA_MENU_SELECCION.SELECCION_DE_NIVEL);
		musicManager.GuardarVolumen();
	}
	
	public void MostrarSeleccionDeNivel(){
		CambiarEstado(ETAPA_MENU_SELECCION.SELECCION_DE_NIVEL);
	}
	
	private void CambiarEstado(ETAPA_MENU_SELECCION nuevaEtapa){
		
		switch(nuevaEtapa){
			
			case ETAPA_MENU_SELECCION.SELECCION_DE_NIVEL:
				// Begin is given posicionOut, but from and to are then overwritten to set the
				// direction; here the panel slides in, from out to in.
				TweenTransform t = TweenTransform.Begin(panelSeleccionNivel.gameObject, tiempoAnimacionesMenu, posicionOut);
				t.from = posicionOut;		t.to = posicionIn;
				
				break;
			
			case ETAPA_MENU_SELECCION.SALIENDO:
				Application.Quit();
				break;
				
			case ETAPA_MENU_SELECCION.CARGANDO_NUEVO_NIVEL:
				TweenTransform tt = TweenTransform.Begin(panelSeleccionNivel.gameObject, tiempoAnimacionesMenu, posicionOut);
				tt.from = posicionIn;		tt.to = posicionOut;
				// The ad and the load wait for the slide-out to finish.
				EventDelegate.Add(tt.onFinished, IniciarProgressBar);
				musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica/3f, false);
				
				break;
		}
		
		etapa = nuevaEtapa;
	}
	
	public void CargarNivel(string nombreNivelACargar){
		nombreNivel = nombreNivelACargar;
		CambiarEstado(ETAPA_MENU_SELECCION.CARGANDO_NUEVO_NIVEL);
	}
	
	private void IniciarProgressBar(){
		Debug.Log("start Loding level");
		Debug.Log("firing AD_Mob");
		// Init with the interstitial code must come before the load and the show. AdmobAdListener
		// switches back to the banner code afterwards.
		AdmobAd.Instance().Init(Singleton<AdManager>.Instance.ad.getInterestialCode());
		AdmobAd.Instance().LoadInterstitialAd();
		AdmobAd.Instance().ShowInterstitialAd();
		// A second fade-out call during the first one keeps the volume saved before the fade and
		// only restarts its duration.
		musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica/3f, false);
		Invoke("CargarLevel", duracionFadeMusica/3f);
	}
	
	private void CargarLevel(){
		SMGameEnvironment.Instance.SceneManager.LoadLevel(nombreNivel,"SMBlindsTransition");
	}
	
	private void CargarScreen(){
		SMGameEnvironment.Instance.SceneManager.LoadScreen(nombreNivel,"SMBlindsTransition");
	}
	
	private void CargarNivelSinAnimacion(){
		Application.LoadLevel(nombreNivel);
	}
}
