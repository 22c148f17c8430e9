// A plain stand-in for the ScreenFade full-screen fader script, not the script itself: there is no
// screen here, so it keeps the last fade asked for, as readable text.
using System.Globalization;
using UnityEngine;

public static class ScreenFade
{
	/// <summary>The last fade asked for, e.g. "RGBA(0, 0, 0, 1) 0.5->0 in 1s after 0s", or null.</summary>
	public static string last;

	public static void Fade(Color color, float startAlpha, float endAlpha, float duration, float delay = 0f, bool ignoreTimeScale = false)
	{
		last = string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3}) {4}->{5} in {6}s after {7}s",
			color.r, color.g, color.b, color.a, startAlpha, endAlpha, duration, delay);
	}
}
