/*
 * Switches between the menu screens by toggling GameObjects in pairs: each activate method hides
 * the current screen and shows the next, and each return or back method undoes one of those moves.
 * Awake publishes the component in the static instance so other scripts can reach it. On Start, a
 * leftover object named JOUER(Clone) sends the menu straight to mode selection and is then
 * destroyed.
 */
using UnityEngine;

public class NGUIManager : MonoBehaviour 
{

	/// <summary>
	/// Holds the most recently awakened manager; a second NGUIManager would replace it.
	/// </summary>
	public static NGUIManager	instance;
	public GameObject titleNGUI; 
	public GameObject titleMenuNGUI ; 
	public GameObject titleAdsNGUI ; 
	public GameObject carteNGUI;
	public GameObject missionsNGUI ; 
	public GameObject selectModeNGUI ; 
    public GameObject selectOption;
    public GameObject shopNGUI;
    public GameObject creditGui;

    public UIButton buttonGPS;

	//Object cache
	public GameObject jouer;


	//le popup de titre 
	public PopupTitle 	titlePopUp ; 


	public void Awake(){
		
		instance = this;

	
	}
	//pour ouvrir les en-tetes
    public void activateShopMode()
    {
		titleNGUI.SetActive(false);
		shopNGUI.SetActive(true);
	}
    public void activateSelectMode()
    {
		titleNGUI.SetActive(false); 
		selectModeNGUI.SetActive(true) ; 
	}
	public void	activateAdsMenu() 
	{
		titleMenuNGUI.SetActive(false);
		titleAdsNGUI.SetActive(true); 
	}
	public void	activateCarte()
	{
		selectModeNGUI.SetActive(false);
		carteNGUI.SetActive(true);
	}
	public void	activateMission()
	{
		selectModeNGUI.SetActive(false);
		missionsNGUI.SetActive(true); 
	}
    public void activateOption()
    {
		titleNGUI.SetActive(false);
        selectOption.SetActive(true);
    }
    public void activateCredit()
    {
        creditGui.SetActive(true);
        selectOption.SetActive(false);
    }
	//pour revenir en arriére
    public void backTOption()
    {
        creditGui.SetActive(false);
        selectOption.SetActive(true);
    }
	public void returnToTitle() 
	{
		selectModeNGUI.SetActive(false)	; 
		titleNGUI.SetActive(true) ; 
	}
	public void returnToTitleMenu()
	{
		titleAdsNGUI.SetActive(false); 
		titleMenuNGUI.SetActive(true);  
	}
    public void returnToTitleMenuOption()
    {
		titleNGUI.SetActive(true);
        selectOption.SetActive(false);
    }
    public void returnToSelectMode()
    {
		carteNGUI.SetActive(false);
		missionsNGUI.SetActive(false);
		selectModeNGUI.SetActive(true);
    }
    public void returnCarte()
    {
		// Only shows the map screen; nothing is hidden, so whatever screen is open stays active
		// too.
		carteNGUI.SetActive(true);
    }
	// Use this for initialization

	void	Start () 
	{
		// GameObject.Find only sees active objects, so an inactive clone is not detected.
		jouer = GameObject.Find("JOUER(Clone)"); 

		//on detruit JOUER
		if(jouer != null)
		{
			activateSelectMode() ;
			Destroy(jouer);
		}
	}
}
