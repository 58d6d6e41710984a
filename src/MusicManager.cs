/*
 * Wraps this object's AudioSource and fade_volumen_global. It plays music with a global fade in or
 * out, swaps clips with a short fade-out then fade-in, and saves AudioListener.volume to
 * PlayerPrefs. The play methods fetch the fader themselves because another component's Start may
 * call them before this Start runs.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
	
	private fade_volumen_global fade;
	
	private string claveVolumen = "VOLUMEN";
	 
	// Use this for initialization
	void Start ()
	{
		fade = GetComponent<fade_volumen_global>();
	}
	
	public void PlayMusicaConFadeInGlobal(float duracion, bool playDesdeElPrincipio)
	{
		fade = GetComponent<fade_volumen_global>();
		if(playDesdeElPrincipio)	GetComponent<AudioSource>().Play();
		GetComponent<fade_volumen_global>().PlayFadeGlobalVolume(duracion, fade_volumen_global.TIPO_FADE.FADE_IN);
	}
	
	public void PlayMusicaConFadeOutGlobal(float duracion, bool playDesdeElPrincipio)
	{
		fade = GetComponent<fade_volumen_global>();
		if(playDesdeElPrincipio)	GetComponent<AudioSource>().Play();
		GetComponent<fade_volumen_global>().PlayFadeGlobalVolume(duracion, fade_volumen_global.TIPO_FADE.FADE_OUT);
	}
	
	// Update is called once per frame
	void Update ()
	{	
		// The fader disables itself in its Start when idle and after each fade. This keeps it
		// enabled; when idle its Update does nothing.
		if(!fade.enabled)	fade.enabled = true;
	}
	
	/// <summary>
	/// Changes only the live volume; GuardarVolumen writes it under "VOLUMEN".
	/// </summary>
	public void CambiarVolumenGlobal(float volumenNuevo){
		AudioListener.volume = volumenNuevo;
	}
	
	public void GuardarVolumen(){
		PlayerPrefs.SetFloat(claveVolumen, AudioListener.volume);
		PlayerPrefs.Save();
	}
	
	private AudioClip clip;
	private AudioSource audioSource;
	
	public void CambiarAudioClip(AudioClip nuevoClip){
		audioSource = GetComponent<AudioSource>();
		clip = nuevoClip;
		GetComponent<fade_volumen_global>().PlayFadeGlobalVolume(0.6f, fade_volumen_global.TIPO_FADE.FADE_OUT);
		// The 0.6 s delay matches the fade-out. That fade ends by pausing the listener, and the
		// 0.25 s fade-in in HacerCambioClip unpauses it.
		Invoke("HacerCambioClip", 0.6f);	
	}
	
	private void HacerCambioClip(){
		audioSource.Stop();
		audioSource.clip = clip;
		audioSource.Play();
		GetComponent<fade_volumen_global>().PlayFadeGlobalVolume(0.25f, fade_volumen_global.TIPO_FADE.FADE_IN);
	}
	
	
}
