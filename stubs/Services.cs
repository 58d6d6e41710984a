// Stand-ins for the games service (GoogleGamesBinding), billing (Unibiller) and the ad plugin
// (AdmobAd, AdmobAdAgent). Nothing here reaches a network: calls are recorded and logged.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleGamesBinding
{
    /// <summary>While set, every call throws, as the service does offline.</summary>
    public static bool Offline;
    public static readonly List<string> Calls = new List<string>();

    static void Record(string call)
    {
        if (Offline) throw new InvalidOperationException("games service offline");
        Calls.Add(call);
        Debug.Log("[games] " + call);
    }

    public static void DoUnlockAchievementImmediate(string id) => Record("unlock " + id);
    public static void DoIncrementAchievementImmediate(string id, int steps) => Record("increment " + id + " " + steps);
    public static void DoSubmitScore(string id, long score) => Record("score " + id + " " + score);
}

/// <summary>Virtual currency balances kept for the run; nothing is ever bought.</summary>
public static class Unibiller
{
    static readonly Dictionary<string, decimal> balances = new Dictionary<string, decimal>();
    public static decimal GetCurrencyBalance(string currency) => balances.TryGetValue(currency, out var b) ? b : 0m;
    public static void CreditBalance(string currency, decimal amount) => balances[currency] = GetCurrencyBalance(currency) + amount;
}

public class AdmobAd
{
    public enum BannerAdType { Banner }
    public enum AdLayout { Top }

    static AdmobAd instance;
    public static AdmobAd Instance() => instance ?? (instance = new AdmobAd());

    public bool BannerShown { get; private set; }

    public void Init(string adUnitId) => Debug.Log("[ads] init " + adUnitId);
    public void ShowInterstitialAd() => Debug.Log("[ads] show interstitial: none loaded");
    public void LoadBannerAd(BannerAdType type, AdLayout layout) => Debug.Log("[ads] load banner " + type + " " + layout);
    public void ShowBannerAd() { BannerShown = true; Debug.Log("[ads] show banner"); }

    /// <summary>No interstitial can be fetched here, so loading one reports a failure.</summary>
    public void LoadInterstitialAd()
    {
        Debug.Log("[ads] load interstitial");
        AdmobAdAgent.FailInterstitial("no ad can be fetched here");
    }
}

public static class AdmobAdAgent
{
    public static event Action OnReceiveAd, OnPresentScreen, OnDismissScreen, OnLeaveApplication;
    public static event Action OnReceiveAdInterstitial, OnPresentScreenInterstitial, OnDismissScreenInterstitial, OnLeaveApplicationInterstitial;
    public static event Action OnAdShown, OnAdHidden;
    public static event Action<string> OnFailedToReceiveAd, OnFailedToReceiveAdInterstitial;

    internal static void FailInterstitial(string error) => OnFailedToReceiveAdInterstitial?.Invoke(error);
}
