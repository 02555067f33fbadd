/*
 * Locks or unlocks one map button according to saved progress. FonctionLock reads the sprite names
 * from the sibling UIButton. When missEnable is set, it picks the PlayerPrefs key that matches the
 * GameObject's name and either shows the normal sprite with a live collider or the disabled sprite
 * with the collider turned off. When missEnable is clear, the button is always shown unlocked. A
 * GameObject whose name matches none of the seven checked names is left unchanged, apart from the
 * copied sprite names.
 */
using UnityEngine;

public class ActiveOrLockBCarte : MonoBehaviour
{
	//Attribut du bouton
	public UISprite uiTarget;
	public string normalSprit;
	public string disableSprit;

    /// <summary>
    /// When true, the lock state comes from the saved map flags; when false, the check is skipped
    /// and the button is forced open.
    /// </summary>
    public bool missEnable;

    //L<<<<<<<<<<<<<<<<<<<<Fonction activation ou non du bouton d'une carte
	public void FonctionLock(){
		// Both sprite names are refreshed from the UIButton on every call, so any values set on
		// these public fields beforehand are overwritten.
		normalSprit = transform.GetComponent<UIButton>().normalSprite;
		disableSprit = transform.GetComponent<UIButton>().disabledSprite;
		if(missEnable){
			//>>>>>>>>>>>>>>>>>>>>BUTTON PARIS>>>>>>>>>>>>>>>>>>>>>>
			if(transform.name == "bouton_Paris"){
				// Paris is open when Carte1 is 0 or 1; since GetInt returns 0 for a missing key, a
				// fresh save already unlocks it.
				if(PlayerPrefs.GetInt("Carte1") == 0 || PlayerPrefs.GetInt("Carte1") == 1){
					
					uiTarget.spriteName = normalSprit;
					
					GetComponent<UIButton>().defaultColor = Color.white;

					transform.GetComponent<BoxCollider>().enabled = true;
					
				}else{
					uiTarget.spriteName = disableSprit;

					GetComponent<UIButton>().disabledColor = Color.gray;

					// Turning off the BoxCollider takes away the hit area NGUI uses for clicks, so
					// the locked button no longer reacts.
					transform.GetComponent<BoxCollider>().enabled = false;


				}

			}
			//>>>>>>>>>>>>>>>>>>>>BUTTON A4>>>>>>>>>>>>>>>>>>>>>>
			if(transform.name == "bouton_A4"){
				// The other maps need their key to equal exactly 1: a missing key reads as 0 and
				// any other value also counts as locked, so for example Carte2 = 2 keeps A4
				// locked.
				if(PlayerPrefs.GetInt("Carte2") == 1){

					uiTarget.spriteName = normalSprit;
					
					GetComponent<UIButton>().defaultColor = Color.white;

					transform.GetComponent<BoxCollider>().enabled = true;
					
				}else{
					uiTarget.spriteName = disableSprit;
					
					GetComponent<UIButton>().disabledColor = Color.gray;

					transform.GetComponent<BoxCollider>().enabled = false;

					
				}
				
			}
			//>>>>>>>>>>>>>>>>>>>>BUTTON PERIPHSUD>>>>>>>>>>>>>>>>>>>>>>
			if(transform.name == "bouton_PeriphSud"){
				if(PlayerPrefs.GetInt("Carte3") == 1){
					
					uiTarget.spriteName = normalSprit;
					
					GetComponent<UIButton>().defaultColor = Color.white;

					transform.GetComponent<BoxCollider>().enabled = true;
					
				}else{
					uiTarget.spriteName = disableSprit;
					
					GetComponent<UIButton>().disabledColor = Color.gray;

					transform.GetComponent<BoxCollider>().enabled = false;
					
					
				}
				
			}
			//>>>>>>>>>>>>>>>>>>>>BUTTON A3>>>>>>>>>>>>>>>>>>>>>>
			if(transform.name == "bouton_A3"){
				if(PlayerPrefs.GetInt("Carte4") == 1){
					
					uiTarget.spriteName = normalSprit;
					
					GetComponent<UIButton>().defaultColor = Color.white;

					transform.GetComponent<BoxCollider>().enabled = true;
					
				}else{
					uiTarget.spriteName = disableSprit;
					
					GetComponent<UIButton>().disabledColor = Color.gray;

					transform.GetComponent<BoxCollider>().enabled = false;
					
					
				}
				
			}
			//>>>>>>>>>>>>>>>>>>>>BUTTON PERIPHNORD>>>>>>>>>>>>>>>>>>>>>>
			if(transform.name == "bouton_PeriphNord"){
				if(PlayerPrefs.GetInt("Carte5") == 1){
					
					uiTarget.spriteName = normalSprit;
					
					GetComponent<UIButton>().defaultColor = Color.white;

					transform.GetComponent<BoxCollider>().enabled = true;
					
				}else{
					uiTarget.spriteName = disableSprit;
					
					GetComponent<UIButton>().disabledColor = Color.gray;

					transform.GetComponent<BoxCollider>().enabled = false;
					
					
				}
				
			}
			//>>>>>>>>>>>>>>>>>>>>>>BUTTON A12-A13>>>>>>>>>>>>>>>>>>>>>
			if(transform.name == "bouton_A12-A13"){
				if(PlayerPrefs.GetInt("Carte6") == 1){
					
					uiTarget.spriteName = normalSprit;
					
					GetComponent<UIButton>().defaultColor = Color.white;

					transform.GetComponent<BoxCollider>().enabled = true;
					
				}else{
					uiTarget.spriteName = disableSprit;
					
					GetComponent<UIButton>().disabledColor = Color.gray;

					transform.GetComponent<BoxCollider>().enabled = false;
					
					
				}
				
			}
			//>>>>>>>>>>>>>>>>>>>>BUTTON A14>>>>>>>>>>>>>>>>>>>>>>
			if(transform.name == "bouton_A14"){
				if(PlayerPrefs.GetInt("Carte7") == 1){
					
					uiTarget.spriteName = normalSprit;
					
					GetComponent<UIButton>().defaultColor = Color.white;

					transform.GetComponent<BoxCollider>().enabled = true;
					
				}else{
					uiTarget.spriteName = disableSprit;
					
					GetComponent<UIButton>().disabledColor = Color.gray;

					transform.GetComponent<BoxCollider>().enabled = false;
					
					
				}
				
			}
		}
		else{
			
			// Only the sprite and collider are reset here; colours set by an earlier locked pass
			// stay as they were.
			uiTarget.spriteName = normalSprit;

			transform.GetComponent<BoxCollider>().enabled = true;


		}
	}
}
