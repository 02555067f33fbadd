/*
 * Turns clicks and value changes from NGUI buttons, toggles and popup lists into game actions,
 * picked by the clickType set on each button. Most branches either swap menu panels through
 * NGUIManager, call GameManager, or store choices in PlayerPrefs and load a scene. The map buttons
 * keep the Player-tagged car alive across the load, and every one of them loads Game_SceneParis,
 * with the CarteSelect key telling the maps apart. The Infini branch rewrites the clickType on
 * other receivers, so later clicks on those buttons do what it set.
 */
using UnityEngine;


public class GUIClickEventReceiver : MonoBehaviour 
{
	private NGUIManager nguiManager;
	public ClickType clickType;

	private GameObject playerCar;

	public string nameChoixCarte;

	private bool m_ok;

	public int choixSensCir;

	bool launch;
    int rand;
    int rand2;

	public void Start()
	{
		// Both references are cached once here. Branches using them need Start to have run and a
		// Player-tagged object to have been active at that moment.
		nguiManager = NGUIManager.instance;
		playerCar = GameObject.FindWithTag("Player");

        m_ok = false;
	}

	
	public void OnClick()
	{
		switch(clickType)
		{
		case ClickType.StartGame:
			GameManager.instance.startGame(false);
			break;
		case ClickType.EndGame:
			GUIManager.instance.showGUI(GUIState.EndGame);
			break;
		case ClickType.Restart:
			// After the restart, popUp is cleared and the current scene is reloaded by name, so
			// the level starts over from its initial state.
			GameManager.instance.restartGame(true);

			PlayerPrefs.SetInt("popUp",0);
			
			Application.LoadLevel(Application.loadedLevelName);
			break;
			
		case ClickType.MainMenu:
			nguiManager.returnToTitle();
			break;
			
		case ClickType.Menu:

			
			// The car is marked to survive the scene change, so it still exists in the Menu scene.
			DontDestroyOnLoad(playerCar);
			Application.LoadLevel("Menu");
			
			break;
			
		case ClickType.Pause:
			GameManager.instance.pauseGame(true);
			break;
			
		case ClickType.Resume:
			GameManager.instance.pauseGame(false);
			break;
			
		case ClickType.SwitchCam:
			// Flips between the two follow scripts on the main camera. If the chase script is off,
			// it is turned on and the cockpit script off; otherwise the reverse. After each click,
			// exactly one of the two is enabled.
			GameObject camer = GameObject.FindWithTag("MainCamera");
			if(!camer.GetComponent<CameraFollow>().enabled )
				{camer.GetComponent<CameraFollow>().enabled = true;
				camer.GetComponent<CameraFollowCockpit>().enabled = false;}
			else
				{camer.GetComponent<CameraFollow>().enabled = false;
				camer.GetComponent<CameraFollowCockpit>().enabled = true;}
			
			break;

			
		case ClickType.Play:
			nguiManager.activateSelectMode();
			break;
			
		case ClickType.easy:
			// Each difficulty button shows an interstitial ad, stores its level under
			// DifficultyLevel (easy 1, medium 2, hard 3), opens select mode and sets popUp to 1.
			admobIntersit.StartInterstitialAd();
			PlayerPrefs.SetInt("DifficultyLevel", 1);
			nguiManager.activateSelectMode();
			PlayerPrefs.SetInt("popUp",1);
			break;
		case ClickType.medium:
			admobIntersit.StartInterstitialAd();
			PlayerPrefs.SetInt("DifficultyLevel", 2);
			nguiManager.activateSelectMode();
			PlayerPrefs.SetInt("popUp",1);
			break;
		case ClickType.hard:
			admobIntersit.StartInterstitialAd();
			PlayerPrefs.SetInt("DifficultyLevel", 3);
			nguiManager.activateSelectMode();
			PlayerPrefs.SetInt("popUp",1);
			break;
			
		case ClickType.Garage:
			DontDestroyOnLoad(playerCar);
			Application.LoadLevel("Garage");
			break;
			
		case ClickType.Option:
			nguiManager.activateOption();
			break;
			
		case ClickType.Back:
			nguiManager.returnToTitle();
			break;

		case ClickType.Shop:

			nguiManager.activateShopMode();
			break;

		case ClickType.A12:

			break;

		case ClickType.Paris:
			
			// Launch steps shared by the map branches below: keep the car across the load, make
			// sure it is active, give it the map's cube map, record the map name and choixSens 3,
			// then load the single game scene.
			DontDestroyOnLoad(playerCar);
			playerCar.SetActive(true);
			playerCar.GetComponent<Car>().changeCubeMapParis();
				
			PlayerPrefs.SetString("CarteSelect","Paris");
			PlayerPrefs.SetInt("choixSens", 3);
			Application.LoadLevel("Game_SceneParis");
			break;

		case ClickType.PeriphS:
			
			DontDestroyOnLoad(playerCar);
			playerCar.SetActive(true);
			playerCar.GetComponent<Car>().changeCubeMapPeriphSud();
			
			PlayerPrefs.SetString("CarteSelect","PeriphSud");
			PlayerPrefs.SetInt("choixSens", 3);
			Application.LoadLevel("Game_SceneParis");
			break;

		case ClickType.PeriphN:
			
			DontDestroyOnLoad(playerCar);
			playerCar.SetActive(true);
			playerCar.GetComponent<Car>().changeCubeMapPeriphNord();
			
			PlayerPrefs.SetString("CarteSelect","PeriphNord");
			PlayerPrefs.SetInt("choixSens", 3);
			Application.LoadLevel("Game_SceneParis");
			break;

		case ClickType.A14:
			
			break;

		case ClickType.A3:
			
			DontDestroyOnLoad(playerCar);
			playerCar.SetActive(true);
			playerCar.GetComponent<Car>().changeCubeMapForet();
			
			PlayerPrefs.SetString("CarteSelect","A3");
			PlayerPrefs.SetInt("choixSens", 3);
			Application.LoadLevel("Game_SceneParis");
			break;

		case ClickType.A4:
			
			DontDestroyOnLoad(playerCar);
			playerCar.SetActive(true);
			playerCar.GetComponent<Car>().changeCubeMapTunnel();
			
			PlayerPrefs.SetString("CarteSelect","A4");
			PlayerPrefs.SetInt("choixSens", 3);
			Application.LoadLevel("Game_SceneParis");
			break;

		case ClickType.sameWay:
			
			DontDestroyOnLoad(playerCar);
			playerCar.SetActive(true);
			playerCar.GetComponent<Car>().changeCubeMapTunnel();
			
			PlayerPrefs.SetString("CarteSelect","A4");
			PlayerPrefs.SetInt("choixSens", 3);
			Application.LoadLevel("Game_SceneParis");
			break;


			//mode missions
		case ClickType.Missions:
			break;



		case ClickType.Infini:

				// Opens the map panel for endless mode, marks that no mission is running, then
				// sets up every button tagged choixInfini.
				nguiManager.activateCarte();
				PlayerPrefs.SetInt("MissionOnRoad", 0);

				GameObject[] buttonsCarte;
				buttonsCarte = GameObject.FindGameObjectsWithTag("choixInfini");
				for(int i = 0; i < buttonsCarte.Length; i++)
				{
				// Each button is first put through FonctionLock with missions off. The name checks
				// below then give it either its map's clickType or ClickType.None.
				buttonsCarte[i].GetComponent<ActiveOrLockBCarte>().missEnable = false;
				buttonsCarte[i].GetComponent<ActiveOrLockBCarte>().FonctionLock();
					if(buttonsCarte[i].name == "bouton_A3")
					{
						// A map counts as unlocked only when its key equals 1, and a missing key
						// reads as 0. A locked button gets None, the disabled sprite and a
						// disabled collider, so it no longer receives clicks.
						if(PlayerPrefs.GetInt("Carte4") == 1)
						{
							buttonsCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.A3;
						}
						else {buttonsCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.None;
							buttonsCarte[i].GetComponent<ActiveOrLockBCarte>().uiTarget.spriteName = buttonsCarte[i].GetComponent<UIButton>().disabledSprite;
							buttonsCarte[i].GetComponent<BoxCollider>().enabled = false;
						}
					}

					if(buttonsCarte[i].name == "bouton_A4")
					{
						if(PlayerPrefs.GetInt("Carte2") == 1)
						{
							buttonsCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.A4;
						}
						else {buttonsCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.None;
							buttonsCarte[i].GetComponent<ActiveOrLockBCarte>().uiTarget.spriteName = buttonsCarte[i].GetComponent<UIButton>().disabledSprite;
							buttonsCarte[i].GetComponent<BoxCollider>().enabled = false;
						}
					}

					// Paris gets its click action with no unlock check.
					if(buttonsCarte[i].name == "bouton_Paris")
					{
						buttonsCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.Paris;
					}

					if(buttonsCarte[i].name == "bouton_PeriphNord")
					{
						if(PlayerPrefs.GetInt("Carte5") == 1)
						{
							buttonsCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.PeriphN;
						}
						else {buttonsCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.None;
							buttonsCarte[i].GetComponent<ActiveOrLockBCarte>().uiTarget.spriteName = buttonsCarte[i].GetComponent<UIButton>().disabledSprite;
							buttonsCarte[i].GetComponent<BoxCollider>().enabled = false;
						}
					}

					if(buttonsCarte[i].name == "bouton_PeriphSud")
					{
						if(PlayerPrefs.GetInt("Carte3") == 1)
						{
							buttonsCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.PeriphS;
						}
						else {buttonsCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.None;
							buttonsCarte[i].GetComponent<ActiveOrLockBCarte>().uiTarget.spriteName = buttonsCarte[i].GetComponent<UIButton>().disabledSprite;
							buttonsCarte[i].GetComponent<BoxCollider>().enabled = false;
						}
					}


					if(buttonsCarte[i].name == "bouton_A12-A13")
					{
						buttonsCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.None;
						buttonsCarte[i].GetComponent<ActiveOrLockBCarte>().uiTarget.spriteName = buttonsCarte[i].GetComponent<UIButton>().disabledSprite;
						buttonsCarte[i].GetComponent<BoxCollider>().enabled = false;
					}

					if(buttonsCarte[i].name == "bouton_A14")
					{
						buttonsCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.None;
						buttonsCarte[i].GetComponent<ActiveOrLockBCarte>().uiTarget.spriteName = buttonsCarte[i].GetComponent<UIButton>().disabledSprite;
						buttonsCarte[i].GetComponent<BoxCollider>().enabled = false;
					}
				}


			break;
		
		case ClickType.MissionsGui: 
		case ClickType.nextMission: 

			// Needs an active object tagged MissionManage that carries a MissionManager.
			GameObject ma = GameObject.FindWithTag("MissionManage");

			PlayerPrefs.SetInt("popUp",0);
			// When nextToMapMenu is false, a mission run starts on a random map. Otherwise the
			// flag is cleared through the singleton and the Menu scene loads.
			if (ma.GetComponent<MissionManager>().nextToMapMenu == false){

			PlayerPrefs.SetInt("MissionOnRoad", 1);
			
			// Random.Range with ints excludes the upper bound, so rand is 1, 2 or 3. The map is
			// therefore PeriphSud, PeriphNord or A3, each with equal chance.
			int rand = UnityEngine.Random.Range(1, 4);
			if(rand == 0) {PlayerPrefs.SetString("CarteSelect","Paris");}
			else if(rand == 1) {PlayerPrefs.SetString("CarteSelect","PeriphSud");}
			else if(rand == 2) {PlayerPrefs.SetString("CarteSelect","PeriphNord");}
			else if(rand == 3) {PlayerPrefs.SetString("CarteSelect","A3");}
			else if(rand == 4) {PlayerPrefs.SetString("CarteSelect","A4");}
			Application.LoadLevel("Game_SceneParis");}
			
			else {MissionManager.instance.nextToMapMenu = false;Application.LoadLevel("Menu");}
			break;

			case ClickType.backSelect:
			nguiManager.activateCarte();
			nguiManager.returnToSelectMode();
			break;

			case ClickType.backToCarte:
			nguiManager.activateCarte();
			nguiManager.returnCarte();
			break;

			case ClickType.backOption:
			nguiManager.returnToTitleMenuOption();
			break;

			case ClickType.None:
			
			break;

			case ClickType.credit:
			nguiManager.activateCredit();
			break;

			case ClickType.backcredit:
			nguiManager.backTOption();
			break;

			case ClickType.tutorial:
			// Looks two levels up the hierarchy for a child named Panel_Tuto and shows it, so the
			// button must sit at that depth.
			transform.parent.parent.Find("Panel_Tuto").gameObject.SetActive(true);
			break;

			case ClickType.backTuto:
			// FindWithTag only finds active objects, so this hides the tutorial panel while it is
			// shown.
			GameObject.FindWithTag("tuto").gameObject.SetActive(false);
			break;
		}
	}
	
