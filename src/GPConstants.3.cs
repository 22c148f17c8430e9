/*
 * Enums for leaderboard time spans, collection scope and connection states, each numbered from
 * zero.
 */
using UnityEngine;


public enum GPBoardTimeSpan {
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}



public enum GPCollectionType {
	GLOBAL = 0,
	FRIENDS = 1
}




public enum GPConnectionState  {
	STATE_UNCONFIGURED = 0,
	STATE_DISCONNECTED = 1,
	STATE_CONNECTING = 2,
	STATE_CONNECTED = 3,
}
