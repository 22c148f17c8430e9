// Stand-in for a social plug-in's Facebook wrapper (SPFacebook), not the plug-in itself: a plain
// stand-in written from the game's calls. Its request dialog invites the friends that the host has
// handed it (none by default); its signed-in state is FB's.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SPFacebook
{
	private static SPFacebook _instance;

	/// <summary>The friends that the request dialog invites; the host sets them.</summary>
	public List<string> friends = new List<string>();

	public static SPFacebook instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new SPFacebook();
			}
			return _instance;
		}
	}

	public bool IsLoggedIn
	{
		get { return FB.IsLoggedIn; }
	}

	public void AppRequest(string message, Action<bool, int, List<object>> callback, string[] to, List<object> filters,
		string[] excludeIds, int? maxRecipients, string data, string title)
	{
		Debug.Log("[facebook] request: " + message + " -> " + (friends.Count == 0 ? "nobody" : string.Join(", ", friends)));
		List<object> invited = new List<object>(friends);
		if (callback != null)
		{
			callback(true, invited.Count, invited);
		}
	}
}
