// Stand-in for the Android native plug-in: AdMob ads (AndroidAdMobController, GoogleMobileAdBanner); logs each call, shows nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
	public bool IsInited;
	public string InterstisialUnitId = "";
	Dictionary<string, List<Action>> listeners = new Dictionary<string, List<Action>>();

	public void Init(string adUnitId)
	{
		Debug.Log("[AdMob] Init " + adUnitId);
		IsInited = true;
	}

	public void SetInterstisialsUnitID(string adUnitId)
	{
		Debug.Log("[AdMob] SetInterstisialsUnitID " + adUnitId);
		InterstisialUnitId = adUnitId;
	}

	public void addEventListener(string eventName, Action callback)
	{
		Debug.Log("[AdMob] addEventListener " + eventName);
		if (!listeners.ContainsKey(eventName)) listeners[eventName] = new List<Action>();
		listeners[eventName].Add(callback);
	}

	// The ad loads and opens at once.
	public void StartInterstitialAd()
	{
		Debug.Log("[AdMob] StartInterstitialAd");
		dispatch("on_interstitial_ad_loaded");
		dispatch("on_interstitial_ad_opened");
	}

	// size is the game's GADBannerSize (declared in src/anData.cs, so taken here as any enum).
	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, Enum size)
	{
		Debug.Log("[AdMob] CreateAdBanner " + anchor + " " + size);
		return new GoogleMobileAdBanner();
	}

	void dispatch(string eventName)
	{
		List<Action> list;
		if (listeners.TryGetValue(eventName, out list))
			foreach (Action a in list.ToArray()) a();
	}
}

public class GoogleMobileAdBanner
{
	public void Show() { Debug.Log("[AdMob] Banner Show"); }
	public void Hide() { Debug.Log("[AdMob] Banner Hide"); }
}
