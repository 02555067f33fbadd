/*
 * Shows the first child as a pop-up and pauses the game; OnClick hides it and unpauses.
 */
using UnityEngine;

public class PopUpScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		if (!PlayerPrefs.HasKey("popUp")) {
			GameManager.instance.gamePaused = true;
			transform.GetChild(0).gameObject.SetActive(true);
			PlayerPrefs.SetInt("popUp",1);
		}
	
		// Right after the first-run branch stores 1, this check also takes the show branch; the
		// hide branch runs only when a value other than 1 is stored.
		if (PlayerPrefs.GetInt("popUp") == 1) {

			GameManager.instance.gamePaused = true;
			transform.GetChild(0).gameObject.SetActive(true);
		}
		
		else {
			GameManager.instance.gamePaused = false;
			transform.GetChild(0).gameObject.SetActive(false);
		}
	}
	
	public void OnClick() {
		
		if (PlayerPrefs.GetInt("popUp") == 1) {
			
			transform.GetChild(0).gameObject.SetActive(false);
			
			GameManager.instance.gamePaused = false;
			
		} 
		else {
			transform.GetChild(0).gameObject.SetActive(false);
			
			GameManager.instance.gamePaused = false;
		}

	}
}
