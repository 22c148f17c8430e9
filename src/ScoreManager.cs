/*
 * Keeps the game's like counters and upgrade state in static fields, advances them every frame and
 * saves them to a binary file. Awake loads the file before Start builds a 60-slot tap history.
 * Each frame, CalculateLike turns that history into a per-second tap rate and adds passive income
 * from the pink factories. Shop buttons call the CanBuy methods, which ask a factory to upgrade,
 * copy its new price and level into the parallel lists and labels, show a success or failure
 * dialog and save at once. Other scripts change the total through GetLike, IncrementLike and
 * DecreaseLike.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Collections.Generic;
public class ScoreManager : MonoBehaviour
{
    
	/// <summary>
	/// Pink factories. Their count sets how many pink price and level entries are saved and loaded,
	/// and the sum of their GetLikePerSec values is the passive income.
	/// </summary>
	public LikeFactory[] likeFactories01;
	public TouchManager[] touchFactories03;
	/// <summary>
	/// Speed and volume factories pair up by index: orange entry 2k belongs to
	/// orangeFactoriesSpeed[k] and entry 2k+1 to orangeFactoriesVolume[k], so both arrays need the
	/// same length.
	/// </summary>
	public HeartSpeed[] orangeFactoriesSpeed;
    public HeartVolume[] orangeFactoriesVolume;
    public static double like_Total;
	/// <summary>
	/// Displayed rate. CalculateLike recomputes it every frame, so a value restored from the save
	/// file lasts only until the first Update.
	/// </summary>
	public static double likePerSec;
    /// <summary>
    /// Sum of the tap values still in clickHistory: IncrementLike adds to it, and CalculateLike
    /// subtracts each value as it leaves the queue.
    /// </summary>
    public static double baseLikePerSec;
	/// <summary>
	/// Rebuilt from zero every frame from the pink factories; controlHandPush reads it to choose
	/// how many hearts fall.
	/// </summary>
	public static double bonusLikePerSec = 0 ;
	static public double likePerTouch = 1 ;
	public static double DecreaseLikePerSec = 0;
	public static int pointerTouchRate = 0;
    public static int pinkRateX=1;
    public static int glodenHandPurchase = 15;
    public static double orangeSpeedPerH = 50 ; //default speed to fill heart.
	public static  double  orangeVolumeMax = 30 ; 
    /// <summary>
    /// orangeCurrent is shown against orangeVolumeMax as a slider fraction. saveTimePause is only
    /// copied to and from the save file in this class.
    /// </summary>
    public static double orangeCurrent =0 ; public static Nullable<DateTime> saveTimePause =null;
    
    public UILabel lbl_TotalLike;
	public UILabel lbl_rateIncome;
	public UILabel lbl_touchPoint;
	public UILabel lbl_orangeSpeed;
	public UILabel lbl_orangeVolumeMax;
    public UILabel lbl_randomTextFade;
   
    public string[] textBuyPass;
    public string[] textBuyFail;

    public GameObject bgGlowBalck;
	public UILabel[] lblPriceItemPink;
    public UILabel[] lbl_itemLevelPink;
    public UILabel[] lblPriceItemOrange;
    public UILabel[] lbl_itemLvOrange;
    public UILabel[] list_PriceItemBlue;
    public UILabel[] lbl_itemLevelBlue;

    /// <summary>
    /// These lists are parallel to the label arrays above: each index holds the price and level
    /// shown for one shop item, and GameSave writes these lists. They must already hold one entry
    /// per item, because GameLoad assigns by index and never adds entries.
    /// </summary>
    public List<double> list_PricePink = new List<double>();
    public List<int> list_itemLevelPink = new List<int>();
    public List<double> list_PriceOrange = new List<double>();
    public List<int> list_itemLvOrange = new List<int>();
    public List<double> list_PriceBlue = new List<double>();
    public List<int> list_itemLevelBlue = new List<int>();

    /// <summary>
    /// Rolling tap log, started in Start with 60 zeros. It keeps about 60 frames of tap values, so
    /// at 60 frames per second baseLikePerSec is roughly the likes tapped in the last second.
    /// </summary>
    Queue <double> clickHistory;

    public GameObject textFade;
    public UISprite textFade_Sprite; 

    public AudioClip buySuccessSound;
    public AudioClip buyFailSound;
    /// <summary>
    /// False while WaitFade runs, so overlapping dialogs share one timer instead of starting a
    /// second one.
    /// </summary>
    bool blnCheckFade = true; 

    /// <summary>
    /// Within this class, only GameLoad changes these flags; they round-trip through the save file.
    /// </summary>
    public static bool enableHeartShop = false;
    public static bool rewardForRate = false;
    public static bool rewardForLikePage = false;
    public static bool rewardForLikeMixChannelPage = false;
    public static bool rewardForInstallMixChannel = false;
    public static bool rewardForLikeSistaPage = false;
    public static bool rewardForLike7thSisPage = false;
    public static bool rewardForLikeMeetrip = false;
    public static bool rewardForLikeDonutsPage = false;
    public static bool rewardForWatchYoutube = false;
    public static bool rewardForShareGame = false;
    public static bool mailStillOpen = false;
    public static bool mail_AddFriend = false;
    public static bool tutorial_Pink = false; 
    public static bool tutorial_Blue = false;
    public static bool tutorial_Orange = false;
    public static bool bln_fbi_start = false;
    public static bool watch_our_vdo = false;
    public static int  mailOrderOpen=0;
    public static int handUpgradeSize = 0;

    //social sharing
    public GameObject picHeartBig;
    public GameObject picHeartSmall;
    public UILabel lblBonusSocial;
    //billing shop
    public UILabel lbl_InAppCount;
    public UILabel lbl_InAppCount2;
    /// <summary>
    /// Snapshot of the static state that BinaryFormatter writes. Its field names and types define
    /// the file layout, so adding, renaming or retyping a field can stop older save files from
    /// loading.
    /// </summary>
    [Serializable]
    class PlayerData
    {
        public double like_Total;
        public double likePerSec;
        public double likePerTouch;
        public int pointerTouchRate;
        public int mailOrderOpen = 0;
        public int handUpgradeSize = 0;
        public int pinkRateX = 1;
        public int glodenHandPurchase;
        public double DecreaseLikePerSec;
        public double orangeSpeedPerH;
        public double orangeVolumeMax;
        public double orangeCurrent;
        public Nullable<DateTime> saveTimePause;
        public bool enableHeartShop = false;
        public bool rewardForRate = false;
        public bool rewardForLikePage = false;
        public bool rewardForLikeMixChannelPage = false;
        public bool rewardForInstallMixChannel = false;
        public bool rewardForLikeSistaPage = false;
        public bool rewardForLike7thSisPage = false;
        public bool rewardForLikeMeetrip = false;
        public bool rewardForLikeDonutsPage = false;
        public bool rewardForWatchYoutube = false;
        public bool rewardForShareGame = false;
        public bool mailStillOpen = false;
        public bool tutorial_Pink = false;
        public bool tutorial_Blue = false;
        public bool tutorial_Orange = false;
        public bool mail_AddFriend = false;
        public bool bln_fbi_start = false;
        public bool watch_our_vdo = false;
        public List<double> list_PricePink = new List<double>();
        public List<int> list_itemLevelPink = new List<int>();
        public List<double> list_PriceOrange = new List<double>();
        public List<int> list_itemLvOrange = new List<int>();
        public List<double> list_PriceBlue = new List<double>();
        public List<int> list_itemLevelBlue = new List<int>();
    }

    // only the types stored in the save file may be read back
    class PlayerDataBinder : SerializationBinder
    {
        /// <summary>
        /// The name pair comes from the stream and is resolved to a loaded type. Any type outside
        /// the five listed, including a name that resolves to null, throws and stops
        /// deserialization.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == typeof(PlayerData) || type == typeof(List<double>) || type == typeof(List<int>)
                || type == typeof(Nullable<DateTime>) || type == typeof(DateTime))
            {
                return type;
            }
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }
    }
  
	// Use this for initialization
	void Awake ()
    {
        // Loading happens in Awake so the restored values are in place before this object's Start
        // and first Update.
        GameLoad();
	}
	void Start ()
    {
        clickHistory = new Queue<double>();
        // The other labels refresh twice a second; UpdateTotal refreshes the total every frame.
        InvokeRepeating("UpdateText", 0.5f, 0.5f);
        StartCoroutine(UpdateTotal());
        StartCoroutine(Clear_garbage());
        // Sixty zero slots set the window length, and the first frames dequeue zeros instead of
        // hitting an empty queue.
        for(int i=0; i<60; i++)
        {
            clickHistory.Enqueue(0);
        }
	}
	void Update()
    {
        CalculateLike();
	}
    void CalculateLike()
    {
        // One value leaves per frame. A tap worth 10 raises baseLikePerSec by 10 and enters the
        // queue about 60 entries back, so about 60 frames later its dequeue takes the 10 off
        // again.
        double removeHis = clickHistory.Dequeue();
        baseLikePerSec -= removeHis;
        // A tap makes the queue one entry longer, so the next dequeue brings it back to 60 without
        // appending a zero; this keeps the window at 60 entries.
        if(clickHistory.Count < 60)
            clickHistory.Enqueue(0);
        bonusLikePerSec = 0;
        for (var i = 0; i < likeFactories01.Length; i++)
        {
            bonusLikePerSec += likeFactories01[i].GetLikePerSec();
        }
        // Example: 6 tapped likes in the window, bonus 30, pinkRateX 2 and decrease 5 give 6 + 60
        // - 5 = 61.
        likePerSec = baseLikePerSec + (bonusLikePerSec * pinkRateX) - DecreaseLikePerSec;
        // Only passive income accrues here; taps are added in IncrementLike. Each frame adds its
        // share of a second, so a full second's rate is earned at any frame rate. Example: bonus
        // 30, pinkRateX 2 and decrease 0 give 1 like per frame at 60 frames per second.
        like_Total = like_Total + ((bonusLikePerSec * pinkRateX) -DecreaseLikePerSec) * Time.deltaTime ;
    }
    public void UpdateText()
    {
        lbl_rateIncome.text = ChangeUnit.setLike_1(likePerSec) + " /second";
        lbl_touchPoint.text = ChangeUnit.setLike_2(likePerTouch);
        // The fill fraction is current over maximum: 15 of 30 sets both heart sliders to 0.5.
        picHeartBig.GetComponent<UISlider>().value = (float)(orangeCurrent / orangeVolumeMax);
        picHeartSmall.GetComponent<UISlider>().value = (float)(orangeCurrent / orangeVolumeMax);

        lbl_orangeSpeed.text = ChangeUnit.setLike_1(orangeSpeedPerH);
        lbl_orangeVolumeMax.text = ChangeUnit.setLike_1(orangeCurrent) + " /"+ ChangeUnit.setLike_1(orangeVolumeMax);
        lbl_InAppCount.text = "x"+ glodenHandPurchase.ToString();
        lbl_InAppCount2.text = "x" + glodenHandPurchase.ToString();
    }
    void OnApplicationPause(bool pauseStatus)
    {
        // Saving happens both when the app pauses and when it resumes.
        if (pauseStatus == true) 
        {
            GameSave();
        } 
        else
        {
            GameSave();
        }
    }
    public void GameSave()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create replaces the previous save under the persistent data path each time.
        FileStream file = File.Create(Application.persistentDataPath + "/DB_looplike.dat");
        PlayerData data = new PlayerData();
        data.like_Total = like_Total;
        data.likePerSec = likePerSec;
        data.likePerTouch = likePerTouch;
        data.pointerTouchRate = pointerTouchRate;
        data.mailOrderOpen = mailOrderOpen;
        data.glodenHandPurchase = glodenHandPurchase;
        data.orangeSpeedPerH = orangeSpeedPerH;
        data.orangeVolumeMax = orangeVolumeMax;
        data.orangeCurrent = orangeCurrent;
        data.saveTimePause = saveTimePause;
        data.enableHeartShop = enableHeartShop;
        data.rewardForRate = rewardForRate;
        data.rewardForLikePage = rewardForLikePage;
        data.rewardForLikeMixChannelPage = rewardForLikeMixChannelPage;
        data.rewardForInstallMixChannel = rewardForInstallMixChannel;
        data.rewardForLikeSistaPage = rewardForLikeSistaPage;
        data.rewardForLike7thSisPage = rewardForLike7thSisPage;
        data.rewardForLikeMeetrip = rewardForLikeMeetrip;
        data.rewardForLikeDonutsPage = rewardForLikeDonutsPage;
        data.rewardForWatchYoutube = rewardForWatchYoutube;
        data.rewardForShareGame = rewardForShareGame;
        data.mailStillOpen = mailStillOpen;
        data.mail_AddFriend = mail_AddFriend;
        data.bln_fbi_start = bln_fbi_start;
        data.watch_our_vdo = watch_our_vdo;
        data.tutorial_Pink = tutorial_Pink;
        data.tutorial_Blue = tutorial_Blue;
        data.tutorial_Orange = tutorial_Orange;
        data.handUpgradeSize = handUpgradeSize;
        data.DecreaseLikePerSec = DecreaseLikePerSec;
        data.pinkRateX = pinkRateX;

        // Copies one pink entry per factory; the lists must hold at least that many, or indexing
        // throws.
        for (int i = 0; i < likeFactories01.Length; i++)
        {
            data.list_PricePink.Insert(i, list_PricePink[i]);
            data.list_itemLevelPink.Insert(i, list_itemLevelPink[i]);
        }

        // Two orange entries per speed factory: with 3 speed factories, entries 0 to 5 are
        // written, speed items at even indexes and volume items at odd ones.
        for (int j = 0; j < orangeFactoriesSpeed.Length * 2; j++)
        {
            data.list_PriceOrange.Insert(j, list_PriceOrange[j]);
            data.list_itemLvOrange.Insert(j, list_itemLvOrange[j]);
        }
        for (int j = 0; j < touchFactories03.Length; j++)
        {
            data.list_PriceBlue.Insert(j, list_PriceBlue[j]);
            data.list_itemLevelBlue.Insert(j, list_itemLevelBlue[j]);
        }
        bf.Serialize(file, data);
        file.Close();
        print("Saving Successfull . . .");
	}
	public void GameLoad()
    {
        
        // If there is no save file, nothing is restored, the static initializers stay in effect,
        // and the success message is still printed.
        if (File.Exists(Application.persistentDataPath + "/DB_looplike.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new PlayerDataBinder();
            FileStream file = File.Open(Application.persistentDataPath + "/DB_looplike.dat", FileMode.Open);
            PlayerData data;
            // If Deserialize throws, including when the binder rejects a type, the finally block
            // closes the file and the exception leaves GameLoad before any field is assigned.
            try
            {
                data = (PlayerData)bf.Deserialize(file);
            }
            finally
            {
                file.Close();
            }
            like_Total = data.like_Total;
            likePerSec = data.likePerSec;
            likePerTouch = data.likePerTouch;
            pointerTouchRate = data.pointerTouchRate;
            mailOrderOpen = data.mailOrderOpen;
            glodenHandPurchase = data.glodenHandPurchase;
            DecreaseLikePerSec = data.DecreaseLikePerSec;
            pinkRateX = data.pinkRateX;
            orangeSpeedPerH = data.orangeSpeedPerH;
            orangeVolumeMax = data.orangeVolumeMax;
            enableHeartShop = data.enableHeartShop;
            rewardForRate = data.rewardForRate;
            rewardForLikePage = data.rewardForLikePage;
            rewardForLikeMixChannelPage = data.rewardForLikeMixChannelPage;
            rewardForInstallMixChannel = data.rewardForInstallMixChannel;
            rewardForLikeSistaPage = data.rewardForLikeSistaPage;
            rewardForLike7thSisPage = data.rewardForLike7thSisPage;
            rewardForLikeMeetrip = data.rewardForLikeMeetrip;
            rewardForLikeDonutsPage = data.rewardForLikeDonutsPage;
            rewardForWatchYoutube = data.rewardForWatchYoutube;
            rewardForShareGame = data.rewardForShareGame;
            mailStillOpen = data.mailStillOpen;
            mail_AddFriend = data.mail_AddFriend;
            bln_fbi_start = data.bln_fbi_start;
            watch_our_vdo = data.watch_our_vdo;
            handUpgradeSize = data.handUpgradeSize;
            tutorial_Pink = data.tutorial_Pink;
            tutorial_Blue = data.tutorial_Blue;
            tutorial_Orange = data.tutorial_Orange;
            saveTimePause = data.saveTimePause;
            orangeCurrent = data.orangeCurrent;
            // Uses the same count as GameSave, so it reads only what was written.
            for (int i = 0; i < likeFactories01.Length; i++)
            {
                // Labels are restored together with the lists, so the shop shows the saved prices
                // and levels before any purchase.
                list_PricePink[i] = data.list_PricePink[i];
                list_itemLevelPink[i] = data.list_itemLevelPink[i];
                lblPriceItemPink[i].text = ChangeUnit.setLike_1(list_PricePink[i]);
                lbl_itemLevelPink[i].text = list_itemLevelPink[i].ToString();

                
                // Only the level is pushed back into the pink factory; the saved price goes to the
                // list and the label.
                likeFactories01[i].level = list_itemLevelPink[i];
                
            }
            // Orange factories do not get their levels back here. The effects of earlier upgrades
            // come back through orangeSpeedPerH and orangeVolumeMax, which were restored above.
            for (int i = 0; i < orangeFactoriesSpeed.Length * 2; i++)
            {
                list_PriceOrange[i] = data.list_PriceOrange[i];
                list_itemLvOrange[i] = data.list_itemLvOrange[i];
                lblPriceItemOrange[i].text = ChangeUnit.setLike_1(list_PriceOrange[i]);
                lbl_itemLvOrange[i].text = list_itemLvOrange[i].ToString();
            }
            for (int i = 0; i < touchFactories03.Length; i++)
            {
                list_PriceBlue[i] = data.list_PriceBlue[i];
                list_itemLevelBlue[i] = data.list_itemLevelBlue[i];
                list_PriceItemBlue[i].text = ChangeUnit.setLike_1(list_PriceBlue[i]);
                // The "/3" matches the three-level cap in TouchManager.Upgrade.
                lbl_itemLevelBlue[i].text = list_itemLevelBlue[i].ToString() + "/3";

                touchFactories03[i].level = list_itemLevelBlue[i];
            }
            
        }
        print("GameLoading Successfull . . .");
	}
    
    /// <summary>
    /// number indexes the pink factory, its labels and the pink lists together. The factory's
    /// Upgrade decides whether the item can be bought. On success, the new price and level are
    /// copied to the label and list, and the game is saved straight away.
    /// </summary>
    public void CanBuy_itemPink(int number)
    {
        bool canBuy = likeFactories01[number].Upgrade();
        if (canBuy)
        {
            PlaySoundEffect(buySuccessSound);
            double price_Item = likeFactories01[number].GetPriceItem();
            int level = likeFactories01[number].level;
            lblPriceItemPink[number].text = ChangeUnit.setLike_1(price_Item);
            lbl_itemLevelPink[number].text = level.ToString();
            list_PricePink[number] = price_Item;
            list_itemLevelPink[number] = level;
            FadeScreen(1);
            GameSave(); 
        }
        else
        {
            PlaySoundEffect(buyFailSound);
            FadeScreen(0); 
        }
    }
    /// <summary>
    /// Same flow as the pink purchase, but the result goes back to the caller and the level shows
    /// as n/3. Example: a TouchManager priced 100 at level 0 succeeds, so the shop shows 200 and
    /// 1/3.
    /// </summary>
    public bool CanBuy_itemBlue(int number)
    {
        bool canBuy = touchFactories03[number].Upgrade();
        if (canBuy)
        {
            PlaySoundEffect(buySuccessSound);
            double price_Item = touchFactories03[number].GetPriceItem();
            print("price_Item "+price_Item);
            int level = touchFactories03[number].level;
            print("Level = " + level);
            list_PriceItemBlue[number].text = ChangeUnit.setLike_1(price_Item);
            lbl_itemLevelBlue[number].text = level.ToString() + "/3";
            list_PriceBlue[number] = price_Item;
            list_itemLevelBlue[number] = level;
            FadeScreen(1);
            GameSave();
            return true;
        }
        else
        {
            PlaySoundEffect(buyFailSound);
            FadeScreen(0); 
            return false;
        }
    }
    /// <summary>
    /// Even numbers use speed factory number/2 and odd numbers use volume factory number/2, while
    /// the label and list index stay number. Example: number 3 buys volume factory 1 and updates
    /// orange entry 3.
    /// </summary>
    public bool CanBuy_itemOrange(int number)
    {
        if ((number % 2) == 0) //number=0,2
        {
            bool canBuySpeed = orangeFactoriesSpeed[number / 2].Upgrade();
            if (canBuySpeed)
            {
                PlaySoundEffect(buySuccessSound);
                double price_Item = orangeFactoriesSpeed[number / 2].GetPriceItem();
                // The upgrade's gain is added to the stored fill speed: a default of 50 plus a
                // gain of 10 gives 60.
                orangeSpeedPerH += orangeFactoriesSpeed[number / 2].GetHeartSpeed();
                print("price_Item Speed" + price_Item + " number = " + number);
                int level = orangeFactoriesSpeed[number / 2].level;
                print("Level = " + level);
                lblPriceItemOrange[number].text = ChangeUnit.setLike_1(price_Item);
                lbl_itemLvOrange[number].text = level.ToString();
                list_PriceOrange[number] = price_Item;
                list_itemLvOrange[number] = level;
                FadeScreen(1);
                GameSave();
                return true; }
            else
            {
                PlaySoundEffect(buyFailSound);
                FadeScreen(0);
                return false;
            }
        }
        else
        {
            bool canBuyVolume = orangeFactoriesVolume[number / 2].Upgrade();
            if (canBuyVolume)
            {
                PlaySoundEffect(buySuccessSound);
                double price_Item = orangeFactoriesVolume[number / 2].GetPriceItem();
                // A larger capacity lowers the fraction UpdateText shows for the same
                // orangeCurrent: 15 of 30 (0.5) becomes 15 of 40 (0.375) after a gain of 10.
                orangeVolumeMax += orangeFactoriesVolume[number / 2].GetHeartVolume();
                print("price_Item Volume" + price_Item + " number = " + number);
                int level = orangeFactoriesVolume[number / 2].level;
                print("Level = " + level);
                lblPriceItemOrange[number].text = ChangeUnit.setLike_1(price_Item);
                lbl_itemLvOrange[number].text = level.ToString();
                list_PriceOrange[number] = price_Item;
                list_itemLvOrange[number] = level;
                FadeScreen(1);
                GameSave();
                return true;
            }
            else
            {
                PlaySoundEffect(buyFailSound);
                FadeScreen(0);
                return false;
            }
        }
    }
    void PlaySoundEffect(AudioClip soundEffect)
    {
        // Plays on this object's AudioSource without cutting off a sound that is already playing
        // on it.
        audio.PlayOneShot(soundEffect);
    }
    /// <summary>
    /// 0 shows a random failure text in red on the fail dialog, and 1 shows a random success text
    /// in teal on the success dialog. Any other number shows empty text and leaves the sprite
    /// unchanged. The chosen text array must not be empty: Random.Range(0, 0) returns 0, and the
    /// indexing then throws.
    /// </summary>
    public void FadeScreen(int number)
    {
        string blnText = string.Empty; 
        switch (number)
        {
            case 0:
                blnText = textBuyFail[UnityEngine.Random.Range(0, textBuyFail.Length)];
                textFade_Sprite.spriteName = "dialog_fail";
                (lbl_randomTextFade).GetComponent<UILabel>().color = new Color(0.8f,0.24f,0.39f);
                break;
            case 1:
                blnText = textBuyPass[UnityEngine.Random.Range(0, textBuyPass.Length)];
                textFade_Sprite.spriteName = "dialog_success";
                (lbl_randomTextFade).GetComponent<UILabel>().color = new Color(0f, 0.67f, 0.62f);
                break;
        }
        lbl_randomTextFade.text = blnText;
        bgGlowBalck.SetActive(true);
        ScreenFade.Fade(Color.white, 0.7f, 0f, .6f, 0, true);
        // While a WaitFade is already running, a new call only changes the text and the flash. The
        // panel then hides when the first timer ends, which can be under 1.5 s after this call.
        if (blnCheckFade == true)
        {
            StartCoroutine(WaitFade(1.5f));
        }
    }
    /// <summary>
    /// Resets the dialog's position and starts its tween, waits, then hides the backdrop and
    /// rewinds the tween so the next dialog plays from the start.
    /// </summary>
    IEnumerator WaitFade(float time)
    {
        blnCheckFade = false;
        textFade.transform.position = new Vector3(300f,0f,0f);
        textFade.GetComponent<TweenPosition>().enabled =true;
        yield return new WaitForSeconds(time);
        bgGlowBalck.SetActive(false);
        textFade.GetComponent<TweenPosition>().ResetToBeginning();
        textFade.GetComponent<TweenPosition>().enabled = false;
        blnCheckFade = true;
    }
    IEnumerator UpdateTotal()
    {
        while (true)
        {
            // "#,0" rounds to whole likes with the current culture's group separator, so 1234567.6
            // shows as 1,234,568.
            lbl_TotalLike.text = string.Format("{0:#,0}", like_Total);   
            yield return null;
        }
    }
    IEnumerator Clear_garbage()//<---https://docs.unity3d.com/ScriptReference/GC.Collect.html
   {
       while (true)
       {
           yield return new WaitForSeconds(1);
           // Forces a full garbage collection once a second for the life of this object.
           System.GC.Collect();
       }
   }
    public double GetLike()
    {
        return like_Total;
    }
    /// <summary>
    /// A tap counts in two places: straight away in like_Total, and for about 60 frames in
    /// baseLikePerSec through clickHistory. Example: likePerTouch 5 and mul 3 add 15 to each.
    /// </summary>
    public void IncrementLike(int mul)
    {
        like_Total += (likePerTouch * mul);
        clickHistory.Enqueue(likePerTouch*mul);
        baseLikePerSec += likePerTouch * mul;    
    }
    /// <summary>
    /// The total has no floor here; TouchManager.Upgrade checks the balance before it calls this.
    /// </summary>
    public void DecreaseLike(double amount)
    {
        print("Total = " + like_Total +" - "+ amount + " = " + (like_Total - amount));
        like_Total -= amount;
    }
}
