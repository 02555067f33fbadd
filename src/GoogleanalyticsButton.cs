/*
 * On each click, sends an analytics event under the shared Button Click category, using this
 * button's name and message.
 */
using UnityEngine;

public class GoogleanalyticsButton : MonoBehaviour
{

	public string nameEvent;
	public string messageEvent;
	
	void OnClick()
    {
        SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent(GoogleAnalyticsManager.ButtonClick, nameEvent, messageEvent);
    }
}
