/*
 * Keeps a single persistent listener for AdmobAdAgent's static banner, interstitial and show/hide
 * events, logging each one when debug is set. It also reacts to two interstitial outcomes, a
 * failed load and a closed ad, by loading a top banner and showing it. Awake keeps only the first
 * copy across scene loads. OnEnable and OnDisable attach and detach the same set of handlers.
 */
using UnityEngine;

public class AdmobAdListener : MonoBehaviour
{
    public bool debug = true;
	
    /// <summary>
    /// Static, so it is shared by all copies: the first Awake sets it, and any later copy, for
    /// example one in a scene loaded again, destroys its own GameObject.
    /// </summary>
    private static bool _instanceFound = false;
	private void Awake()
    {
		if (_instanceFound) {
			Destroy(gameObject);
			return;
		}
		_instanceFound = true;
		DontDestroyOnLoad(this);
		// Calls AdmobAd.Instance() once at startup, before any ad is loaded or shown.
		AdmobAd.Instance();	
	}
	
    /// <summary>
    /// Every handler added here is removed again in OnDisable, so the static events keep no
    /// reference to a disabled or destroyed listener; a handler added here needs its matching
    /// removal there.
    /// </summary>
    private void OnEnable()
    {
        AdmobAdAgent.OnReceiveAd += OnReceiveAd;
        AdmobAdAgent.OnFailedToReceiveAd += OnFailedToReceiveAd;
        AdmobAdAgent.OnPresentScreen += OnPresentScreen;
        AdmobAdAgent.OnDismissScreen += OnDismissScreen;
        AdmobAdAgent.OnLeaveApplication += OnLeaveApplication;
		
        AdmobAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
        AdmobAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
        AdmobAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
        AdmobAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
        AdmobAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;
		
		AdmobAdAgent.OnAdShown += OnAdShown;
		AdmobAdAgent.OnAdHidden += OnAdHidden;
    }
	
    private void OnDisable()
    {
        AdmobAdAgent.OnReceiveAd -= OnReceiveAd;
        AdmobAdAgent.OnFailedToReceiveAd -= OnFailedToReceiveAd;
        AdmobAdAgent.OnPresentScreen -= OnPresentScreen;
        AdmobAdAgent.OnDismissScreen -= OnDismissScreen;
        AdmobAdAgent.OnLeaveApplication -= OnLeaveApplication;
		
        AdmobAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
        AdmobAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
        AdmobAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
        AdmobAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
        AdmobAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;
		
        AdmobAdAgent.OnAdShown -= OnAdShown;
        AdmobAdAgent.OnAdHidden -= OnAdHidden;
    }
	
    private void OnReceiveAd()
    {
        // Each handler logs only when debug is true, as the runtime type name followed by the
        // handler name.
        if (debug)
            Debug.Log(GetType().ToString() + " - OnReceiveAd() Fired.");
    }
	
    private void OnFailedToReceiveAd(string err)
    {
        if (debug)
            Debug.Log(GetType().ToString() + " - OnFailedToReceiveAd() Fired. Error: " + err);
    }
	
    private void OnPresentScreen()
    {
        if (debug)
            Debug.Log(GetType().ToString() + " - OnPresentScreen() Fired.");
    }
	
    private void OnDismissScreen()
    {
        if (debug)
            Debug.Log(GetType().ToString() + " - OnDismissScreen() Fired.");
    }
	
    private void OnLeaveApplication()
    {
        if (debug)
            Debug.Log(GetType().ToString() + " - OnLeaveApplication() Fired.");
    }
	
    private void OnReceiveAdInterstitial()
    {
        if (debug)
            Debug.Log(GetType().ToString() + " - OnReceiveAdInterstitial() Fired.");
    }
	
    /// <summary>
    /// Falls back to a banner when an interstitial fails: it re-initialises AdmobAd with the banner
    /// code from AdManager, then loads a top Banner, then shows it, in that order.
    /// </summary>
    private void OnFailedToReceiveAdInterstitial(string err)
    {
        if (debug)
            Debug.Log(GetType().ToString() + " - OnFailedToReceiveAdInterstitial() Fired. Error: " + err);
		AdmobAd.Instance().Init(Singleton<AdManager>.Instance.ad.getBannerCode());
		AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.Banner,AdmobAd.AdLayout.Top);
		AdmobAd.Instance().ShowBannerAd();
    }
	
    private void OnPresentScreenInterstitial()
    {
        if (debug)
            Debug.Log(GetType().ToString() + " - OnPresentScreenInterstitial() Fired.");
    }
	
    /// <summary>
    /// Runs the same banner sequence after an interstitial closes. This re-Init with the banner
    /// code is needed because ManagerSeleccionNivel initialises AdmobAd with the interstitial code
    /// before showing one.
    /// </summary>
    private void OnDismissScreenInterstitial()
    {
        if (debug)
            Debug.Log(GetType().ToString() + " - OnDismissScreenInterstitial() Fired.");
		AdmobAd.Instance().Init(Singleton<AdManager>.Instance.ad.getBannerCode());
		AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.Banner,AdmobAd.AdLayout.Top);
		AdmobAd.Instance().ShowBannerAd();
    }
	
    private void OnLeaveApplicationInterstitial()
    {
        if (debug)
            Debug.Log(GetType().ToString() + " - OnLeaveApplicationInterstitial() Fired.");
    }
	
	/// <summary>
	/// Shown and hidden events are only logged.
	/// </summary>
	private void OnAdShown()
	{
		if (debug)
            Debug.Log(GetType().ToString() + " - OnAdShown() Fired.");
	}
	
	private void OnAdHidden()
	{
		if (debug)
            Debug.Log(GetType().ToString() + " - OnAdHidden() Fired.");
	}
}
