using UnityEngine;

/// <summary>
/// Starts Facebook with the game scene and remembers whether the player is signed in.
/// </summary>
public class FacebookInitial : MonoBehaviour {

	public static bool IsAuntifivated = false;


	void Awake() {

		FB.Init(OnInitComplete);
	}

	private void OnInitComplete() {

		IsAuntifivated = FB.IsLoggedIn;
		Debug.Log("FB.Init completed, IsLoggedIn = " + FB.IsLoggedIn);
	}
}
