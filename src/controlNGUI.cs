/*
 * Runs a main screen's four slide-out dock panels (setting, pink, blue, bin), their rotating
 * buttons, one-time description popups, social promotion popups and the Escape key. Each dock
 * button calls ToggleDock, which compares the newly pressed panel (bufferA) with the previously
 * pressed one (bufferB) and uses boolToggle (true when no dock is open) to choose between opening,
 * switching and closing. The caller then stores the pressed panel as bufferB. Coroutines delay
 * showing the white grid and hiding panels by 0.25 s so tweens can play, and they recheck
 * boolToggle after the wait. Update polls Escape every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class controlNGUI: MonoBehaviour
{
		public UIPanel dockSettingPanel;
		public UIPanel dockPinkPanel;
		public UIPanel dockBluePanel;
		public UIPanel dockBinPanel;
		public UIPanel heartCollectPanel;
		public UIPanel desc_informationPanel;
	
		public GameObject gridSettingPanel;
		public GameObject gridPinkPanel;
		public GameObject gridBluePanel;
		public GameObject gridBinPanel;
	
		/// <summary>
		/// bufferA holds the panel and button of the current ToggleDock call. bufferB holds those
		/// of the previous dock press, which the btn_Dock methods store only after ToggleDock
		/// returns.
		/// </summary>
		private UIPanel bufferAPanel, bufferBPanel;
		private GameObject bufferAdock, bufferBdock;
	
		public UISprite fill_backGround;
		public GameObject hand_Like;
	
		//Dock list
		public GameObject btnDockSetting;
		public GameObject btnDockPink;
		public GameObject btnDockBlue;
		public GameObject btnDockBin;
	
		public GameObject bg_gridWhite;
	
		//dialog Exit Game
		public GameObject dialog_Exit;
	
		/// <summary>
		/// True while no dock is open. ToggleDock, CloseShop and disablePanel change it, and the
		/// delayed coroutines read it after their wait.
		/// </summary>
		public bool boolToggle = true;
		
		/// <summary>
		/// Cleared while WaitFade runs, so an invite result within that 1.5 s still adds likes but
		/// skips the bonus label and fade.
		/// </summary>
		private bool blnCheckFade = true;
	
		public Texture2D texture_Orangeshop;
		public Texture2D texture_Pinkshop;
		public Texture2D texture_Blueshop;
		public UITexture desc_MainTexture;

		//Calculation
		public UILabel lbl_DirectLikeInApp;

		/// <summary>
		/// Set when the matching panel or promotion is shown and cleared when Escape closes it.
		/// BackToQuit checks them in a fixed order.
		/// </summary>
		private bool heartOpen;
		private bool invite_bool_chk;
		private bool rateGame_bool_chk;
		private bool shareGame_bool_chk;
		private bool likePage_bool_chk;

		//Invite friend
		public GameObject invite_promotion;
		public GameObject icon_invite;

		//Like fanpage
		public GameObject likepage_promotion;
		public GameObject icon_likePage;

		//Rate game
		public GameObject icon_rateGame;

		//Share facebook
		public GameObject icon_shareGame;
		public GameObject rateGame_promotion;
		public GameObject shareGame_promotion;

		//Bonus Invite Fade
		public GameObject fade_bonus_invite;
		public UILabel lbl_bonus_invite;

		public AudioClip promotion_sound;

		public ScoreManager manageGameSave;

    public void Start()
    {
		// -1 is SleepTimeout.NeverSleep, so the screen does not dim. disablePanel then starts with
		// every dock closed and boolToggle true.
		Screen.sleepTimeout = -1;
        Application.targetFrameRate = 600;
        disablePanel ();
    }

    public void Update()
    {
		BackToQuit ();
    }

    public void btn_DockPink()
    {

        // The static tutorial flag makes the description popup appear only on the first pink
        // press.
        if (ScoreManager.tutorial_Pink == false)
        {
            desc_PinkShow();
            desc_informationPanel.GetComponent<TweenPosition>().PlayForward();
            desc_informationPanel.GetComponent<TweenAlpha>().PlayForward();
            ScoreManager.tutorial_Pink = true;
        }

		// ToggleDock must run before bufferB is overwritten, because it compares this press
		// against the stored previous one.
		ToggleDock (dockPinkPanel, btnDockPink, gridPinkPanel);
        bufferBPanel = dockPinkPanel;
        bufferBdock = btnDockPink;

        fill_backGround.spriteName = "04shopitem-1";

    }
    public void btn_DockBlue()
    {
        if (ScoreManager.tutorial_Blue == false)
        {
            desc_BlueShow();
            desc_informationPanel.GetComponent<TweenPosition>().PlayForward();
            desc_informationPanel.GetComponent<TweenAlpha>().PlayForward();
            ScoreManager.tutorial_Blue = true;
        }
		ToggleDock (dockBluePanel, btnDockBlue, gridBluePanel);
        bufferBPanel = dockBluePanel;
        bufferBdock = btnDockBlue;

        fill_backGround.spriteName = "04shopitem-2";

    }

    /// <summary>
    /// The bin dock uses the orange tutorial flag and the orange shop texture.
    /// </summary>
    public void btn_DockBin()
    {
        if (ScoreManager.tutorial_Orange == false)
        {
            desc_OrangeShow();
            desc_informationPanel.GetComponent<TweenPosition>().PlayForward();
            desc_informationPanel.GetComponent<TweenAlpha>().PlayForward();
            ScoreManager.tutorial_Orange = true;
        }
		ToggleDock (dockBinPanel, btnDockBin, gridBinPanel);
        bufferBPanel = dockBinPanel;
        bufferBdock = btnDockBin;

        fill_backGround.spriteName = "titleShopOrange";

    }

    public void btn_DockSetting()
    {
		ToggleDock (dockSettingPanel, btnDockSetting, gridSettingPanel);
        bufferBPanel = dockSettingPanel;
        bufferBdock = btnDockSetting;

        fill_backGround.spriteName = "bgShopGreen";

     	// Refreshes the direct-like label each time the setting dock is toggled.
     	CalculateDirectLike ();
    }

	//  bufferBPanel = buffer for know the target panel which called before.
	//  bufferBdock = buffer for know the target dock button which called before.

	private void ToggleDock(UIPanel target, GameObject btnDock, GameObject gridTween)
    {
		// Three cases. With no dock open, the target opens. With a dock open and a different one
		// pressed, the old one slides back and the new one opens. Pressing the open dock again
		// closes it. Example: Pink then Blue gives bufferA Blue and bufferB Pink, so the switch
		// branch runs.
		bufferAPanel = target;
		bufferAdock = btnDock;

		print (bufferAPanel + "< Vs >" + bufferBPanel);
		
	    if (boolToggle == true)
		{
			GoToPanel(target);
			// The grid is activated only after 0.25 s, and only if a dock is still open by then.
			StartCoroutine(WaitEnableBg(0.25f));
			bg_gridWhite.GetComponent<TweenPosition>().PlayForward();

            target.GetComponent<TweenPosition>().duration = 0.25f;
            target.GetComponent<TweenPosition>().PlayForward();
            
	        btnDock.GetComponent<TweenRotation>().enabled = true;
	
			boolToggle = false;
		}else{
			if(bufferAPanel != bufferBPanel)
			{				
				bufferBdock.GetComponent<TweenRotation>().enabled = false;
				bufferBdock.transform.localRotation = Quaternion.Euler(0,0,0);

		        bg_gridWhite.GetComponent<TweenPosition>().ResetToBeginning();
				bufferBPanel.GetComponent<TweenPosition>().PlayReverse();

		        // disablePanel hides every dock and sets boolToggle true, which is why this branch
		        // sets it back to false at the end.
		        disablePanel();

				manageGameSave.GameSave ();
				GoToPanel(bufferAPanel);
				StartCoroutine(WaitEnableBg(0.25f));
				
				bufferAdock.GetComponent<TweenRotation>().enabled = true;
				
				// A 0.01 s duration makes the new panel appear almost at once when switching. The
				// other branches restore 0.25 s before playing.
				bufferAPanel.GetComponent<TweenPosition>().duration = 0.01f;
				
				bufferAPanel.GetComponent<TweenPosition>().PlayForward();
				
				bg_gridWhite.GetComponent<TweenPosition>().PlayForward();
				
				boolToggle = false;

			}else{

				// The panel stays active for 0.25 s while it slides back. WaitTweenDown then hides
				// the docks and saves.
				StartCoroutine(WaitTweenDown(0.25f));
				bg_gridWhite.SetActive(false);

				target.GetComponent<TweenPosition>().duration = 0.25f;

		        target.GetComponent<TweenPosition>().PlayReverse();

				bg_gridWhite.GetComponent<TweenPosition>().PlayReverse();

				btnDock.GetComponent<TweenRotation>().enabled = false;
				btnDock.transform.localRotation = Quaternion.Euler(0,0,0);

				boolToggle = true;
			}
		}
    }

    /// <summary>
    /// Each desc method activates the shared description panel and swaps in one shop texture. The
    /// dock buttons then play its tweens.
    /// </summary>
    public void desc_OrangeShow()
    {
        NGUITools.SetActive(desc_informationPanel.gameObject, true);
        desc_MainTexture.mainTexture = texture_Orangeshop;
    }
    public void desc_PinkShow()
    {
        NGUITools.SetActive(desc_informationPanel.gameObject, true);
        desc_MainTexture.mainTexture = texture_Pinkshop;
    }
    public void desc_BlueShow()
    {
        NGUITools.SetActive(desc_informationPanel.gameObject, true);
        desc_MainTexture.mainTexture = texture_Blueshop;
    }

    public void AppRequest()
    {		
		// Without Facebook authentication, only a native message is shown. Otherwise the invite
		// promotion and icon are hidden right after the request opens, before any result arrives.
		if(!FacebookInitial.IsAuntifivated)
		{
			AndroidMessage.Create("Log_in Facebook", "please log in to facebook first");
		}else{
			SPFacebook.instance.AppRequest("Let's play LoopLike!", AppRequestResult, null, null, null, null, string.Empty, string.Empty);

			invite_promotion.SetActive (false);
			icon_invite.SetActive(false);
		}
    }

	public void AppRequestResult(bool success, int invitedAmount, List<object> invitedFriendsId)
	{
		Debug.Log ("success?: " + success);
		Debug.Log ("amount: " + invitedAmount);
		
		// Adds 5% of the current total per invited friend. With 1000 likes and 3 invites the bonus
		// is 1000*15/100 = 150, giving 1150. Zero invites gives 0, and success is only logged.
		double like_bonus = ((ScoreManager.like_Total*(invitedAmount * 5))/100);

		ScoreManager.like_Total += like_bonus;

		audio.PlayOneShot (promotion_sound);


		if(blnCheckFade){
			lbl_bonus_invite.text = ChangeUnit.setLike_2(like_bonus);
			StartCoroutine(WaitFade(1.5f));
		}
	}

	/// <summary>
	/// Places the bonus label object at x=300 and runs its slide tween and a screen fade. After the
	/// wait it rewinds and stops the tween and allows the next fade.
	/// </summary>
	IEnumerator WaitFade(float time)
    {
		blnCheckFade = false;
		fade_bonus_invite.transform.position = new Vector3(300,0,0);

		fade_bonus_invite.GetComponent<TweenPosition>().enabled = true;

		ScreenFade.Fade(Color.black, .5f, 0f, 1f);

        yield return new WaitForSeconds(time);

		fade_bonus_invite.GetComponent<TweenPosition>().ResetToBeginning();
		fade_bonus_invite.GetComponent<TweenPosition>().enabled = false;
		
		blnCheckFade = true;
	}

	public void heart_CollectShow()
    {
        NGUITools.SetActive(heartCollectPanel.gameObject, true);
		// Lets Escape close the heart panel.
		heartOpen = true;
    }

	public void heart_UpgradePanel()
    {
        // disablePanel leaves boolToggle true, so btn_DockBin takes ToggleDock's opening branch.
        disablePanel();
		manageGameSave.GameSave ();
        btn_DockBin();
    }

	public void InviteFriend_suggest()
	{
		// Each suggest method shows one promotion and sets the flag BackToQuit uses to close it.
		invite_promotion.SetActive (true);
		invite_bool_chk = true;
	}

	public void Likepage_suggest()
	{	
		likepage_promotion.SetActive (true);
		likePage_bool_chk = true;
	}

	public void Rategame_suggest()
	{
		rateGame_promotion.SetActive (true);
        rateGame_bool_chk = true;
	}

	public void ShareGame_suggest()
	{
		shareGame_promotion.SetActive (true);
        shareGame_bool_chk = true;
	}

	IEnumerator WaitTweenDown(float waitTime)
    {
		yield return new WaitForSeconds(waitTime);
		// A dock opened within the wait stays open.
		if(boolToggle == true)
			disablePanel();
		// Saves after the wait even when the hide was skipped.
		manageGameSave.GameSave ();
	}
	
	IEnumerator WaitEnableBg(float waitTime)
    {
		yield return new WaitForSeconds(waitTime);
		// Skips the grid if the dock was closed during the wait.
		if(boolToggle == false)
        {
			bg_gridWhite.SetActive(true);
		}
	}

	private void GoToPanel(UIPanel targetPanel)
	{
        // Only one dock is left active. Unlike disablePanel, this does not touch the heart panel,
        // buttons or grid.
        NGUITools.SetActive(dockSettingPanel.gameObject, false);
        NGUITools.SetActive(dockPinkPanel.gameObject, false);
        NGUITools.SetActive(dockBluePanel.gameObject, false);
        NGUITools.SetActive(dockBinPanel.gameObject, false);
        NGUITools.SetActive(targetPanel.gameObject, true);
    }

    public void GoToShareFacebook()
    {	
		// Both the unauthenticated and the logged-out cases go to the login-then-share call. Only
		// a logged-in session posts a feed item, with the like total cut to a whole number by the
		// long cast.
		if(!FacebookInitial.IsAuntifivated)
		{
			print("CallFBInit = TRUE");
			FacebookControl.CallFBLoginShare();
		}else{
			if(SPFacebook.instance.IsLoggedIn)
			{
			FB.Feed(string.Empty, "https://play.google.com/store/apps/details?id=com.example.looplike", "LoopLike", 
			        "The Secret way to be SuperStar.", "I got " + ((long)ScoreManager.like_Total)+ " Like!", "http://www.uppic.org/thumb-37FF_53CF8731.jpg", string.Empty, string.Empty, string.Empty, string.Empty,
			        null, FacebookControl.POSTCallback);
				
				print("FB.IsLoggedIn = TRUE");
			}else{
				FacebookControl.CallFBLoginShare();
			}
			
		}

    }

	private void CalculateDirectLike()
	{	
		// With no per-second bonus the label shows 500. Otherwise it shows three hours of the
		// bonus: 2 per second gives 2*10800 = 21600, formatted by ChangeUnit.setLike_1.
		if(ScoreManager.bonusLikePerSec == 0)
        {
			lbl_DirectLikeInApp.text = 500 + " like";
		}else{
			lbl_DirectLikeInApp.text = ChangeUnit.setLike_1(ScoreManager.bonusLikePerSec*(3600*3))+ " like";
		}
	}

	public void disablePanel()
	{	
		// Returns to the no-dock state. heartOpen and the promotion flags keep their values.
		boolToggle = true;

        NGUITools.SetActive(dockSettingPanel.gameObject, false);
        NGUITools.SetActive(dockPinkPanel.gameObject, false);
        NGUITools.SetActive(dockBluePanel.gameObject, false);
        NGUITools.SetActive(dockBinPanel.gameObject, false);
        NGUITools.SetActive(heartCollectPanel.gameObject, false);
        
        // Stops every dock button's rotation tween and resets each button to zero rotation.
        btnDockSetting.GetComponent<TweenRotation>().enabled = false;
        btnDockBin.GetComponent<TweenRotation>().enabled = false;
        btnDockBlue.GetComponent<TweenRotation>().enabled = false;
        btnDockPink.GetComponent<TweenRotation>().enabled = false;
        
        btnDockSetting.transform.localRotation = Quaternion.Euler(0,0,0);
        btnDockBin.transform.localRotation = Quaternion.Euler(0,0,0);
        btnDockBlue.transform.localRotation = Quaternion.Euler(0,0,0);
        btnDockPink.transform.localRotation = Quaternion.Euler(0,0,0);
		
		bg_gridWhite.SetActive(false);
		invite_promotion.SetActive(false);
	}

	public void CloseShop()
	{
		// Repeats ToggleDock's close steps on bufferA, the last dock passed to ToggleDock. It
		// needs a prior ToggleDock call, since bufferA starts unset.
		StartCoroutine(WaitTweenDown(0.25f));
		bg_gridWhite.SetActive(false);
		
		bufferAPanel.GetComponent<TweenPosition>().duration = 0.25f;
		bufferAPanel.GetComponent<TweenPosition>().PlayReverse();
		bg_gridWhite.GetComponent<TweenPosition>().PlayReverse();
		
		bufferAdock.GetComponent<TweenRotation>().enabled = false;
		bufferAdock.transform.localRotation = Quaternion.Euler(0,0,0);
		

		boolToggle = true;

	}

	public void BackToQuit()
	{
		// Handles one item per Escape press, in order: an open dock, the heart panel, then the
		// invite, like-page, rate and share promotions. If none is open, it enables the exit
		// dialog tween.
		if(Input.GetKeyDown(KeyCode.Escape))
		{  
			if(!boolToggle)
			{
				CloseShop();
			}else if(heartOpen)
			{
				heartCollectPanel.GetComponent<TweenPosition>().PlayReverse();
				heartOpen = false;
			}else if(invite_bool_chk)
			{
				invite_promotion.GetComponent<TweenPosition>().PlayReverse();
				invite_bool_chk = false;
			}else if(likePage_bool_chk)
			{
				likepage_promotion.GetComponent<TweenPosition>().PlayReverse();
				// The like-page, rate and share branches also hide their icons. The invite branch
				// does not.
				icon_likePage.SetActive(false);
				likePage_bool_chk = false;
			}else if(rateGame_bool_chk)
			{
				rateGame_promotion.GetComponent<TweenPosition>().PlayReverse();
				icon_rateGame.SetActive(false);
				rateGame_bool_chk = false;
			}else if(shareGame_bool_chk)
			{
				shareGame_promotion.GetComponent<TweenPosition>().PlayReverse();
				icon_shareGame.SetActive(false);
				shareGame_bool_chk = false;
			}else{
				dialog_Exit.GetComponent<TweenPosition>().enabled = true;
			}
		}
	}

	public void BackNoClose()
	{
		// Stops and rewinds the exit dialog tween that BackToQuit enabled.
		dialog_Exit.GetComponent<TweenPosition>().enabled = false;
		dialog_Exit.GetComponent<TweenPosition>().ResetToBeginning();

	}
}
