using UnityEngine;
using System;

/// <summary>
/// Shortens a like count with a unit for each power of a thousand. The digit in the name is the
/// number of decimals kept, and trailing zeros are dropped. Example: setLike_1(1234) is "1.2K" and
/// setLike_2(1234567) is "1.23M".
/// </summary>
public class ChangeUnit {

	static string[] units = { "", "K", "M", "B", "T", "Qa", "Qi", "Sx", "Sp", "Oc", "No", "Dc" };

	public static string setLike_1(double like) {
		return setLike(like, 1);
	}

	public static string setLike_2(double like) {
		return setLike(like, 2);
	}

	private static string setLike(double like, int digits) {
		int unit = 0;
		// The rounded value picks the unit, so 999999 shows as "1M", not "1000K".
		while(Math.Abs(Math.Round(like, digits)) >= 1000 && unit < units.Length - 1) {
			like /= 1000;
			unit++;
		}
		return Math.Round(like, digits) + units[unit];
	}
}
