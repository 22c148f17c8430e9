using UnityEngine;

/// <summary>
/// Signs in to Facebook with the permission to post, and reports the result of a feed post.
/// </summary>
public class FacebookControl {

	public static void CallFBLoginShare() {

		FB.Login("publish_actions", LoginCallback);
	}

	private static void LoginCallback(FBResult result) {

		FacebookInitial.IsAuntifivated = FB.IsLoggedIn;

		if(result.Error != null) {
			Debug.Log("FB.Login error: " + result.Error);
		}else{
			Debug.Log("FB.Login done, IsLoggedIn = " + FB.IsLoggedIn);
		}
	}

	public static void POSTCallback(FBResult result) {

		if(result.Error != null) {
			Debug.Log("Post error: " + result.Error);
		}else{
			Debug.Log("Post done: " + result.Text);
		}
	}
}
