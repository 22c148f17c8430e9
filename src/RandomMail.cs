/*
 * Runs a timed "mail" event panel. Once the like total reaches 1,000,000, and then after each
 * random delay between minTimeMail and maxTimeMail, a panel slides in and plays an alternating
 * good/bad character stage. A single roll picks the character. The wheel stage rolls one of five
 * outcomes using cumulative thresholds built in Awake. Each outcome stores a percentage of
 * ScoreManager.like_Total to pay (negative means a gain) and a percentage of likePerSec to add to
 * DecreaseLikePerSec. ConfirmMail applies both amounts, and CloseMail resets every stage and
 * tween. The static flags mailStillOpen, mailOrderOpen (0–4 is a rolled outcome, 5 means none yet)
 * and mail_AddFriend let Awake restore an interrupted event.
 */
using UnityEngine;
using System.Collections;

public class RandomMail : MonoBehaviour
{
    public UISprite summaryMail;
    public UILabel lblSummaryMail;
    public UIPanel dockButtom4;
    public UILabel lblDialogPay;

    public GameObject mailActive;
    public GameObject handLikeTouch;
    public GameObject[] shopPanel;
    public GameObject effectCircle;
    public GameObject btnHideInApp;
    public GameObject btnNormalPay;

    /// <summary>
    /// Assigned in Start rather than Awake, so another script's Awake cannot rely on it being set
    /// yet.
    /// </summary>
    public static RandomMail instanceMail;

    public controlNGUI mainUi;
    /// <summary>
    /// Bounds in seconds for the random delay before the next mail; Random.Range with floats can
    /// return either bound.
    /// </summary>
    public float minTimeMail, maxTimeMail;

    public AudioClip mailSoundWarning;
    public AudioClip sound_good;
    public AudioClip sound_bad;
    public AudioClip sound_random;

    //======> Value Show Mail

    public int percentMiracle;
    /// <summary>
    /// Like percentMiracle above, each of these is a percentage of the share left after the earlier
    /// outcomes, not of 100; initialValueForRandom turns them into roll thresholds.
    /// </summary>
    public int percentFree;
    public int percentGuilty;
    public int percentSeizure;
    public int percentPlea;

    /// <summary>
    /// Percentages stored by SetInformation and consumed by DecreaseMail and DecreasePinkRate when
    /// the pay amounts are computed.
    /// </summary>
    private int percentDown;
    private int pinkRateDown;

    /// <summary>
    /// Descending roll thresholds in the range 1..101; a roll at or above a threshold selects that
    /// outcome in RandomMailClick.
    /// </summary>
    private int valueMiracle;
    private int valueFree;
    private int valueGuilty;
    private int valueSeizure;
    private int valuePlea;
    private int valueGoodFan;

    /// <summary>
    /// Likes subtracted by ConfirmMail; negative for the Miracle outcome, so confirming then adds
    /// likes.
    /// </summary>
    private double moneyPay;
    private double pinkDecrease;
    private double pinkShopDecrease;

    //========> FBI state1 , 2 , 3 , 4

	public GameObject fbi_Wheel;
    public GameObject add_friendCollider;
	public UILabel lbl_state02;

    public GameObject state01_Main;
    public GameObject state02_Character;
    public GameObject state03_SpinChoose;
    public GameObject state04_Result;

    public GameObject character_Bad;
    public GameObject character_Good;
	
	/// <summary>
	/// Chance in percent that ControlStopAnim lands on the good character.
	/// </summary>
	public int percentGood_fan;

    public GameObject btn_Char_Bad;
    public GameObject btn_Char_Good;
    public GameObject glow_blackMain;
    public GameObject profile_state1;
    public GameObject disable_state3;

    //=========> Configure topic name
    public string topic_bonus;
    public string topic_free;
    public string topic_blackmail;
    public string topic_curse;
    public string topic_spam_mail;
    public string btn_get, btn_pay, btn_lose, btn_and, btn_free;
    public string result_bad, result_good;
    /// <summary>
    /// Seconds counted and tween duration built up by CountDown; CloseMail sets both back to zero.
    /// </summary>
    private int time;
    private float duration;

