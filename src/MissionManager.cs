using UnityEngine;

/// <summary>
/// Tracks the distance goal of the current level and handles its completion once.
/// </summary>
public class MissionManager : MonoBehaviour {
	public static MissionManager instance;
	
	public delegate void MissionCompleteHandler(MissionType missionType);
	public event MissionCompleteHandler onMissionComplete;

	private MissionType[] activeMissions;
	public int missionInProgress;

	private DataManager dataManager;
	GameObject panelIA;
	public bool nextToMapMenu {get; set;}

	public string currentJob;
	public bool afficheNbBonus;
	public int nbBonusToDo;
	public bool afficheOppo;
	public int numMiss;

	public string activeCart;
	private float tempInc;
	public bool alreayPass;
	public int kilometre;
	private int getPlayLvl;
	
	public void Awake()
	{
		instance = this;
	}
	
	public void Start () {
		alreayPass=false;
		tempInc=0;
		//Get references to the managers
		dataManager = DataManager.instance;

		//Set one of the missions active
		activeMissions = new MissionType[1];
		// An unset key reads as 0, which is cast straight to a MissionType.
		activeMissions[0] = (MissionType)PlayerPrefs.GetInt("SelectedMission");

		if(!PlayerPrefs.HasKey("kilometre"))
		{
			PlayerPrefs.SetInt("kilometre",750);
		}

		getPlayLvl=PlayerPrefs.GetInt("LevelPlayer");
		nextToMapMenu=false;

		// Level 0 needs 750 km; level n for n from 1 to 17 needs 500 times n+1, e.g. level 2 needs
		// 1500.
		if(getPlayLvl==0)
		{
			kilometre=750;
			PlayerPrefs.SetInt("kilometre",750);
		}else
		{
			// For levels 18 and above no branch matches and kilometre keeps its previous value.
			for(int temp=1; temp<19;temp++)
			{
				if(temp==getPlayLvl+1)
				{
					kilometre=500*temp;
					PlayerPrefs.SetInt("kilometre",kilometre);
				}
			}
		}
	}

	public void gameOver() {
		//Check if any of the active missions are completed
		checkForCompletedMissions();
	}

	// Update is called once per frame
	public void LateUpdate () {
		//Check if any of the active missions are completed
		checkForCompletedMissions();
	}

	//Checks if the missions are completed and handles them if they are
	private void checkForCompletedMissions() {
		if (activeMissions[0] == MissionType.Mission1) 
		{
			numMiss=1;
			missionInProgress=1;
			afficheNbBonus=false;
			// Shows the next level number, e.g. "M3" while level 2 is played.
			currentJob="M"+(getPlayLvl+1);
			// alreayPass, set below on the first pass, keeps WinGame and the event to one call.
			if(dataManager.getScore(false) >= kilometre && !alreayPass) 
			{
				missionComplete(MissionType.Mission1,(int)(activeMissions[0]));

				if(PlayerPrefs.GetInt("DifficultyLevel")==1)//facile
				{
					int getLvlEasy=0;
					if(PlayerPrefs.HasKey("PlayerLevel_E"))
					{
						getLvlEasy=PlayerPrefs.GetInt("PlayerLevel_E");
					}
					// alreayPass limits the saved progress and the ads to one run per scene.
					if(!alreayPass)
					{

						// The difficulty level is only raised while it is not ahead of the overall
						// level; LevelPlayer always advances.
						if(PlayerPrefs.GetInt("PlayerLevel_E")<=PlayerPrefs.GetInt("LevelPlayer"))
						{
							PlayerPrefs.SetInt("PlayerLevel_E",getLvlEasy+1);
							PlayerPrefs.SetInt("LevelPlayer",getPlayLvl+1);
						}else
						{
							PlayerPrefs.SetInt("LevelPlayer",getPlayLvl+1);
						}

						admobIntersit.StartInterstitialAd();
						admobIntersit.CreateBannerBotRight();
						admobIntersit.ShowBannerBotRight();

						alreayPass=true;
					}
					// After the 18th level the player is sent back to the map menu.
					if(getPlayLvl+1>=18)
					{
						nextToMapMenu=true;
					}
					
				}else if(PlayerPrefs.GetInt("DifficultyLevel")==2)//moyen
				{
					int getLvlMedium=0;
					if(PlayerPrefs.HasKey("PlayerLevel_M"))
					{
						getLvlMedium=PlayerPrefs.GetInt("PlayerLevel_M");
					}
					if(!alreayPass)
					{

						if(PlayerPrefs.GetInt("PlayerLevel_M")<=PlayerPrefs.GetInt("LevelPlayer"))
						{
							PlayerPrefs.SetInt("PlayerLevel_M",getLvlMedium+1);
							PlayerPrefs.SetInt("LevelPlayer",getPlayLvl+1);
						}else
						{
							PlayerPrefs.SetInt("LevelPlayer",getPlayLvl+1);
						}

						admobIntersit.StartInterstitialAd();
						admobIntersit.CreateBannerBotRight();
						admobIntersit.ShowBannerBotRight();

						alreayPass=true;
					}

					if(getPlayLvl+1>=18)
					{
						nextToMapMenu=true;
					}
					
				}else if(PlayerPrefs.GetInt("DifficultyLevel")==3)//difficile
				{
					int getLvlHard=0;
					if(PlayerPrefs.HasKey("PlayerLevel_H"))
					{
						getLvlHard=PlayerPrefs.GetInt("PlayerLevel_H");
					}
					
					if(!alreayPass)
					{
						
						if(PlayerPrefs.GetInt("PlayerLevel_H")<=PlayerPrefs.GetInt("LevelPlayer"))
						{
							PlayerPrefs.SetInt("PlayerLevel_H",getLvlHard+1);
							PlayerPrefs.SetInt("LevelPlayer",getPlayLvl+1);
						}else
						{
							PlayerPrefs.SetInt("LevelPlayer",getPlayLvl+1);
						}

						admobIntersit.StartInterstitialAd();
						admobIntersit.CreateBannerBotRight();
						admobIntersit.ShowBannerBotRight();

						alreayPass=true;
					}

					if(getPlayLvl+1>=18)
						{
							nextToMapMenu=true;
						}
					
				}
				// Resets the selection so the next run starts on mission 1.
				PlayerPrefs.SetInt("SelectedMission",1);
			}
		}
	}

	//Call the event and let the listeners know that the mission was completed
	private void missionComplete(MissionType missionType,int nbMiss) {

		// Ends the game before notifying listeners.
		GameManager.instance.WinGame();
		//Check if anyone is listening to the event
		if (onMissionComplete != null) {
			//Trigger the event
			onMissionComplete(missionType);
		}
	}
	
	//Retrieves the list of currently active missions
	public MissionType getMission() {
		// Only one mission is active at a time.
		return activeMissions[0];
	}
	
}
