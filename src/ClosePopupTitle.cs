using UnityEngine;

public class ClosePopupTitle : MonoBehaviour {
	
	public PopupTitle	relativePopUp ; 

	//Fonction de fermeture de la popup relative 
	public void OnClick()
	{
		// The title GUI is restored first, then the popup itself is hidden.
		relativePopUp.reactivateAllGUI(); 
		this.relativePopUp.gameObject.SetActive(false) ; 
	} 
}
