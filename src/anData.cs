/*
 * Holds the ClickType list of UI actions and the AdMob enums for in-app purchase results and
 * banner sizes. AndroidNativeData is declared here but has no members.
 */
using UnityEngine;


internal class AndroidNativeData {


}

public enum ClickType {
	StartGame,
	EndGame,
	Restart,
	MainMenu,
	Pause,
	Resume,
	SwitchCam,
	Shop,
	Back,
	Garage,
	Play,
	Option,
	Ranking,
	Paris,
	A3,
	A14,
	A12,
	PeriphS,
	PeriphN,
	A4,
	Infini,
	Missions,
	Menu,
	MissionsGui,
	sameWay,
	nextMission,
	backSelect,
	selectSens,
	backToCarte,
	None,
	backOption,
	credit,
	backcredit,
	tutorial,
	backTuto,
	easy,
	medium,
	hard
}


///////////////////////////
//Admob Native Enumes
///////////////////////////	
public enum GADInAppResolution {

	RESOLUTION_SUCCESS   = 0,
	RESOLUTION_FAILURE   = 1,
	RESOLUTION_INVALID_PRODUCT = 2,
	RESOLUTION_CANCELLED = 3
}



/// <summary>
/// Numbering starts at 1, so a default-initialised field of this type is not equal to any named
/// size.
/// </summary>
public enum GADBannerSize
{

	BANNER = 1,
	SMART_BANNER = 2,
	FULL_BANNER = 3,
	LEADERBOARD = 4,
	MEDIUM_RECTANGLE = 5

}