    //========> Judgement for run some method
    private bool blnMailComeAgain;
    /// <summary>
    /// Thresholds are computed first because either branch may lead to a roll. If the FBI flag is
    /// already set, an event is restored or scheduled right away; otherwise CheckFBI_come polls for
    /// the like threshold. blnMailComeAgain is true when a restored event is on screen, so closing
    /// it schedules one further random mail.
    /// </summary>
    void Awake()
    {
        initialValueForRandom();

        if (ScoreManager.bln_fbi_start)
        {
            CheckForEventFBI();
        }
        else
        {
            StartCoroutine(CheckFBI_come());
        }
    }

    void Start()
    {
        instanceMail = this;
    }

    /// <summary>
    /// Restores an outcome that was already rolled (num 0–4) without spinning the wheel.
    /// ShowMailToChoose sets mailOrderOpen to 5, so the switch must run after it to write the
    /// outcome back. The amounts are recomputed from the current totals, so they can differ from
    /// those shown before the reload.
    /// </summary>
    private void LoadMailBox(int num)
    {
        state01_Main.SetActive(false);
        ShowMailToChoose();
        HideMailClick(true);

        switch (num)
        {
            // Gain and free outcomes hide the in-app button and tint the pay button green;
            // CloseMail sets it back to red.
            case 0:
                ///Miracle
                SetInformation(0, -50, 0, "item001",topic_bonus,0);
                ScoreManager.mailOrderOpen = 0;
                btnHideInApp.SetActive(false);
				btnNormalPay.GetComponent<UISprite>().color = Color.green;
                break;
            case 1:
                ///Free
				SetInformation(0, 0, 0,"item002",topic_free,0);
                ScoreManager.mailOrderOpen = 1;
                btnHideInApp.SetActive(false);
				btnNormalPay.GetComponent<UISprite>().color = Color.green;
                break;
            case 2:
                ///Guilt_trip
				SetInformation(0, 60, 20,"item003",topic_blackmail,20);
                ScoreManager.mailOrderOpen = 2;
                break;
            case 3:
                ///Sleize
				SetInformation(0, 50, 10,"item004",topic_curse,10);
                ScoreManager.mailOrderOpen = 3;
                break;
            case 4:
                ///plead_like
				SetInformation(0, 20, 0,"item005",topic_spam_mail,0);
                ScoreManager.mailOrderOpen = 4;
                break;
        }

        moneyPay = DecreaseMail(percentDown);       //<<< Check Money to Pay
        pinkDecrease = DecreasePinkRate(pinkRateDown);      //<<<< Check Decrease PinkRate

        SetTextButtonPay(ScoreManager.mailOrderOpen);   //<<<<< Set Text Touch Free
    }

