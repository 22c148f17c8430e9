/*
 * Shows a splash logo and replaces it with a randomly chosen message after 1.3 s. On request it
 * loads the configured game scene and shows a loading dialog with one of three random pictures.
 */
using UnityEngine;
using System.Collections;

public class splashScreen : MonoBehaviour
{
	int randomNumber;
	public string[] arrayString;
	public UILabel lblOutput;
	public GameObject splashLogo, showText, loadingPic;
	public UISprite pictureRandom;
	public GameObject loadingDialog;
	public string lblGameScene;
		
	void Awake()
	{
		StartCoroutine(WaitASec(1.3f));
		Application.targetFrameRate = 600;
	}
	void Start()
	{		
		// The integer Random.Range excludes its upper bound, so the index runs from 0 to Length-1.
		// An empty arrayString fails on the next line.
		randomNumber = Random.Range(0, arrayString.Length);
		     print("Random = " + randomNumber);
		lblOutput.text = arrayString[randomNumber].ToString();
	}

	public void clickNextScene()
	{
		Application.LoadLevel(lblGameScene);
		loadingPic.SetActive(false);

		RandomPicture();
	}
	
	private void RandomPicture()
	{
		// Gives 0, 1 or 2, so exactly one case matches.
		int temp = Random.Range(0,3);
		
		switch(temp)
		{
		case 0:
			pictureRandom.spriteName = "descript_blue";
			pictureRandom.MakePixelPerfect();
			break;
		case 1:
			pictureRandom.spriteName = "descript_pink";
			pictureRandom.MakePixelPerfect();
			break;
		case 2:
			pictureRandom.spriteName = "descript_yellow";
			pictureRandom.MakePixelPerfect();
			break;
		}
		
		loadingDialog.SetActive(true);
		
	}

	IEnumerator WaitASec(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		splashLogo.SetActive(false);
		showText.SetActive(true);
	}
	
	IEnumerator LoopShowAll()
	{
		// Shows each message in order, one every 1.5 s.
		for(int i = 0; i < arrayString.Length; i++)
		{
			yield return new WaitForSeconds(1.5f);
			print("Num = " + i);
			lblOutput.text = arrayString[i].ToString();
		}
	}
}
