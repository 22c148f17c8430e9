// Stand-in for the Android native plug-in's device dialogs and Google Analytics, not the plug-in
// itself: a plain stand-in written from the game's calls. The dialogs and the analytics hits are
// shown as text.
using System.Collections.Generic;
using UnityEngine;

public static class AndroidNativeUtility
{
	public static void ShowPreloader(string title, string message)
	{
		Debug.Log("[preloader] " + title + " - " + message);
	}

	public static void HidePreloader()
	{
		Debug.Log("[preloader hidden]");
	}
}

public static class AndroidMessage
{
	public static void Create(string title, string message)
	{
		Debug.Log("[message] " + title + ": " + message);
	}
}

public class AndroidGoogleAnalytics
{
	private static AndroidGoogleAnalytics _instance;

	/// <summary>The hits sent, in order.</summary>
	public List<string> hits = new List<string>();

	public static AndroidGoogleAnalytics instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new AndroidGoogleAnalytics();
			}
			return _instance;
		}
	}

	public void StartTracking()
	{
		Send("start tracking");
	}

	public void SendView(string screen)
	{
		Send("view " + screen);
	}

	public void SendEvent(string category, string action, string label)
	{
		Send("event " + category + " / " + action + " / " + label);
	}

	private void Send(string hit)
	{
		hits.Add(hit);
		Debug.Log("[analytics] " + hit);
	}
}