    //======> Call From Button
    public void RandomMailClick(int index)
    {
        // Stops a second click from starting another spin while this one runs; CloseMail enables
        // the collider again.
        fbi_Wheel.GetComponent<BoxCollider>().enabled = false;
        // The integer upper bound is exclusive, so rolls run from 1 to 100 and are tested against
        // the thresholds from the highest down. Any roll below valueSeizure falls through to Plea.
        int rand = Random.Range(1, 101);
        if (rand >= valueMiracle)
        {
            //Miracle
            SetEndOfSpinning( -4860);
            SetInformation(index, -50, 0 , "item001",topic_bonus,0);
            ScoreManager.mailOrderOpen = 0;
            // The result panel appears four seconds later, while the wheel tween is playing.
            StartCoroutine(WaitShow(4));
            btnHideInApp.SetActive(false);
        }
        else if (rand >= valueFree)
        {
            //Free
            int y = Random.Range(0, 2);
            if(y==0 )
            {
                SetEndOfSpinning( -5000);
            }
            else
            {
                SetEndOfSpinning( -4820);
            }
            SetInformation(index, 0, 0, "item002",topic_free,0);
            ScoreManager.mailOrderOpen = 1;
            StartCoroutine(WaitShow(4));
            btnHideInApp.SetActive(false);
        }
        else if (rand >= valueGuilty)
        {
            //Guilt_Trip
            int y = Random.Range(0, 2);
            if (y == 0)
            {
                SetEndOfSpinning(-4905);
            }
            else
            {
                SetEndOfSpinning( -4725);
            }
            SetInformation(index, 60, 20 , "item003",topic_blackmail,20);
            ScoreManager.mailOrderOpen = 2;
            StartCoroutine(WaitShow(4));
        }
        else if (rand >= valueSeizure)
        {
            //Seizure
            int y = Random.Range(0, 2);
            if (y == 0)
            {
                SetEndOfSpinning( -4408);
            }
            else
            {
                SetEndOfSpinning( -4228);
            }
            SetInformation(index, 50, 10, "item004",topic_curse,10);
            ScoreManager.mailOrderOpen = 3;
            StartCoroutine(WaitShow(4));
        }
        else
        {
            //Plea
            SetEndOfSpinning( -4318);
            SetInformation(index, 20, 0 , "item005",topic_spam_mail,0);
            ScoreManager.mailOrderOpen = 4;
            StartCoroutine(WaitShow(4));
        }

        moneyPay = DecreaseMail(percentDown);       //<<< Check Money to Pay
        pinkDecrease = DecreasePinkRate(pinkRateDown);      //<<<< Check Decrease PinkRate

        SetTextButtonPay(ScoreManager.mailOrderOpen);   //<<<<< Set Text Free
    }

    /// <summary>
    /// Builds the pay-button text for outcome num from moneyPay and pinkDecrease. Miracle negates
    /// moneyPay to show a positive gain; for example, like_Total 1000 at -50% gives moneyPay -500,
    /// shown as 500. Blackmail and curse use two lines, so the label is made taller.
    /// </summary>
    private void SetTextButtonPay(int num)
    {
        switch (num)
        {
            case 0:
                lblDialogPay.GetComponent<UIWidget>().height = 16;
                lblDialogPay.text = btn_get + " " + ChangeUnit.setLike_1(-moneyPay) + " like";
				btnNormalPay.GetComponent<UISprite> ().color = Color.green;
                break;
            case 1:
                lblDialogPay.GetComponent<UIWidget>().height = 16;
				lblDialogPay.text = btn_free;
				btnNormalPay.GetComponent<UISprite> ().color = Color.green;
                break;
            case 2:             //<<<<< Blackmail
            case 3:             //<<<<<< Curse
                lblDialogPay.GetComponent<UIWidget>().height = 28;
                lblDialogPay.text = btn_pay + " " + ChangeUnit.setLike_1(moneyPay) + " like " + btn_and + "\n" + btn_lose + " " + ChangeUnit.setLike_1(pinkDecrease) + "/seconds.";
                break;
            case 4:
                lblDialogPay.GetComponent<UIWidget>().height = 16;
                lblDialogPay.text = btn_pay + " " + ChangeUnit.setLike_1(moneyPay) + " like";
                break;
        }
    }

    /// <summary>
    /// Picks a random delay and opens the next mail once it elapses.
    /// </summary>
    private void RandomOpenMailBox()
    {
        float time = Random.Range(minTimeMail, maxTimeMail);
        print("Time Random = " + time);
        StartCoroutine(HoldRandomMail(time));
    }

    /// <summary>
    /// Spends five golden hands to dismiss the mail without applying moneyPay or pinkDecrease. The
    /// reduced count is written back to ScoreManager only on this path. With fewer than five, only
    /// a purchase is started and the mail stays open.
    /// </summary>
    public void PassByGoldenHand()
    {
        int currentGold = ScoreManager.glodenHandPurchase;
        if (currentGold >= 5)
        {
            currentGold -= 5;
            CloseMail();
            if (blnMailComeAgain)
            {
                RandomOpenMailBox();
                blnMailComeAgain = false;
            }
            ScoreManager.mailOrderOpen = 5;
            ScoreManager.mailStillOpen = false;
            NGUITools.SetActive(dockButtom4.gameObject, true);
            ScoreManager.glodenHandPurchase = currentGold;

            mainUi.disablePanel();
            state03_SpinChoose.GetComponent<TweenPosition>().ResetToBeginning();
            state04_Result.GetComponent<TweenAlpha>().ResetToBeginning();
        }
        else
        {
            GameBillingManagerExample.purchase("gold_handx25");
        }
    }

