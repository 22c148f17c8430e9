/*
 * Drops the object 5 units a frame; below -250 it hides and returns to height 250 at a random x
 * until Create.
 */
using UnityEngine;

public class FallingLike : MonoBehaviour {

	void Update() {

		if(transform.localPosition.y < -250) {
			Destroy();
			return;
		}
		transform.Translate(new Vector3(0,-5.0f,0));
	}

	public void Create() {

		gameObject.SetActive(true);
	}

	public void Destroy() {

		gameObject.SetActive(false);
		float random = Random.Range(-200f,200f);
		transform.localPosition = new Vector3(random,250f,0);
	}

}
