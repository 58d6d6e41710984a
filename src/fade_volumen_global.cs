/*
 * Fades AudioListener.volume in or out in Update over a given duration, then restores the saved
 * level and disables itself.
 */
using UnityEngine;

public class fade_volumen_global : MonoBehaviour {
	
	public enum TIPO_FADE
	{
		NADA,
		FADE_IN,
		FADE_OUT
	};
	
	private float volOriginal, duracionFade;
	
	private TIPO_FADE tipoFade;

	
	// Use this for initialization
	void Start () {
		
		if(tipoFade == TIPO_FADE.NADA)	this.enabled = false;	
	}
	
	// Update is called once per frame
	void Update ()
	{	
		switch(tipoFade)
		{
			case TIPO_FADE.FADE_IN:
				AudioListener.volume += (Time.deltaTime / duracionFade);
				// Volume rises by deltaTime/duracion each frame: with 2 s it gains 0.5 per second.
				// It stops within 0.1 of the saved level and snaps to it.
				if (AudioListener.volume >= (volOriginal - 0.1f))
				{	
					AudioListener.volume = volOriginal;
					tipoFade = TIPO_FADE.NADA;
					this.enabled = false;
				}
			break;
			
			case TIPO_FADE.FADE_OUT:
				AudioListener.volume -= (Time.deltaTime / duracionFade);
			
				// The saved level is restored but the listener is paused, so the silence lasts
				// until a fade-in unpauses it.
				if (AudioListener.volume <= 0.1f)
				{	
					AudioListener.volume = volOriginal;
					AudioListener.pause = true;
					tipoFade = TIPO_FADE.NADA;
					this.enabled = false;
				}	
			break;
		}	
	}
	
	public void PlayFadeGlobalVolume(float duracion, TIPO_FADE tipo)
	{
		this.enabled = true;
		// The level is saved only when idle, so a fade started during another fade keeps the
		// volume from before the first one.
		if(tipoFade == TIPO_FADE.NADA)	volOriginal = AudioListener.volume;
		tipoFade = tipo;
		duracionFade = duracion;
		
		if(tipo == TIPO_FADE.FADE_IN)
		{
			AudioListener.volume = 0.0f;
			AudioListener.pause = false;
		}
	}
}
