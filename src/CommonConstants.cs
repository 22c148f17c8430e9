/*
 * Enums for a three-way gender value and four log levels ordered from VERBOSE to ERROR.
 */
using UnityEngine;


public enum GoogleGenger  {
	Unknown = 2,
	Male = 1,
	Female = 0
}



public enum GPLogLevel  {
	VERBOSE = 0,
	INFO = 1,
	WARNING = 2,
	ERROR = 3
}
