/*
 * Game request kinds, gift or wish, numbered from one.
 */
using UnityEngine;


public enum GPGameRequestType {
	TYPE_GIFT = 1,
	TYPE_WISH = 2,
}
