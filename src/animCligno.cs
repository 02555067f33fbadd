using UnityEngine;
using System.Collections;

/// <summary>
/// Blinks the attached Light between intensity 0 and 4, holding each state for four seconds.
/// </summary>
public class animCligno : MonoBehaviour {

	private Light getLight;
	private float timeToWait;
	private float incrementToRem;

	// Update is called once per frame
	void Update () {
		if (getLight == null)
		{
			getLight=gameObject.GetComponent<Light>();
		}else
		{
			// timeToWait stays above 0 while a blink runs, so only one runs at a time.
			if(transform.gameObject.activeSelf && timeToWait <= 0)
			{
				StartCoroutine(AnimLight());
			}
		}
	}
	
	// Deactivation stops the blink, so the next one starts afresh.
	void OnDisable () {
		timeToWait = 0;
	}
	
	IEnumerator AnimLight()
	{
		// Each pass of the loop waits one second and removes 0.5 from 2, so a state lasts four
		// seconds.
		if(getLight.intensity==0)
		{
			timeToWait=2;
			incrementToRem=0.5f;
			while(timeToWait>0)
			{
				yield return new WaitForSeconds(1);
				timeToWait-=incrementToRem;
			}
			getLight.intensity=4;
		}
		if(getLight.intensity==4)
		{
			timeToWait=2;
			incrementToRem=0.5f;
			while(timeToWait>0)
			{
				yield return new WaitForSeconds(1);
				timeToWait-=incrementToRem;
			}
			getLight.intensity=0;
		}
	}
}
