/*
 * Turns a button click into a mission choice. The chosen number goes into the PlayerPrefs key
 * "SelectedMission", and then the "Game_SceneParis" scene is loaded. MissionManager.Start reads
 * that key later and casts it back to a MissionType.
 */
using UnityEngine;

public class MissionClickReceiver : MonoBehaviour {

	public MissionType missionType;
	
	/// <summary>
	/// Each case Mission1 to Mission10 stores its own number, 1 to 10, and loads the same scene.
	/// Any other missionType value is caught by default, so nothing is saved and the scene does not
	/// change.
	/// </summary>
	public void OnClick () {
		switch (missionType) {
		case MissionType.Mission1:
			PlayerPrefs.SetInt("SelectedMission",1);
			Application.LoadLevel("Game_SceneParis");
			break;
		case MissionType.Mission2:
			PlayerPrefs.SetInt("SelectedMission",2);
			Application.LoadLevel("Game_SceneParis");
			break;
		case MissionType.Mission3:
			PlayerPrefs.SetInt("SelectedMission",3);
			Application.LoadLevel("Game_SceneParis");
			break;
		case MissionType.Mission4:
			PlayerPrefs.SetInt("SelectedMission",4);
			Application.LoadLevel("Game_SceneParis");
			break;
		case MissionType.Mission5:
			PlayerPrefs.SetInt("SelectedMission",5);
			Application.LoadLevel("Game_SceneParis");
			break;
		case MissionType.Mission6:
			PlayerPrefs.SetInt("SelectedMission",6);
			Application.LoadLevel("Game_SceneParis");
			break;
		case MissionType.Mission7:
			PlayerPrefs.SetInt("SelectedMission",7);
			Application.LoadLevel("Game_SceneParis");
			break;
		case MissionType.Mission8:
			PlayerPrefs.SetInt("SelectedMission",8);
			Application.LoadLevel("Game_SceneParis");
			break;
		case MissionType.Mission9:
			PlayerPrefs.SetInt("SelectedMission",9);
			Application.LoadLevel("Game_SceneParis");
			break;
		case MissionType.Mission10:
			PlayerPrefs.SetInt("SelectedMission",10);
			Application.LoadLevel("Game_SceneParis");
			break;
		default:
			break;
		}
	}
}
