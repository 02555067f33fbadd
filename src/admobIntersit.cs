/*
 * Sets up ads through the AndroidAdMobController singleton. Awake sets the interstitial unit and
 * creates a lower-right banner, and Start registers load and open listeners. Static helpers let
 * other code show interstitials at a reduced rate and hide or show the banner.
 */
using UnityEngine;
using System.Collections.Generic;                      //Allows us to use Lists. 

public class admobIntersit : MonoBehaviour
{
    public string InterstitialUnityId;
    public string BannerUnityId;
    private static bool IsInterstisialsAdReady;

    static int frequenceInterstitial = 2; // !! Frequence entre 2 interstitials. ( 2 = 1 sur 2) !!

    public static bool isInit;


    static int frequenceCount;
    
    static GoogleMobileAdBanner bannerEndBot;

    void Awake()
    {
        // An already initialised controller only has its interstitial unit swapped when it
        // differs; otherwise Init runs with the interstitial id. Either way, Init is then called
        // once more with the banner id.
        if (SA_Singleton<AndroidAdMobController>.instance.IsInited)
        {            
            if (!SA_Singleton<AndroidAdMobController>.instance.InterstisialUnitId.Equals(InterstitialUnityId))
            {
              
                SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID(InterstitialUnityId);
            }
        }else{          
            SA_Singleton<AndroidAdMobController>.instance.Init(InterstitialUnityId);
        }
        SA_Singleton<AndroidAdMobController>.instance.Init(BannerUnityId);
        CreateBannerBotRight();

    }

    public void Start()
    {
            SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID(InterstitialUnityId);

            SA_Singleton<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_loaded", OnInterstisialsLoaded);
            SA_Singleton<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);
    }



    public static void StartInterstitialAd()
    {

        // The counter is static and shared by all callers. With a frequency of 2, the first call
        // only counts to 1, and the second reaches 2, resets to 0 and starts an ad.
        frequenceCount++;
       
        if (frequenceCount >= frequenceInterstitial)
        {
            frequenceCount = 0;
           
                    SA_Singleton<AndroidAdMobController>.instance.StartInterstitialAd();
        }


    }

    public static void CreateBannerBotRight()
    {
        bannerEndBot = SA_Singleton<AndroidAdMobController>.instance.CreateAdBanner(TextAnchor.LowerRight, GADBannerSize.BANNER);
    }

    /// <summary>
    /// bannerEndBot is assigned only by CreateBannerBotRight, so Hide and Show throw a
    /// NullReferenceException if no banner has been created yet.
    /// </summary>
    public static void HideBannerEndBot()
    {
        bannerEndBot.Hide();
    }

    public static void ShowBannerBotRight()
    {
        bannerEndBot.Show();
    }


    /// <summary>
    /// Loading an interstitial sets the ready flag, and opening one clears it.
    /// </summary>
    void OnInterstisialsLoaded()
    {
        IsInterstisialsAdReady = true;
    }
    void OnInterstisialsOpen()
    {
        IsInterstisialsAdReady = false;
    }
    
}
