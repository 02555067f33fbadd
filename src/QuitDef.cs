/*
 * Oui quits the application; Non hides the parent panel.
 */
using UnityEngine;

public class QuitDef : MonoBehaviour {


	public void OnClick(){

		if(transform.name == "Oui"){
			Application.Quit();
		}else if(transform.name == "Non"){
			transform.parent.gameObject.SetActive(false);
		}
	}
	
}
