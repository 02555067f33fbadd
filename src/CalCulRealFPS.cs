/*
 * Measures the frame rate over a time window and shows the average on this object's UILabel.
 */
using UnityEngine;

public class CalCulRealFPS : MonoBehaviour {

	public float updateInterval = 0.5f;
	private float accum = 0.0f;
	private float frames = 0;
	private float timeleft;

	void Start(){
		timeleft = updateInterval;
	}

	void Update(){
		timeleft -= Time.deltaTime;
		// Each frame adds an instant rate scaled by timeScale; at 1x speed and 0.016 s frames it
		// adds about 62.5.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// After updateInterval seconds, it shows the mean per frame and resets the window.
		if(timeleft <= 0.0){
			// display two fractional digits (f2 format)
			GetComponent<UILabel> ().text = "" + (accum / frames).ToString ("f2") + "fps";
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