	public void OnValueChangeLangage()
	{
		// A value of None is ignored. Any other choice is saved under LangageSelect, but it only
		// becomes the current language if HasLanguage reports it.
		if (GetComponent<UIPopupList>().value != "None")
		{
			PlayerPrefs.SetString("LangageSelect", GetComponent<UIPopupList>().value);
			if (I2.Loc.LocalizationManager.HasLanguage(GetComponent<UIPopupList>().value)) 
			{
				I2.Loc.LocalizationManager.CurrentLanguage = GetComponent<UIPopupList>().value;
			}
		}
	}

	public void OnValueChangeSoundB()
	{
		// UIToggle.current is the toggle that raised the event, and its state is stored as oui or
		// non. The two handlers below do the same for the Musique and Vibreur keys.
		if(UIToggle.current.value == true)
		{PlayerPrefs.SetString("bruitage","oui");}
		else
		{PlayerPrefs.SetString("bruitage","non");}
	}
	
	public void OnValueChangeSoundM()
	{
		if(UIToggle.current.value == true)
		{PlayerPrefs.SetString("Musique","oui");}
		else
		{PlayerPrefs.SetString("Musique","non");}
	}

	public void OnValueChangeVibror()
	{
		if(UIToggle.current.value == true)
		{PlayerPrefs.SetString("Vibreur","oui");}
		else
		{PlayerPrefs.SetString("Vibreur","non");}
	}
}
