/*
 * Runs the game's scenes through Engine, one test for each feature, and checks the statics,
 * labels, objects, save file and the Facebook, store and analytics records that the scripts leave.
 * The constructor swaps Console.Error for a buffer, since Engine.Call writes each script exception
 * there and carries on. Dispose, which xUnit calls after each test, restores the stream and fails
 * the test if anything was written. Output swaps Console.Out the same way for one action, to check
 * what the scripts and the engine print.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One short test a job, through the scenes as the program joins them. A script's
/// exception in a frame (which the engine logs and goes past) fails the test too.</summary>
public class JobTests : GameTest, IDisposable
{
	readonly TextWriter console = Console.Error;
	readonly StringWriter errors = new StringWriter();

	public JobTests()
	{
		Console.SetError(errors);
	}

	public void Dispose()
	{
		Console.SetError(console);
		// The real stream comes back before the assert, so a failing check here leaves no later
		// test writing into this buffer.
		Assert.Equal("", errors.ToString());
	}

	/// <summary>What the action prints: the device's dialogs, the preloader and the scripts' logs.</summary>
	static string Output(Action action)
	{
		TextWriter standard = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			// In finally, so a throwing action still gives Console.Out back.
			Console.SetOut(standard);
		}
		return output.ToString();
	}

	[Fact]
	public void SplashShowsATipThenLoadsTheGame()
	{
		Engine.Load(Scenes.Splash);
		// Load only wakes the objects; Start runs in this first frame.
		Engine.Run(1);
		Assert.True(Object("logo").activeSelf);
		// 1.3 seconds is 78 frames at the default 60 a second.
		Wait(1.3);
		Assert.False(Object("logo").activeSelf);
		Assert.Contains(Text("tipText"), Find<splashScreen>().arrayString);
		Find<splashScreen>().clickNextScene();
		Assert.StartsWith("descript_", Object("loadingPicture").GetComponent<UISprite>().spriteName);
		// Run(1) reaches the end of a frame, where the engine loads a level that was asked for.
		Engine.Run(1);
		Assert.NotNull(Find<ScoreManager>());
		Assert.Null(Find<splashScreen>());
	}

	[Fact]
	public void GameStartShowsThePreloaderAndTutorialAndRestoresTheShops()
	{
		StartGame();
		ScoreManager.pointerTouchRate = 2;
		ScoreManager.enableHeartShop = true;
		// The values are saved, then cleared in memory, so the checks after the second start pass
		// only if that start reads them back.
		Find<ScoreManager>().GameSave();
		ScoreManager.pointerTouchRate = 0;
		ScoreManager.enableHeartShop = false;
		Assert.Contains("[preloader] Loading . . .", Output(StartGame));
		Assert.True(Object("tutorialPanel").activeSelf);
		controlIncome income = Find<controlIncome>();
		Assert.True(income.btn_BlueToggle[2].enabled);
		Assert.False(income.btn_BlueToggle[0].enabled);
		Assert.False(income.btnToggleHeartShop.enabled);
		Assert.True(Object("iconHeartCollect").activeSelf);
		Assert.Contains("[preloader hidden]", Output(() => Wait(2)));
	}

	[Fact]
	public void TappingTheHandEarnsLikesWithACombo()
	{
		StartGame();
		LikeManager likes = Find<LikeManager>();
		for (int i = 0; i < 7; i++)
		{
			likes.MainControlTouch();
			Find<controlHandPush>().ClickSpwanLike();
		}
		// Six taps at x1, the seventh at x2 (more if the lucky x20 came).
		Assert.True(ScoreManager.like_Total >= 8);
		GameObject text = Engine.Objects.First(go => go.name == "x2(Clone)" || go.name == "x3(Clone)");
		Assert.Contains(Engine.Objects, go => go.name == "likeFlyUp(Clone)" && go.activeSelf);
		// The text rises 4 a frame from wherever it was placed and goes once 20 higher.
		Engine.Run(4);
		Assert.Contains(text, Engine.Objects);
		Engine.Run(2);
		Assert.DoesNotContain(text, Engine.Objects);
		Assert.Equal(0.7f, Object("HeartPanel").GetComponent<UIPanel>().alpha);
		Wait(2.5);
		Assert.Equal(1, likes.numMultipleCombo);
		Assert.Equal(1f, Object("HeartPanel").GetComponent<UIPanel>().alpha);
	}

	[Theory]
	[InlineData(60)]
	[InlineData(30)]
	public void PinkItemsEarnLikesEverySecond(int framesPerSecond)
	{
		// GameTest puts this static back before each test, so 30 does not carry over; at 30,
		// Wait(2) runs 60 frames instead of 120, and the same totals show that earning follows
		// scene time, not the frame count.
		Engine.FramesPerSecond = framesPerSecond;
		StartGame();
		Find<ScoreManager>().likeFactories01[0].level = 20;
		ScoreManager.pinkRateX = 2;
		ScoreManager.DecreaseLikePerSec = 1;
		Wait(2);
		// The third argument is decimal places: the double must round to 6.000000.
		Assert.Equal(6, ScoreManager.like_Total, 6);
		Assert.Equal("6", Text("totalLike"));
		Assert.Equal("3 /second", Text("rateIncome"));
		Assert.Contains(Engine.Objects, go => go.name == "fallingLike(Clone)" && go.activeSelf);
	}

	[Fact]
	public void PinkShopSellsAnUpgradeOrSaysTheLikesAreShort()
	{
		StartGame();
		ScoreManager.like_Total = 130;
		Find<controlIncome>().Up_itemPink_1();
		Assert.Equal(10, ScoreManager.like_Total);
		Assert.Equal("156", Find<ScoreManager>().lblPriceItemPink[1].text);
		Assert.Equal("1", Find<ScoreManager>().lbl_itemLevelPink[1].text);
		Assert.Contains(Text("buyMessageText"), Find<ScoreManager>().textBuyPass);
		// The file lands in this test's own folder, which GameTest set.
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "DB_looplike.dat")));
		// With 10 likes left the second buy fails and the total stays put.
		Find<controlIncome>().Up_itemPink_1();
		Assert.Equal(10, ScoreManager.like_Total);
		Assert.Equal("dialog_fail", Object("buyMessage").GetComponent<UISprite>().spriteName);
		Assert.Contains(Text("buyMessageText"), Find<ScoreManager>().textBuyFail);
	}

	[Fact]
	public void BlueShopRaisesLikesPerTouchAndOpensTheNextTier()
	{
		StartGame();
		ScoreManager.like_Total = 700;
		controlIncome income = Find<controlIncome>();
		for (int i = 0; i < 3; i++)
		{
			income.Up_itemBlue_0();
		}
		Assert.Equal(0, ScoreManager.like_Total);
		Assert.Equal(5, ScoreManager.likePerTouch);
		Assert.Equal("3/3", Find<ScoreManager>().lbl_itemLevelBlue[0].text);
		Assert.False(income.btn_BlueToggle[0].enabled);
		Assert.True(income.btn_BlueToggle[1].enabled);
		Assert.Equal(0.49f, Object("hand").GetComponent<TweenScale>().from.x, 3);
	}

	[Fact]
	public void HeartShopOpensAndTheHeartFillsUpToItsVolume()
	{
		StartGame();
		ScoreManager.like_Total = 250;
		ScoreManager.orangeSpeedPerH = 36000;
		controlIncome income = Find<controlIncome>();
		Assert.False(income.btn_OrangeToggle[0].enabled);
		income.EnableHeartShop();
		income.Up_itemOrange_0();
		income.Up_itemOrange_1();
		Assert.True(income.btn_OrangeToggle[0].enabled);
		Assert.Equal(0, ScoreManager.like_Total);
		Assert.Equal(36025, ScoreManager.orangeSpeedPerH);
		Wait(5);
		Assert.Equal(40, ScoreManager.orangeCurrent);
		Assert.Equal("40 /40", Text("heartVolume"));
		Assert.Equal(1f, Object("heartSmall").GetComponent<UISlider>().value);
	}

	[Fact]
	public void DocksOpenSwitchAndCloseAndTheBackKeyShowsTheExitDialog()
	{
		StartGame();
		controlNGUI nav = Find<controlNGUI>();
		nav.btn_DockPink();
		Assert.True(Object("PinkPanel").activeSelf);
		Assert.Equal("tip_pink_shop", nav.desc_MainTexture.mainTexture.name);
		nav.btn_DockSetting();
		Assert.False(Object("PinkPanel").activeSelf);
		Assert.True(Object("SettingPanel").activeSelf);
		Assert.Equal("500 like", Text("directLike"));
		// Engine clears the key at the end of each frame, so the press is seen only in the first
		// of Wait's 30 frames.
		Engine.PressKey(KeyCode.Escape);
		Wait(0.5);
		Assert.False(Object("SettingPanel").activeSelf);
		TweenPosition exit = Object("exitDialog").GetComponent<TweenPosition>();
		Engine.PressKey(KeyCode.Escape);
		Wait(0.2);
		Assert.True(exit.enabled);
		Assert.True(exit.tweenFactor > 0);
		nav.BackNoClose();
		Assert.False(exit.enabled);
		Assert.Equal(0f, exit.tweenFactor);
	}

	[Fact]
	public void InvitingNeedsFacebookThenPaysFivePercentAFriend()
	{
		StartGame();
		ScoreManager.like_Total = 1000;
		// Two friends at five percent of 1000 each: 2 × 50 = 100, so the total goes to 1100.
		SPFacebook.instance.friends = new List<string> { "Ann", "Bob" };
		controlNGUI nav = Find<controlNGUI>();
		Assert.Contains("please log in to facebook first", Output(nav.AppRequest));
		Assert.Equal(1000, ScoreManager.like_Total);
		// The first call signs in (the sharing test checks this), after which the request goes
		// through.
		nav.GoToShareFacebook();
		nav.AppRequest();
		Assert.Equal(1100, ScoreManager.like_Total);
		Assert.Equal("100", Text("inviteBonusLabel"));
		Assert.False(Object("iconInvite").activeSelf);
	}

	[Fact]
	public void SharingSignsInThenPostsTheScore()
	{
		StartGame();
		// Posted as 1234: the fraction is dropped, not rounded up.
		ScoreManager.like_Total = 1234.7;
		controlNGUI nav = Find<controlNGUI>();
		nav.GoToShareFacebook();
		Assert.True(FacebookInitial.IsAuntifivated);
		Assert.Empty(FB.posts);
		Assert.Contains("Post done", Output(nav.GoToShareFacebook));
		Assert.Equal(new[] { "I got 1234 Like!" }, FB.posts);
	}

	[Fact]
	public void StoreCancelsUnpaidPurchasesAndAppliesPaidOnes()
	{
		AndroidInAppPurchaseManager store = AndroidInAppPurchaseManager.instance;
		// Paid before the game starts, so the start finds it in the inventory.
		store.Pay("gold_handx5");
		StartGame();
		Assert.Equal(20, ScoreManager.glodenHandPurchase);
		ScoreManager.like_Total = 100;
		// Nothing is paid for this product yet, so the buy prints its cancel message and the total
		// stays at 100.
		Assert.Contains("Purchase Cancel", Output(Find<ShopPurchase>().x2total_Like));
		Assert.Equal(100, ScoreManager.like_Total);
		store.Pay("total_likex2");
		Find<ShopPurchase>().x2total_Like();
		Assert.Equal(200, ScoreManager.like_Total);
		// Once applied, the product no longer counts as purchased.
		Assert.False(store.inventory.IsProductPurchased("total_likex2"));
	}

	[Fact]
	public void MailComesAtAMillionIsRestoredAfterARestartAndComesAgain()
	{
		StartGame();
		RandomMail mail = Find<RandomMail>();
		mail.percentGood_fan = 0;
		ScoreManager.like_Total = 1000000;
		// 1.1 seconds is 66 frames.
		Wait(1.1);
		Assert.True(Object("Mail").activeSelf);
		mail.Open_State_2();
		Wait(6.1);
		Assert.True(Object("btnFanBad").activeSelf);
		mail.HideManStartFBI();
		mail.RandomMailClick(0);
		Wait(4.1);
		string result = Text("resultText");
		int outcome = ScoreManager.mailOrderOpen;
		// Pause sends OnApplicationPause(true) to each active behaviour, which the pause test
		// shows saves the game; the restart then builds the scene anew.
		Engine.Pause(true);
		StartGame();
		Assert.Equal(result, Text("resultText"));
		Find<RandomMail>().ConfirmMail();
		// The outcome picks the multiplier, e.g. outcome 2 gives 1000000 × 0.4 = 400000; compared
		// to 6 decimal places.
		Assert.Equal(1000000 * new[] { 1.5, 1, 0.4, 0.5, 0.8 }[outcome], ScoreManager.like_Total, 6);
		Assert.False(Object("Mail").activeSelf);
		// 121 seconds is 7260 frames at 60 a second.
		Wait(121);
		Assert.True(Object("Mail").activeSelf);
	}

	[Fact]
	public void PauseSavesAndTheNextStartLoads()
	{
		StartGame();
		ScoreManager.like_Total = 120;
		Find<controlIncome>().Up_itemPink_1();
		ScoreManager.like_Total = 1234;
		Engine.Pause(true);
		// Zeroed after the save, so 1234 below can only come from the load.
		ScoreManager.like_Total = 0;
		StartGame();
		Assert.Equal(1234, ScoreManager.like_Total, 1);
		ScoreManager score = Find<ScoreManager>();
		Assert.Equal(1, score.likeFactories01[1].level);
		Assert.Equal("1", score.lbl_itemLevelPink[1].text);
		Assert.Equal("156", score.lblPriceItemPink[1].text);
	}

	[Fact]
	public void AnalyticsSendsTheViewAndButtonEvents()
	{
		StartGame();
		Find<GoogleLytic>().Share_game();
		Assert.Equal(new[] { "view status_playing", "start tracking", "event Share_game_promotion / button / click" }, AndroidGoogleAnalytics.instance.hits);
	}

	[Fact]
	public void MuteTogglesTheMusic()
	{
		StartGame();
		AudioSource music = Object("Music").GetComponent<AudioSource>();
		Find<SoundMute>().muteMainSound();
		Assert.True(music.mute);
		Find<SoundMute>().muteMainSound();
		Assert.False(music.mute);
	}

	[Fact]
	public void SortingLayerSetsTheEffectsLayerAndOrder()
	{
		StartGame();
		Renderer renderer = Object("ParticleEffect").GetComponent<Renderer>();
		Assert.Equal("Effect", renderer.sortingLayerName);
		Assert.Equal(5, renderer.sortingOrder);
	}
}
