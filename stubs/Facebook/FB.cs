// Stand-in for the Facebook SDK for Unity (FB), not the SDK itself: a plain sign-in stand-in written
// from the game's calls. Sign-in succeeds; posts are kept and shown as text. FB.IsLoggedIn is the
// one signed-in state, which SPFacebook shares.
using System.Collections.Generic;
using UnityEngine;

public delegate void InitDelegate();

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public string Text;
	/// <summary>Null on success.</summary>
	public string Error;
}

public static class FB
{
	/// <summary>The descriptions posted with Feed, in order.</summary>
	public static List<string> posts = new List<string>();

	public static bool IsLoggedIn { get; private set; }

	public static void Init(InitDelegate onInitComplete)
	{
		Debug.Log("[facebook] ready");
		if (onInitComplete != null)
		{
			onInitComplete();
		}
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		IsLoggedIn = true;
		Debug.Log("[facebook] signed in (" + scope + ")");
		if (callback != null)
		{
			FBResult result = new FBResult();
			result.Text = "signed in";
			callback(result);
		}
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
		string picture, string mediaSource, string actionName, string actionLink, string reference,
		Dictionary<string, string[]> properties, FacebookDelegate callback)
	{
		FBResult result = new FBResult();
		if (!IsLoggedIn)
		{
			Debug.Log("[facebook] feed refused: not signed in");
			result.Error = "not signed in";
		}
		else
		{
			posts.Add(linkDescription);
			Debug.Log("[facebook] feed: " + linkDescription);
			result.Text = "post_" + posts.Count;
		}
		if (callback != null)
		{
			callback(result);
		}
	}
}
