/*
 * Sends Google Analytics screen views and click events. On Awake it reports one screen view chosen
 * by order_state, then starts tracking. The public methods each send one fixed event name with a
 * fixed label and "click" action.
 */
using UnityEngine;

public class GoogleLytic : MonoBehaviour {

	/// <summary>
	/// Set per scene: 0 reports "status_menu", 1 reports "status_playing", and any other value
	/// sends no view.
	/// </summary>
	public int order_state;


	void Awake() {
	
		// The view is sent before StartTracking is called on the line after it.
		Send_Analytic(order_state);

		AndroidGoogleAnalytics.instance.StartTracking ();
	}


	void Send_Analytic(int order) {
		switch(order) {
		case 0:
				AndroidGoogleAnalytics.instance.SendView ("status_menu");
			break;
		case 1:
				AndroidGoogleAnalytics.instance.SendView ("status_playing");
			break;
		}
	}


	/// <summary>
	/// Unlike most of these, this event uses the "sprite" label rather than "button".
	/// </summary>
	public void Watch_our_vdo() {
		AndroidGoogleAnalytics.instance.SendEvent ("Watch_vdo_promotion", "sprite", "click");
	}

	public void Invite_friends() {
		AndroidGoogleAnalytics.instance.SendEvent ("Invite_friend_green", "button", "click");
	}
	
	public void Rate_game() {
		AndroidGoogleAnalytics.instance.SendEvent ("Rate_game_green", "button", "click");		
	}

	public void Like_fanpage() {
		AndroidGoogleAnalytics.instance.SendEvent ("Like_fanpage_green", "button", "click");	
	}

	public void Like_mixchannel_fanpage() {
		AndroidGoogleAnalytics.instance.SendEvent ("Like_mixchannel_fanpage_green", "button", "click");	
	}

	public void Install_mixchannel() {
		AndroidGoogleAnalytics.instance.SendEvent ("Install_mixchannel_green", "button", "click");	
	}

	public void Like_sista_fanpage() {
		AndroidGoogleAnalytics.instance.SendEvent ("Like_sista_fanpage_green", "button", "click");	
	}
	
	public void Like_7thsister_fanpage() {
		AndroidGoogleAnalytics.instance.SendEvent ("Like_7thsister_fanpage_green", "button", "click");	
	}

	public void Like_meetrip_fanpage() {
		AndroidGoogleAnalytics.instance.SendEvent ("Like_meetrip_fanpage_green", "button", "click");	
	}


	public void Like_donuts_fanpage() {
		AndroidGoogleAnalytics.instance.SendEvent ("Like_donuts_fanpage_green", "button", "click");	
	}

	/// <summary>
	/// The event name differs from the method name; dashboards show "Watch_vdo_green".
	/// </summary>
	public void Watch_vdo_1k() {
		AndroidGoogleAnalytics.instance.SendEvent ("Watch_vdo_green", "button", "click");
	}

	public void Share_game() {
		AndroidGoogleAnalytics.instance.SendEvent ("Share_game_promotion", "button", "click");
	}

	public void Mute_sound() {
		AndroidGoogleAnalytics.instance.SendEvent ("Mute_sound_green", "button", "click");
	}
}