    #region==========> Set Animation Wheel

    //==========>> Set Target And Clip To Animation
    private void SetEndOfSpinning(float posEnd)            //_____Call From Button
    {
        // Offsets the end angle by +18, 0 or -18 degrees with equal chance; for example, -4905
        // becomes -4887, -4905 or -4923.
        int y = Random.Range(0, 3);
        switch (y)
        {
            case 0:
                posEnd += 18;
                break;
            case 1:
                break;
            case 2:
                posEnd -= 18;
                break;
        }
        // The tween target must be set before PlayForward; CloseMail rewinds the tween so the next
        // spin starts from the beginning.
        fbi_Wheel.GetComponent<TweenRotation>().to = new Vector3(0, 0, posEnd);
        fbi_Wheel.GetComponent<TweenRotation>().PlayForward();

    }

	/// <summary>
	/// Stores the two percentages for the later amount calculations and shows the outcome's sprite
	/// and title in the result dialog.
	/// </summary>
	private void SetInformation(int index, int total, int pinkRate, string spriteName,string finalText,int pinkDown)
    {
		percentDown = total;
		pinkRateDown = pinkRate;

		summaryMail.spriteName = spriteName;						//<<<< Set Sprite Pic
					
		lblSummaryMail.text = finalText;							//<<<< Set Message In Dialog

    }

    /// <summary>
    /// Subtracts moneyPay (a negative value raises the total) and adds pinkDecrease to the
    /// per-second loss. It then closes the panel and marks that no mail is open or pending.
    /// </summary>
    public void ConfirmMail()
    {
        ScoreManager.like_Total -= moneyPay;
        ScoreManager.DecreaseLikePerSec += pinkDecrease;
        CloseMail();
        if (blnMailComeAgain)
        {
            RandomOpenMailBox();
            blnMailComeAgain = false;
        }
        ScoreManager.mailStillOpen = false;
        ScoreManager.mailOrderOpen = 5;
        NGUITools.SetActive(dockButtom4.gameObject, true);
    }

    /// <summary>
    /// Schedules a further random mail once, then clears the flag so repeated calls do nothing.
    /// </summary>
    public void CheckMailComeAgain()
    {
        if (blnMailComeAgain)
        {
            RandomOpenMailBox();
            blnMailComeAgain = false;
        }
    }
    #endregion >> End Animation

    #region==========> Calculate Percent Number
    private double DecreaseMail(int percent)
    {
        // Example: like_Total 2000 at 60% gives 1200; a negative percent gives a negative amount.
        double totalMoney = (ScoreManager.like_Total * percent) / 100d;
        print("Total Like Decrease = " + totalMoney);
        return totalMoney;
    }

    private double DecreasePinkRate(int percent)
    {
        double pinkRateDown = 0;
			print ("Pink  = " + percent);
			// Example: likePerSec 30 at 20% gives 6 likes lost per second.
			pinkRateDown = (ScoreManager.likePerSec * percent) / 100d;

        return pinkRateDown;
    }

    private double DecreasePinkUpgrade(int percent)
    {
        double downPinkUp = 0;
        // A percentage of the accumulated per-second loss, computed the same way as the other two.
        downPinkUp = (ScoreManager.DecreaseLikePerSec * percent) / 100d;
        return downPinkUp;
    }

    #endregion >> End Calulate

    #region========> Method State 1 (Open  Close and Random Mail init)

    /// <summary>
    /// With set true, hides the blocker over the wheel stage and shows the result panel; the wheel
    /// panel tween plays in either case.
    /// </summary>
    private void HideMailClick(bool set)
    {
		disable_state3.SetActive (!set);
		state03_SpinChoose.GetComponent<TweenPosition>().PlayForward();
		state04_Result.SetActive(set);
    }

