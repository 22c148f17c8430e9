/*
 * Shows a native loading dialog for two seconds at startup, and opens the tutorial panel unless
 * all three tutorial flags are already set.
 */
using UnityEngine;

public class PreLoader : MonoBehaviour {

	public GameObject teach_panel;


	void Awake() {
	
		ShowPreloader ();

	}

	void Start() {

		bool blnDoneTeach = ScoreManager.tutorial_Pink && 
							ScoreManager.tutorial_Orange &&
							ScoreManager.tutorial_Blue;

		if(!blnDoneTeach) {

			teach_panel.SetActive(true);
		}
	}

	private void ShowPreloader() {

		// Hiding is scheduled before the dialog opens, so it closes after 2 s even if nothing else
		// runs.
		Invoke ("HidePreloader", 2.0f);

		AndroidNativeUtility.ShowPreloader ("Loading . . .", "Wait 2 seconds please");

	}

	private void HidePreloader() {

		AndroidNativeUtility.HidePreloader ();
	}
}
