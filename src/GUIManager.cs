/*
 * Drives the in-game HUD and the end-of-run panels, and exposes itself as a singleton set in
 * Awake. FixedUpdate polls GameManager, DataManager, PlayerController and MissionManager every
 * physics step. It refreshes the speed, distance, bonus and combo labels, retries starting the
 * game until that call succeeds, and keeps the mission objective and countdown objects in step
 * with the game flags. Other code calls showGUI to open the end, win, pause or combo panel and
 * hide the in-game panel.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour 
{
	public static GUIManager instance;

	public GameObject endGamePanel;
	public GameObject pausePanel;
	public GameObject winPanel;
	public GameObject Combo;

	public UILabel multiplyCo;
	public UILabel inGameScore;
	public UILabel inGameDistance;
	public UILabel inGameVitesse;
	
	public GameObject inGamePanel;
	
	public UILabel countdownL;
	public GameObject countGaMO;
	public UILabel countdownFin;
	public UILabel countdownFinW;
	public float countdoun = 5.0F;
	public float countdounW = 5.0F;
	
	public UILabel objectifMis;
	public GameObject objectMOn;
	public float countDownAffichageMission = 6.0F;

	private GameManager gameManager;
	private DataManager dataManager;
	private PlayerController getPlayC;
	private bool pass = true;
	private bool foundP = false;

	private bool isTimeSet = false;
	private int timeEndGame;
	
	public UILabel bonusVoieOppos;
	public GameObject bonusVoieOpposGameObj;
	private string TmpValTotal;
	private bool dejapass = false;
	private bool dejapass2 = false;
	private bool dejapass3 = false;

	public UILabel compteurBonus;
	public GameObject comptGameObj;

	private MissionManager getMission;
	private float tempInc = 0f;
	private float countdowncompt = 5.0F;
	private bool passa = false;

	private bool win = false;
	private bool fail = false;

	public UILabel labelgyro;
	
	public void Awake()
	{
		instance = this;
	}
	
	public void Start()
	{

		countdowncompt = 5.0F;
		tempInc = 0f;
		passa = false;
		dejapass = false;
		dejapass2 = false;
		dejapass3 = false;
		foundP = false;
		pass = true;
		gameManager = GameManager.instance;
		dataManager = DataManager.instance;
		getMission = MissionManager.instance;
		// Keeps the device screen from dimming while this scene runs.
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		win = false;
		fail = false;
	}
	
	private void activateObject(GameObject obj, bool activate)
	{
		InfiniteRunnerStarterPackUtility.ActiveRecursively(obj.transform, activate);
	}
	
	public void FixedUpdate()
	{
		// Labels are only written when their text differs from the new value. Speed is truncated
		// to an int, so 57.9 shows as 57.
		if(gameManager != null && getPlayC != null && !gameManager.gamePaused && inGameVitesse.text != string.Empty + (int)getPlayC.totalSpeed())
		{
			inGameVitesse.text =  string.Empty + (int)getPlayC.totalSpeed();
		}

		
		
		if(pass == true)
		{
			// startGame(false) is tried every step until it returns without throwing. The
			// exception is swallowed and pass stays true, so the call repeats on the next step.
			try
			{
				gameManager.startGame(false);
				pass = false;
			}
			catch{}
		}
		
		// The player is looked up each step until instance is non-null, then cached.
		if(foundP == false)
		{
			getPlayC = PlayerController.instance;
			
			if(getPlayC != null)
			{
				foundP = true;
			}
		}
		
		if(gameManager.gamePaused == false && getPlayC != null)
		{
			if(inGameDistance.text != string.Empty + (int)getPlayC.totalMoveDistance + " m")
			{
				inGameDistance.text =  string.Empty + (int)getPlayC.totalMoveDistance + " m";
			}
			
			if(inGameScore.text != string.Empty + dataManager.getTotalBonus() + " bonus")
			{
				inGameScore.text =  string.Empty + dataManager.getTotalBonus() + " bonus";
			}
			
			if(multiplyCo.text != "X" + (int)dataManager.comboMulti)
			{
				multiplyCo.text = "X" + (int)dataManager.comboMulti;
			}
		}

		// While a mission run is under way and the game is neither paused nor in pass, an active
		// objective object is cycled off and on with the current job as its localization term. The
		// second check then hides it, so in this state it ends inactive.
		if(gameManager.gamePaused == false && gameManager.pass == false && getMission != null && PlayerPrefs.GetInt("MissionOnRoad") == 1)
		{ 
			if(objectMOn.activeSelf == true)
			{
				activateObject(objectMOn, false);
				objectMOn.GetComponent<I2.Loc.Localize>().Term = getMission.currentJob;
				activateObject(objectMOn, true);
				objectMOn.GetComponent<I2.Loc.Localize>().Term = getMission.currentJob;
			}
			if(objectMOn.activeSelf == true)
			{activateObject(objectMOn, false);}
		}

		if(gameManager.passMiss == true && getMission != null && PlayerPrefs.GetInt("MissionOnRoad") == 1)
		{ 

			// When the label no longer shows the current job, the object is cycled with the new
			// term. Either way, it is left active while passMiss is set.
			if(objectifMis.text != getMission.currentJob)
			{
				activateObject(objectMOn, false);
				objectMOn.GetComponent<I2.Loc.Localize>().Term = getMission.currentJob;
				activateObject(objectMOn, true);
				objectMOn.GetComponent<I2.Loc.Localize>().Term = getMission.currentJob;
			}
		if(objectMOn.activeSelf == false)
		{activateObject(objectMOn, true);}

		}

	
	
	if(gameManager.start == true)
	{
		// The countdown shows the truncated value, so 4.7 displays as 4, and its object is
		// activated when the text changes. The pass branch below does the same.
		if(countdownL.text != string.Empty + (int)countdoun)
		{
			countdownL.text = string.Empty + (int)countdoun;
			
			
			activateObject(countGaMO, true);
		}
	}
	
	if(gameManager.pass == true)
	{
		if(countdownL.text != string.Empty + (int)countdoun)
		{
			countdownL.text = string.Empty + (int)countdoun;
			
			
			activateObject(countGaMO, true);
		}
	}
	
	}
	
	public void showGUI(GUIState state)
	{
		switch(state)
		{

		case GUIState.InGame:
			
			break;
			
		case GUIState.EndGame:

			fail = true;
			// The end time is taken only on the first EndGame or Win call, and later calls keep
			// that value. The total score string is likewise captured once through dejapass.
			if(!isTimeSet)
			{
				timeEndGame = (int)dataManager.getTemps();
				isTimeSet = true;
			}
				
			if(dejapass == false)
				{TmpValTotal = string.Empty + dataManager.getTotalScore().ToString();
					dejapass = true;}
			
				// An interstitial ad and a bottom-right banner are requested before the end panel
				// is shown.
				admobIntersit.StartInterstitialAd();
				admobIntersit.CreateBannerBotRight();
			activateObject(endGamePanel, true);
			
			desactivIngame();
			
			
			break;
			
		case GUIState.Pause:
			activateObject(pausePanel, true);
			break;
			
		case GUIState.Win:
			
				win = true;

			if(!isTimeSet)
			{
				timeEndGame = (int)dataManager.getTemps();
				isTimeSet = true;
			}
			
			activateObject(winPanel, true);
			
			desactivIngame();
			
			break;
			
		case GUIState.Combo:
			
			activateObject(Combo, true);
			
			break;

		case GUIState.VoieOppo:

			break;
		}
	}
	
	public void desactivObjectifMiss()
	{
		activateObject(objectMOn, false);
	}
	
	public void desactivCount()
	{
		activateObject(countGaMO, false);
	}
	
	public void desactivIngame()
	{
		inGamePanel.SetActive(false);
	}
	
	public void activIngame()
	{
		inGamePanel.SetActive(true);
	}
	
	private void changeLayers(Transform obj, int layer)
	{
		// Sets the layer on every descendant, depth first, but not on obj itself.
		foreach(Transform child in obj) 
		{
			child.gameObject.layer = layer;
			
			changeLayers(child, layer);
		}
	}

	private void activateWidget(Behaviour widget, bool activate)
	{
		widget.gameObject.SetActive(activate);
	}
}