    /// <summary>
    /// Returns every stage, button, tween and collider to the state-1 defaults so the next mail
    /// plays from the start. time and duration must be zeroed, or CountDown would skip its loop
    /// next time. HoldSlowAnimation(0.2f) restores the base character tween speed.
    /// </summary>
    public void CloseMail()
    {
        handLikeTouch.SetActive(true);
        mailActive.SetActive(false);
        effectCircle.SetActive(true);
        btnHideInApp.SetActive(true);
		btnNormalPay.GetComponent<UISprite> ().color = Color.red;
        fbi_Wheel.GetComponent<TweenRotation>().ResetToBeginning();

        //---------------------------------------------------->/// Reset All Object And Value in Default.
        state01_Main.SetActive(true);
        state02_Character.SetActive(false);
        state03_SpinChoose.SetActive(false);
        disable_state3.SetActive(true);
        state04_Result.SetActive(false);
        fbi_Wheel.GetComponent<BoxCollider>().enabled = true;
        state02_Character.GetComponent<UISprite>().enabled = true;
        state01_Main.GetComponent<UISprite>().enabled = true;
        state01_Main.GetComponent<TweenPosition>().ResetToBeginning();
		state03_SpinChoose.GetComponent<TweenPosition>().ResetToBeginning();
        glow_blackMain.GetComponent<TweenAlpha>().ResetToBeginning();
        profile_state1.GetComponent<TweenAlpha>().ResetToBeginning();
        btn_Char_Bad.SetActive(false);
        btn_Char_Good.SetActive(false);
        duration = 0;
        time = 0;
        ResetCharacter();

        HoldSlowAnimation(0.2f);
    }

    /// <summary>
    /// Integer division truncates. Example with Miracle 10, Free 20, Guilty 50: valueMiracle = 91,
    /// so rolls 91..100 give Miracle (10 values). valueFree = 91 - 90*20/100 = 73, so rolls 73..90
    /// give Free (18 values, 20% of the remaining 90). valueGuilty = 73 - 70*50/100 = 38, so rolls
    /// 38..72 give Guilt trip.
    /// </summary>
    private void initialValueForRandom()
    {
        valueMiracle = 101 - percentMiracle;
        valueFree = valueMiracle - ((100 - percentMiracle) * percentFree) / 100;
        valueGuilty = valueFree - ((100 - percentMiracle - percentFree) * percentGuilty) / 100;
        valueSeizure = valueGuilty - ((100 - percentMiracle - percentFree - percentGuilty) * percentSeizure) / 100;
        valuePlea = valueSeizure - ((100 - percentMiracle - percentFree - percentGuilty - percentSeizure) * percentPlea) / 100;

        print("valueMiracle >>> " + valueMiracle + "\nvalueFree >>> " + valueFree + "\nvalueGuilty >>> " + valueGuilty + "\nvalueSeizure >>> " + valueSeizure + "\nvaluePlea >>> " + valuePlea);
    }

    #endregion >> END_State1

    #region==========> Method State 2 (Loading)

    /// <summary>
    /// Starts the character stage; after six seconds WaitRandomStop_Char settles on one character,
    /// while CountDown lengthens the tween durations.
    /// </summary>
    public void Open_State_2()
    {
        state02_Character.SetActive(true);
        StartCoroutine(WaitRandomStop_Char(6));
        audio.PlayOneShot(sound_random);
        state01_Main.GetComponent<UISprite>().enabled = false;
        StartCoroutine(CountDown());
    }

    /// <summary>
    /// Runs while time is 0 through 6, so seven one-second steps raise duration to 1.4 in steps of
    /// 0.2.
    /// </summary>
    IEnumerator CountDown()
    {
        while (time <= 6)
        {
            yield return new WaitForSeconds(1);
            duration += 0.2f;
            HoldSlowAnimation(duration);
            time ++;
        }
    }

    #endregion >> End Anim

