/*
 * Escape, the Android back key, opens the child panel Panel_backAndroid.
 */
using UnityEngine;

public class Quit_script : MonoBehaviour {
	public Quit_script(){}
	
	void Update () {
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			transform.FindChild("Panel_backAndroid").gameObject.SetActive(true);
		}
	}

	
}
