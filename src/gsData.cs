/*
 * Declares Google Play Games enums for achievement type, achievement state and leaderboard time
 * span.
 */
using UnityEngine;


////////////////////////////
// Game Service Native Enumes
////////////////////////////



public enum GPAchievementType 
{
	TYPE_STANDARD = 0,
	TYPE_INCREMENTAL = 1
}

public enum GPAchievementState  
{
	STATE_UNLOCKED = 0,
	STATE_REVEALED = 1,
	STATE_HIDDEN = 2
}

public enum GPBoardTimeSpan {

	/// <summary>
	/// Members run from TODAY at 0 up to ALL_TIME at 2.
	/// </summary>
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}