    #region==============> Method State 3 (Spin Wheel)

    /// <summary>
    /// Sets mailOrderOpen to 5 to mark the wheel as shown but not yet rolled. It also hides the
    /// shop panels, stops and zeroes the three dock button rotations, and hides the bottom dock.
    /// </summary>
    public void ShowMailToChoose()
    {
        ScoreManager.mailOrderOpen = 5;
        state03_SpinChoose.SetActive(true);
        state03_SpinChoose.GetComponent<TweenPosition>().enabled = true;
        effectCircle.SetActive(false);
        handLikeTouch.SetActive(false);
        for (int i = 0; i < shopPanel.Length; i++)
        {
            shopPanel[i].SetActive(false);
        }
        mainUi.enabled = true;
        mainUi.btnDockBlue.GetComponent<TweenRotation>().enabled = false;
        mainUi.btnDockBlue.transform.localRotation = Quaternion.Euler(0, 0, 0);
        mainUi.btnDockPink.GetComponent<TweenRotation>().enabled = false;
        mainUi.btnDockPink.transform.localRotation = Quaternion.Euler(0, 0, 0);
        mainUi.btnDockSetting.GetComponent<TweenRotation>().enabled = false;
        mainUi.btnDockSetting.transform.localRotation = Quaternion.Euler(0, 0, 0);
        NGUITools.SetActive(dockButtom4.gameObject, false);
        mailActive.SetActive(true);
    }

    #endregion >> End Method State 3

    #region==========> FBI_MOUNT

    /// <summary>
    /// Three cases: a mail still open is restored at its wheel or result stage, an interrupted
    /// character stage reopens at once, or a fresh random delay is started.
    /// </summary>
    private void CheckForEventFBI()
    {
        //==========> Have Mail
        if (ScoreManager.mailStillOpen)
        {
            if (ScoreManager.mailOrderOpen == 5)
            {
                state01_Main.SetActive(false);
                state02_Character.SetActive(false);
                ShowMailToChoose();
            }
            else
            {
                int num = ScoreManager.mailOrderOpen;
                LoadMailBox(num);
            }
            blnMailComeAgain = true;
        }
        //==========> Process Spin Character Random
        else if (ScoreManager.mail_AddFriend)
        {
            StartCoroutine(HoldRandomMail(0));
            blnMailComeAgain = true;
        }
        else
        {
            blnMailComeAgain = false;
            RandomOpenMailBox();
        }
    }

    /// <summary>
    /// Moves from the character stage to the wheel stage.
    /// </summary>
    public void HideManStartFBI()
    {
        ShowMailToChoose();
		state03_SpinChoose.GetComponent<TweenPosition>().PlayForward();
        state02_Character.SetActive(false);
    }

    void ControlStopAnim()
    {
		// Example: percentGood_fan 30 gives valueGoodFan 71, so rolls 71..100 (30 values) pick the
		// good character.
		valueGoodFan = 101 - percentGood_fan;
		int y = Random.Range (1, 101);
		if (y >= valueGoodFan) {
			StopAndPlayAnim(character_Good, character_Bad);
            btn_Char_Good.SetActive(true);
            audio.PlayOneShot(sound_good);
            lbl_state02.text = result_good;
            state02_Character.GetComponent<UISprite>().enabled = false;
            // A good result leaves no mail to resolve, so a reload will not restore it.
            ScoreManager.mailStillOpen = false;
		} else {
            StopAndPlayAnim(character_Bad, character_Good);
            btn_Char_Bad.SetActive(true);
            audio.PlayOneShot(sound_bad);
            lbl_state02.text = result_bad;
            // A bad result keeps the mail marked open, so Awake restores it after a reload.
            ScoreManager.mailStillOpen = true;
		}

    }

    /// <summary>
    /// Sets the same duration on the scale and alpha tweens of both characters.
    /// </summary>
    void HoldSlowAnimation(float time)
    {
        character_Bad.GetComponent<TweenScale>().duration = time;
        character_Bad.GetComponent<TweenAlpha>().duration = time;

        character_Good.GetComponent<TweenScale>().duration = time;
        character_Good.GetComponent<TweenAlpha>().duration = time;
    }

