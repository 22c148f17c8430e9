/*
 * Banner size choices numbered one to five, with no member for zero.
 */
using UnityEngine;


public enum GADBannerSize  {
	BANNER = 1,
	SMART_BANNER = 2,
	FULL_BANNER = 3,
	LEADERBOARD = 4,
	MEDIUM_RECTANGLE = 5
}
