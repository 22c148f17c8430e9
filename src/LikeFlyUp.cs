/*
 * A pooled floating like icon. It rises each frame until past a height, then hides and resets
 * itself for reuse.
 */
using UnityEngine;

public class LikeFlyUp : MonoBehaviour {

	void Update() {

		if(transform.localPosition.y > 35) {
			Destroy();
			return;
		}
		// Moves a fixed 2.5 units per frame, so the rise speed depends on frame rate.
		transform.Translate(new Vector3(0,2.5f,0));
	}

	public void Create() {

		gameObject.SetActive(true);
	}

	/// <summary>
	/// Hides and re-randomizes the icon instead of destroying the object, so Create can reuse it.
	/// </summary>
	public void Destroy() {

		gameObject.SetActive(false);
		transform.localPosition = new Vector3(0,-2.0f,0);
		float random = Random.Range(-20f,20f);
		transform.localEulerAngles = new Vector3(0,0,random);
		transform.localScale = new Vector3(1.5f,1.5f,1.5f);
	}

}