	/// <summary>
	/// Re-enables both characters with rewound tweens and disabled Animators, so the tweens drive
	/// them again. The bad character's tweens start 0.2 s after the good one's.
	/// </summary>
	void ResetCharacter()
	{
		// fan good
		character_Good.SetActive (true);
		character_Good.GetComponent<TweenScale> ().ResetToBeginning ();
		character_Good.GetComponent<TweenScale> ().enabled = true;
		
		character_Good.GetComponent<TweenAlpha> ().ResetToBeginning ();
		character_Good.GetComponent<TweenAlpha> ().enabled = true;
		
		character_Good.GetComponent<Animator> ().enabled = false;
		character_Good.transform.localScale = new Vector3 (65, 65, 65);
		
		//fan bad
		
		character_Bad.SetActive (true);
		character_Bad.GetComponent<TweenScale> ().ResetToBeginning ();
		character_Bad.GetComponent<TweenScale> ().enabled = true;
		
		character_Bad.GetComponent<TweenAlpha> ().ResetToBeginning ();
		character_Bad.GetComponent<TweenAlpha> ().enabled = true;
		
		character_Bad.GetComponent<Animator> ().enabled = false;
		character_Bad.transform.localScale = new Vector3 (65, 65, 65);
		
		character_Bad.GetComponent<TweenScale> ().delay = 0.2f;
		character_Bad.GetComponent<TweenAlpha> ().delay = 0.2f;

        state02_Character.GetComponent<UISprite>().enabled = true;

	}

	/// <summary>
	/// Hides the other character, freezes this one's tweens at full alpha and base scale, then
	/// hands it over to its Animator.
	/// </summary>
	void StopAndPlayAnim(GameObject fanType,GameObject fanDisable)
	{
		fanDisable.SetActive(false);
		
		fanType.GetComponent<TweenScale> ().enabled = false;
		fanType.GetComponent<TweenAlpha> ().value = 1;
		fanType.GetComponent<TweenAlpha> ().enabled = false;
		fanType.transform.localScale = new Vector3(65,65,65);
		
		fanType.GetComponent<Animator> ().enabled = true;
	}

    /// <summary>
    /// Sets mail_AddFriend before showing the panel, so a reload during this stage reopens it
    /// through CheckForEventFBI.
    /// </summary>
    IEnumerator HoldRandomMail(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

		// Open Add Circle
        ScoreManager.mail_AddFriend = true;

		// Open Character Spin
        audio.PlayOneShot(mailSoundWarning);
		int i = 0;
        while (i < shopPanel.Length)
        {
            shopPanel[i].SetActive(false);
            i++;
        }
        mailActive.SetActive(true);
        handLikeTouch.SetActive(false);

        state01_Main.GetComponent<TweenPosition>().PlayForward();
        glow_blackMain.GetComponent<TweenAlpha>().PlayForward();
        profile_state1.GetComponent<TweenAlpha>().PlayForward();
    }

    /// <summary>
    /// Clears mail_AddFriend once the character is decided; from here on mailStillOpen records
    /// whether the mail must be restored.
    /// </summary>
    IEnumerator WaitRandomStop_Char(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        state01_Main.SetActive(false);
        ControlStopAnim();
        ScoreManager.mail_AddFriend = false;
    }

    IEnumerator WaitShow(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        HideMailClick(true);
    }

    #endregion End_FBI

    /// <summary>
    /// Checks the like total once per second. The first time it reaches 1,000,000 it sets the
    /// static FBI flag, so later Awake calls skip this polling, then opens a mail immediately and
    /// leaves the loop.
    /// </summary>
    IEnumerator CheckFBI_come()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            if (ScoreManager.like_Total >= 1000000)
            {
                ScoreManager.bln_fbi_start = true;
                StartCoroutine(HoldRandomMail(0));
                StopCoroutine(CheckFBI_come());
                break;
            }
        }
    }
}
