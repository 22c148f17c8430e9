using UnityEngine;

/// <summary>
/// Fills the heart while enabled: orangeSpeedPerH likes an hour of game time, never past
/// orangeVolumeMax.
/// </summary>
public class Bucket : MonoBehaviour {

	void Update() {

		double fill = ScoreManager.orangeCurrent + ScoreManager.orangeSpeedPerH * Time.deltaTime / 3600;
		if(fill > ScoreManager.orangeVolumeMax) {
			fill = ScoreManager.orangeVolumeMax;
		}
		ScoreManager.orangeCurrent = fill;
	}
}
