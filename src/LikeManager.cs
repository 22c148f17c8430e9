/*
 * Handles taps on the like button. Each tap computes the ratio of per-second likes to likes per
 * touch. That ratio picks a combo multiplier of 1, 2 or 3 and matching effects, and a rare lucky
 * roll can replace the multiplier with 20. The tap then marks touching active, plays a sound,
 * schedules a background color change and adds likes times the multiplier. Update keeps launching
 * WaitDontTouch, which resets the combo and visuals after about a second without a tap.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LikeManager : MonoBehaviour {

	public ScoreManager  		 scoreManager;
	public Queue<FallingLike> 	 fallQueue;
	public Queue<LikeFlyUp> 	 likeQueue;

	public UIButton 			handForTouch;
	public AudioClip[]		 	handSoundArray;
	public AudioClip			soundGoldBonus;


	//type
	public UIPanel			top_Panel;
	public UIPanel			heart_Panel;
	public UIPanel			dock_Panel;
	public int 				maxSpawn2;
	public int				maxSpawn3;
	public SpawnMulText 	prefab_Spawning2;
	public SpawnMulText 	prefab_Spawning3;
	public Queue<SpawnMulText> spawnQueue2;
	public Queue<SpawnMulText> spawnQueue3;
	public int				percentBonus;
	public int				percentMul2;
	public int				percentMul3;
	public GameObject 		textFade;

	/// <summary>
	/// Prevents a new bonus fade while one is still showing.
	/// </summary>
	private bool			blnCheckFade			= true;
	private double 			touchSpeed;
	public  int				numMultipleCombo 		= 1;
	public	GameObject		effectSunA;
	public	GameObject		effectHeartB;
	
	private float			countTime;
	public  UILabel			label_bonus;

	[HideInInspector]
	public 	bool 			bln_start_touch 		= false;
	/// <summary>
	/// Throttles multiplier text to one spawn per second, shared by both the x2 and x3 spawns.
	/// </summary>
	private bool			blnIsDestroy			= true;

	public  SpriteRenderer	sprite_bg;
	public	Color[]			stepColor;
	public	Color			effectColor;
	public	GameObject		fallHand;
	public	UIButton		touchHand;
	public	Sprite			bgNormalSprite;
	
	void Update() {
		// A new coroutine starts every frame, and each one waits 0.9 s before checking the shared
		// countTime.
		StartCoroutine(WaitDontTouch(0.9f));
	}


	public void MainControlTouch() {

		// Runs before the like increment, so this tap already uses the multiplier chosen here.
		CheckSpeedBonus();
		
			
			StartTouchSet();
			countTime = 0;

			PlaySoundClick();

			// Several taps queue several calls, but the first to fire cancels the rest.
			Invoke("ChangeBackgroundColor", 2.5f);

			print("Combo = "+numMultipleCombo);

			scoreManager.IncrementLike(numMultipleCombo);
			
	}

	private void CreateSpwaning2() {
		if(blnIsDestroy) {
			blnIsDestroy = false;
			StartCoroutine(LimitText_x2(1.0f));
		}	
	}

	private void CreateSpwaning3() {
		if(blnIsDestroy) {
			blnIsDestroy = false;
			StartCoroutine(LimitText_x3(1.0f));
		}
	}

	private void LuckyTouchChange() {
		
		// The upper bound is exclusive, so 69 is one of 399 values; on a hit the multiplier
		// becomes 20 and overrides the one set by MultiPleText.
		int num = Random.Range(1,400);
		if(num == 69) {
			audio.PlayOneShot(soundGoldBonus);
			effectControl(bgNormalSprite, 20);
			if(blnCheckFade)
			StartCoroutine(WaitFade(1.5f));

			handForTouch.normalSprite = "btnLike_bonus1";
			handForTouch.hoverSprite = "btnLike_bonus1";
			handForTouch.pressedSprite = "btnLike_bonus2";
			Invoke("SwapGoldColor", 1.5f);
		}
	}
	
	private void SwapGoldColor() {
		CancelInvoke("SwapGoldColor");
		handForTouch.normalSprite = "btnLike_normal1";
		handForTouch.hoverSprite = "btnLike_normal1";
		handForTouch.pressedSprite = "btnLike_normal2";
	}

	private void CheckSpeedBonus() {
		// Example: 10 per second over 1 per touch gives 10, which lands in the x2 band.
		touchSpeed = (ScoreManager.baseLikePerSec / ScoreManager.likePerTouch);
		MultiPleText(touchSpeed);
		ShowEffect(touchSpeed);
		LuckyTouchChange();
	}

	private void MultiPleText(double input) {

		// Bands: below 6 gives x1, 6 up to 20 gives x2 with floating text, and 20 or more gives
		// x3.
		if(input < 6) {
			effectControl(bgNormalSprite, 1);
		}else if(input >= 6 && input < 20) {
			CreateSpwaning2();
			effectControl(bgNormalSprite, 2);
		}else if(input >= 20) {
			CreateSpwaning3();
			effectControl(bgNormalSprite, 3);
		}

	}

	private void ShowEffect(double input) {

		// Below 18 shows no effect, 18 to 34 shows the sun, and above 34 shows the heart.
		if(input < 18) {
			effectSunA.SetActive (false);
			effectHeartB.SetActive (false);
		}else if(input >= 18 && input <= 34) {
			effectSunA.SetActive (true);
			effectHeartB.SetActive (false);
		}else if(input > 34) {
			effectSunA.SetActive (false);
			effectHeartB.SetActive (true);
		}


	}

	private void ChangeBackgroundColor() {
		int i;
		// Picks index 0 to 4, so stepColor needs at least five entries.
		i = Random.Range (0, 5);
		CancelInvoke("ChangeBackgroundColor");
		sprite_bg.color = stepColor [i];
	}

	private void PlaySoundClick() {
		int i;
		// Picks index 0 to 2, so handSoundArray needs at least three clips.
		i = Random.Range (0, 3);
		audio.PlayOneShot (handSoundArray[i]);
	}

	IEnumerator WaitDontTouch(float waitTime) {
	
		if(bln_start_touch) {
		
			// Each tap zeroes countTime, so it reaches 1 only after about a second of frames
			// without a tap.
			countTime += Time.deltaTime;
		
		
			yield return new WaitForSeconds(waitTime);
		
			if(countTime >= 1) {
				print("Reset Value");
				bln_start_touch = false;
				countTime = 0;
				numMultipleCombo = 1;
				effectSunA.SetActive(false);
				effectHeartB.SetActive(false);
				sprite_bg.GetComponent<SpriteRenderer>().color = Color.white;
				heart_Panel.GetComponent<UIPanel>().alpha = 1.0f;
				dock_Panel.GetComponent<UIPanel>().alpha = 1.0f;
				CancelInvoke("ChangeBackgroundColor");

				
			}
		
		}
	
	}


	IEnumerator LimitText_x2(float time) {
		SpawnMulText spawn2 = Instantiate(prefab_Spawning2) as SpawnMulText;
		spawn2.transform.parent = transform;
		spawn2.Create();
		yield return new WaitForSeconds(time);
		blnIsDestroy = true;
	}
	IEnumerator LimitText_x3(float time) {
		SpawnMulText spawn3 = Instantiate(prefab_Spawning3) as SpawnMulText;
		spawn3.transform.parent = transform;
		spawn3.Create();
		yield return new WaitForSeconds(time);
		blnIsDestroy = true;
	}
	
	IEnumerator WaitFade(float time) {
		blnCheckFade = false;
		label_bonus.text = "x 20"; 
		textFade.transform.position = new Vector3(300,0,0);
		textFade.GetComponent<TweenPosition>().enabled = true;
		ScreenFade.Fade (Color.black, 0.5f, 0, 1, 0);
		yield return new WaitForSeconds(time);
		textFade.GetComponent<TweenPosition>().ResetToBeginning();
		textFade.GetComponent<TweenPosition>().enabled = false;
		blnCheckFade = true;
		
	}

	private void StartTouchSet() {
		bln_start_touch = true;
		heart_Panel.GetComponent<UIPanel>().alpha = 0.7f;
		dock_Panel.GetComponent<UIPanel>().alpha = 0.7f;
	}

	private void effectControl(Sprite bg, int multiBonus) {
		sprite_bg.GetComponent<SpriteRenderer>().sprite = bg;
		numMultipleCombo = multiBonus;
	}

}
