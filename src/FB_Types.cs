/*
 * Enums for nine on-screen anchor positions and four profile image sizes.
 */
using UnityEngine;

public enum ScreenPosition {
	UpperLeft,
	UpperMiddle,
	UpperRight,
	Left,
	Middle,
	Right,
	LowerLeft,
	LowerMiddle,
	LowerRight,
}


public  enum FacebookProfileImageSize
{
	large,
	normal,
	small,
	square
};
