/*
 * Enums for camera capture kinds, purchase states, activity result codes and dialog results.
 * UnusedType declares no members.
 */
using UnityEngine;

internal class UnusedType
{
}


public enum AN_CameraCaptureType
{
	Thumbnail = 0,
	FullSizePhoto = 1
}

public enum GooglePurchaseState: int  {
	PURCHASED = 0,
	CANCELED = 1,
	REFUNDED = 2
}

public enum AdroidActivityResultCodes {
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1
}

public enum AndroidDialogResult {
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4,
	CLOSED = 5
}
