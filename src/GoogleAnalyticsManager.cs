/*
 * Starts Google Analytics tracking when the scene starts and holds the shared "Button Click" event
 * category.
 */
using UnityEngine;

public class GoogleAnalyticsManager : MonoBehaviour {

    [HideInInspector]
    public static string ButtonClick = "Button Click";


    public void Start()
    {
        InitAnalytics();
    }

    public void InitAnalytics()
    {
        SA_Singleton<AndroidGoogleAnalytics>.instance.StartTracking();

    }
}
