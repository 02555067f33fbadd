/*
 * Holds Android-side enums for camera capture, months, activity results and dialog outcomes. No
 * code is attached to them.
 */
using UnityEngine;


public enum AN_CameraCaptureType
{
	Thumbnail,
	FullSizePhoto
}
public enum AndroidMonth 
{
	JANUARY,
	FEBRUARY,
	MARCH,
	APRIL,
	MAY,
	JUNE,
	JULY,
	AUGUST,
	SEPTEMBER,
	OCTOBER,
	NOVEMBER,
	DECEMBER
}

/// <summary>
/// These values follow Android's activity result constants, where OK is -1.
/// </summary>
public enum AdroidActivityResultCodes
{
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1
}

public enum AndroidDialogResult 
{
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4,
	CLOSED = 5
}
