/*
 * Sends one screen view named nameView to analytics when this object starts.
 */
using UnityEngine;

public class GoogleAnalyticsScene : MonoBehaviour {

    public string nameView;

    void Start()
    {
        SA_Singleton<AndroidGoogleAnalytics>.instance.SendView(nameView);
    }
}
