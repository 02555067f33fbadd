// Stand-in for the Android native plug-in: Google Analytics; logs each call, sends nothing.
using UnityEngine;

public class AndroidGoogleAnalytics : SA_Singleton<AndroidGoogleAnalytics>
{
	public void StartTracking() { Debug.Log("[Analytics] StartTracking"); }
	public void SendView(string appScreen) { Debug.Log("[Analytics] SendView " + appScreen); }

	public void SendEvent(string category, string action, string label)
	{
		Debug.Log("[Analytics] SendEvent " + category + ", " + action + ", " + label);
	}
}
