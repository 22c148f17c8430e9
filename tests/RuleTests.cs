/*
 * Rule tests for a tapping game run under a test engine. Each test calls StartGame, sets
 * ScoreManager's static counters directly, presses the game's button handlers (some found by
 * reflection from a built name), then advances time with Wait or Engine.Run and checks levels,
 * prices, labels, panel alphas and tweens. RuleTest holds the shared helpers: dice that are put
 * into UnityEngine.Random's private static field so that 1..100 rolls are fixed, a back-key press
 * followed by one engine run, and a capture of console output. Tests that need fixed rolls install
 * the dice before StartGame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

#pragma warning disable SYSLIB0011

/// <summary>What the rule tests share: the back key, the text that the game and the stand-ins
/// print, and dice whose 1..100 roll the test chooses.</summary>
public abstract class RuleTest : GameTest
{
	/// <summary>Random.Range(1, 101) gives roll; the lucky tap (69 in 1..399) never comes.</summary>
	protected sealed class Dice : System.Random
	{
		/// <summary>
		/// Returned for every 1..100 roll until a test changes it. With the default of 100, the
		/// mail wheel lands in its top band.
		/// </summary>
		public int roll = 100;

		public override int Next(int minValue, int maxValue)
		{
			// Only the exact bounds (1, 101) are fixed. Random.Range's int form excludes the
			// maximum, so this is the 1..100 roll, and every other range falls through to the base
			// generator.
			if (minValue == 1 && maxValue == 101)
			{
				return roll;
			}
			int value = base.Next(minValue, maxValue);
			// For the 1..399 range, only the single value 69 is moved to 70. Other draws stay
			// random, but the lucky tap can no longer happen, which keeps tap totals exact.
			return minValue == 1 && maxValue == 400 && value == 69 ? 70 : value;
		}
	}

	/// <summary>
	/// Installs fresh dice and returns them so the caller can set roll. The field stays replaced
	/// for later Random calls until UseDice runs again.
	/// </summary>
	protected static Dice UseDice()
	{
		Dice dice = new Dice();
		// GetField returns null if the field is missing, in which case SetValue throws instead of
		// quietly leaving the real generator in place.
		typeof(UnityEngine.Random).GetField("random", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, dice);
		return dice;
	}

	protected static void Escape()
	{
		// Runs the engine once after the key press so the back-key handler has acted before the
		// caller asserts.
		Engine.PressKey(KeyCode.Escape);
		Engine.Run(1);
	}

	/// <summary>What is printed (standard output and error) while the action runs.</summary>
	protected static string Output(Action action)
	{
		// Both streams go to the same writer, so errors and normal prints interleave in one
		// string. The finally block restores them even if the action throws, and the exception
		// then propagates instead of a result being returned.
		TextWriter oldOut = Console.Out, oldError = Console.Error;
		StringWriter writer = new StringWriter();
		Console.SetOut(writer);
		Console.SetError(writer);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(oldOut);
			Console.SetError(oldError);
		}
		return writer.ToString();
	}

	/// <summary>
	/// Tests read direction (1 while opening, -1 while closing), enabled and tweenFactor from this
	/// component.
	/// </summary>
	protected static TweenPosition Slide(string name)
	{
		return Object(name).GetComponent<TweenPosition>();
	}
}

/// <summary>The three shops: prices, levels, refusals and what each purchase raises.</summary>
public class ShopRuleTests : RuleTest
{
	[Fact]
	public void PinkItemCostsMoreEachLevelAndIsRefusedWhenShort()
	{
		StartGame();
		// likeFactories01[1] is the item that Up_itemPink_1 buys. 120 pays for level 1 exactly,
		// leaving 0, and the next price is 156 (120 × 1.3).
		LikeFactory item = Find<ScoreManager>().likeFactories01[1];
		ScoreManager.like_Total = 120;
		Find<controlIncome>().Up_itemPink_1();
		// The third argument compares doubles to 6 decimal places.
		Assert.Equal(0, ScoreManager.like_Total, 6);
		Assert.Equal(1, item.level);
		Assert.Equal(156, item.GetPriceItem(), 6);
		Assert.Equal("156", Find<ScoreManager>().lblPriceItemPink[1].text);
		Assert.Equal("1", Find<ScoreManager>().lbl_itemLevelPink[1].text);
		Assert.Equal("dialog_success", Object("buyMessage").GetComponent<UISprite>().spriteName);

		// One short of 156: the total, level and label stay unchanged, and the message sprite
		// switches to the fail one.
		ScoreManager.like_Total = 155;
		Find<controlIncome>().Up_itemPink_1();
		Assert.Equal(155, ScoreManager.like_Total, 6);
		Assert.Equal(1, item.level);
		Assert.Equal("156", Find<ScoreManager>().lblPriceItemPink[1].text);
		Assert.Equal("dialog_fail", Object("buyMessage").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void BlueTierStepsTouchValueStopsAtThreeAndOpensTheNext()
	{
		StartGame();
		controlIncome income = Find<controlIncome>();
		TouchManager tier0 = Find<ScoreManager>().touchFactories03[0];
		ScoreManager.like_Total = 700;
		// Prices are read after each buy. The 700 is spent exactly as 100 + 200 + 400, and the
		// price stays at 400 once the level reaches its cap of 3.
		double[] prices = { 200, 400, 400 };
		double[] touch = { 2, 3, 5 };
		for (int i = 0; i < 3; i++)
		{
			income.Up_itemBlue_0();
			Assert.Equal(touch[i], ScoreManager.likePerTouch);
			Assert.Equal(prices[i], tier0.GetPriceItem());
			Assert.Equal(i + 1, tier0.level);
		}
		Assert.Equal(0, ScoreManager.like_Total);
		Assert.Equal("3/3", Find<ScoreManager>().lbl_itemLevelBlue[0].text);
		// Reaching level 3 sets pointerTouchRate to 1, disables tier 0's button, enables tier 1's
		// and sets the hand tween's start scale.
		Assert.Equal(1, ScoreManager.pointerTouchRate);
		Assert.False(income.btn_BlueToggle[0].enabled);
		Assert.True(income.btn_BlueToggle[1].enabled);
		Assert.Equal(0.49f, income.handTouch.GetComponent<TweenScale>().from.x);

		// Even with plenty of likes, a fourth tier-0 buy changes nothing, because the cap and not
		// the money refuses it.
		ScoreManager.like_Total = 7400;
		income.Up_itemBlue_0();
		Assert.Equal(7400, ScoreManager.like_Total);
		Assert.Equal(3, tier0.level);
		Assert.Equal(5, ScoreManager.likePerTouch);

		// Tier 1's three buys take the total from 7400 to 400, so together they cost 7000. They
		// raise the touch value to 10, 20 and then 50.
		touch = new double[] { 10, 20, 50 };
		for (int i = 0; i < 3; i++)
		{
			income.Up_itemBlue_1();
			Assert.Equal(touch[i], ScoreManager.likePerTouch);
		}
		Assert.Equal(400, ScoreManager.like_Total);
		Assert.Equal(2, ScoreManager.pointerTouchRate);
		Assert.False(income.btn_BlueToggle[1].enabled);
		Assert.True(income.btn_BlueToggle[2].enabled);
	}

	/// <summary>
	/// Index 2 (even) is a speed item and index 3 (odd) a volume item. Each row's untouched value
	/// is the starting one: volume 30 in the first row, speed 50 in the second.
	/// </summary>
	[Theory]
	[InlineData(2, 100, 30)]
	[InlineData(3, 50, 50)]
	public void OrangeEvenItemRaisesSpeedOddRaisesVolume(int index, double speed, double volume)
	{
		StartGame();
		ScoreManager score = Find<ScoreManager>();
		ScoreManager.like_Total = 400;
		// The handler name is built from the index, so both rows share one body. GetMethod returns
		// null for a missing name, and Invoke would then throw.
		typeof(controlIncome).GetMethod("Up_itemOrange_" + index).Invoke(Find<controlIncome>(), null);
		Assert.Equal(0, ScoreManager.like_Total, 6);
		Assert.Equal(speed, ScoreManager.orangeSpeedPerH);
		Assert.Equal(volume, ScoreManager.orangeVolumeMax);
		Assert.Equal(1, index % 2 == 0 ? score.orangeFactoriesSpeed[1].level : score.orangeFactoriesVolume[1].level);
		Assert.Equal(0, index % 2 == 0 ? score.orangeFactoriesVolume[1].level : score.orangeFactoriesSpeed[1].level);
		// A buy costs 400 and raises the next price to 520 (400 × 1.3). 519 in hand is then one
		// short, so nothing moves.
		Assert.Equal(520, score.list_PriceOrange[index], 6);
		Assert.Equal("520", score.lblPriceItemOrange[index].text);
		Assert.Equal(1, score.list_itemLvOrange[index]);

		ScoreManager.like_Total = 519;
		typeof(controlIncome).GetMethod("Up_itemOrange_" + index).Invoke(Find<controlIncome>(), null);
		Assert.Equal(519, ScoreManager.like_Total, 6);
		Assert.Equal(speed, ScoreManager.orangeSpeedPerH);
		Assert.Equal(volume, ScoreManager.orangeVolumeMax);
	}

	[Fact]
	public void HeartShopFillsTheHeartUpToItsVolume()
	{
		StartGame();
		// 36000 per hour is 10 per second, yet nothing accrues while the heart shop is off.
		ScoreManager.orangeSpeedPerH = 36000;
		Wait(1);
		Assert.Equal(0, ScoreManager.orangeCurrent);

		ScoreManager.like_Total = 50;
		Find<controlIncome>().EnableHeartShop();
		Assert.True(ScoreManager.enableHeartShop);
		// Enabling costs exactly 50.
		Assert.Equal(0, ScoreManager.like_Total);
		Assert.True(Find<controlIncome>().btn_OrangeToggle[0].enabled);
		Wait(1);
		Assert.Equal(10, ScoreManager.orangeCurrent, 3);
		// After 5 seconds the heart would reach 50 at 10 per second, but it is capped at the
		// volume of 30, which fills the slider.
		Wait(4);
		Assert.Equal(30, ScoreManager.orangeCurrent);
		Assert.Equal("30 /30", Text("heartVolume"));
		Assert.Equal(1f, Object("heartBig").GetComponent<UISlider>().value);
	}
}

/// <summary>The hand's combo, the docks and the back key.</summary>
public class PlayRuleTests : RuleTest
{
	[Fact]
	public void ComboFollowsTapsPerSecondAndResetsWhenIdle()
	{
		// The dice keep the lucky tap from firing, so each tap adds exactly combo × likePerTouch.
		UseDice();
		StartGame();
		LikeManager likes = Find<LikeManager>();
		ScoreManager.likePerTouch = 5;
		// Each tap reads the rate before it adds: 0..5 taps' worth gives x1, 6..18 x2, 20 x3.
		int[] combo = { 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 2, 3 };
		foreach (int expected in combo)
		{
			likes.MainControlTouch();
			Assert.Equal(expected, likes.numMultipleCombo);
		}
		// 6 taps at x1, 7 at x2 and 1 at x3 make 6 + 14 + 3 = 23 multiples of 5.
		Assert.Equal(23 * 5, ScoreManager.like_Total);
		Assert.Equal(23 * 5, ScoreManager.baseLikePerSec);
		// The heart panel dims to 0.7 while a combo runs.
		Assert.Equal(0.7f, Object("HeartPanel").GetComponent<UIPanel>().alpha);

		// The combo still holds 0.5 s after the last tap. By 1.5 s it has fallen back to 1, and
		// both panels are back to full alpha.
		Wait(0.5);
		Assert.Equal(3, likes.numMultipleCombo);
		Assert.Equal(0.7f, Object("Dock").GetComponent<UIPanel>().alpha);
		Wait(1);
		Assert.Equal(1, likes.numMultipleCombo);
		Assert.Equal(1f, Object("HeartPanel").GetComponent<UIPanel>().alpha);
		Assert.Equal(1f, Object("Dock").GetComponent<UIPanel>().alpha);
	}

	[Fact]
	public void DockOpensSwitchesAndCloses()
	{
		StartGame();
		controlNGUI nav = Find<controlNGUI>();
		// Opening a dock activates its panel sliding forward, and the grid shows once the 0.3 s
		// slide is done.
		nav.btn_DockPink();
		Assert.True(Object("PinkPanel").activeSelf);
		Assert.Equal(1, Slide("PinkPanel").direction);
		Assert.False(nav.boolToggle);
		Wait(0.3);
		Assert.True(Object("gridWhite").activeSelf);

		// Switching docks hides the pink panel at once and moves the rotation tween to the blue
		// button.
		nav.btn_DockBlue();
		Assert.True(Object("BluePanel").activeSelf);
		Assert.False(Object("PinkPanel").activeSelf);
		Assert.False(nav.btnDockPink.GetComponent<TweenRotation>().enabled);
		Assert.True(nav.btnDockBlue.GetComponent<TweenRotation>().enabled);
		Assert.False(nav.boolToggle);
		Wait(0.3);

		// Pressing the open dock again closes it: the slide reverses, boolToggle turns true, and
		// the panel stays active for 0.2 s but is off by 0.3 s.
		nav.btn_DockBlue();
		Assert.Equal(-1, Slide("BluePanel").direction);
		Assert.True(nav.boolToggle);
		Assert.False(Object("gridWhite").activeSelf);
		Wait(0.2);
		Assert.True(Object("BluePanel").activeSelf);
		Wait(0.1);
		Assert.False(Object("BluePanel").activeSelf);
	}

	[Fact]
	public void EscapeClosesOneThingAtATimeThenAsksToExit()
	{
		StartGame();
		controlNGUI nav = Find<controlNGUI>();
		// The back key later unwinds these one per press: first the pink dock, then heart collect,
		// invite, like page, rate and share, in that order.
		nav.heart_CollectShow();
		nav.InviteFriend_suggest();
		nav.Likepage_suggest();
		nav.Rategame_suggest();
		nav.ShareGame_suggest();
		nav.btn_DockPink();
		Wait(0.3);

		// Each press reverses the front slide and starts the next one queued.
		Escape();
		Assert.Equal(-1, Slide("PinkPanel").direction);
		Assert.Equal(1, Slide("HeartCollectPanel").direction);
		Wait(0.3);
		Assert.False(Object("PinkPanel").activeSelf);

		Escape();
		Assert.Equal(-1, Slide("HeartCollectPanel").direction);
		Assert.Equal(1, Slide("invitePromotion").direction);
		Escape();
		Assert.Equal(-1, Slide("invitePromotion").direction);
		Assert.Equal(1, Slide("likePagePromotion").direction);
		Assert.True(Object("iconLikePage").activeSelf);
		string[] promotions = { "likePagePromotion", "rateGamePromotion", "shareGamePromotion" };
		string[] icons = { "iconLikePage", "iconRateGame", "iconShareGame" };
		// Each promotion's icon hides as its slide closes, and the exit dialog stays off while any
		// promotion remains.
		for (int i = 0; i < 3; i++)
		{
			Assert.True(Object(icons[i]).activeSelf);
			Escape();
			Assert.Equal(-1, Slide(promotions[i]).direction);
			Assert.False(Object(icons[i]).activeSelf);
			Assert.False(Slide("exitDialog").enabled);
		}

		// Only with nothing left open does the back key enable the exit dialog. BackNoClose then
		// stops it, resets its factor to 0 and puts it at y = 600.
		Escape();
		Assert.True(Slide("exitDialog").enabled);
		Wait(0.1);
		nav.BackNoClose();
		Assert.False(Slide("exitDialog").enabled);
		Assert.Equal(0f, Slide("exitDialog").tweenFactor);
		Assert.Equal(600f, Object("exitDialog").transform.localPosition.y);
	}
}

/// <summary>The store: each product's bonus once paid.</summary>
public class StoreRuleTests : RuleTest
{
	/// <summary>
	/// The columns are the product sku, the ShopPurchase handler, whether pink income is bought
	/// first, and the expected pink rate, total multiplier, flat bonus and golden-hand count. The
	/// golden-hand count starts at 15.
	/// </summary>
	[Theory]
	[InlineData("pink_ratex2", "x2rate_Like", false, 2, 1, 0, 15)]
	[InlineData("total_likex2", "x2total_Like", false, 1, 2, 0, 15)]
	[InlineData("gold_handx25", "x25gloden_Like", false, 1, 1, 0, 40)]
	[InlineData("gold_handx5", "x5gloden_Like", false, 1, 1, 0, 20)]
	[InlineData("static_like", "direct_Like", false, 1, 1, 500, 15)]
	[InlineData("static_like", "direct_Like", true, 1, 1, 1080, 15)]
	public void PaidProductIsConsumedForItsBonus(string sku, string button, bool pinkIncome, int pinkRateX, int likeFactor, double likeBonus, int goldenHands)
	{
		StartGame();
		ScoreManager.like_Total = 1015;
		if (pinkIncome)
		{
			Find<controlIncome>().Up_itemPink_0();
			// likes is read after this run, so the expected total is built from what is held when
			// paying.
			Engine.Run(1);
		}
		double likes = ScoreManager.like_Total;
		AndroidInAppPurchaseManager.instance.Pay(sku);
		typeof(ShopPurchase).GetMethod(button).Invoke(Find<ShopPurchase>(), null);
		// The product is consumed, so it no longer shows as purchased.
		Assert.False(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(sku));
		Assert.Equal(pinkRateX, ScoreManager.pinkRateX);
		Assert.Equal(likes * likeFactor + likeBonus, ScoreManager.like_Total, 6);
		Assert.Equal(goldenHands, ScoreManager.glodenHandPurchase);
	}
}

/// <summary>The mail's wheel, what confirming it does, and the golden-hand skip.</summary>
public class MailRuleTests : RuleTest
{
	[Fact]
	public void WheelOutcomeFollowsThePercentThresholds()
	{
		Dice dice = UseDice();
		StartGame();
		RandomMail mail = Find<RandomMail>();
		// Percents 10, 20, 30, 30 of what is left: Miracle 91..100, Free 73..90, Guilt trip
		// 52..72, Seizure 40..51, Plea below.
		int[,] edges = { { 100, 0 }, { 91, 0 }, { 90, 1 }, { 73, 1 }, { 72, 2 }, { 52, 2 }, { 51, 3 }, { 40, 3 }, { 39, 4 }, { 1, 4 } };
		for (int i = 0; i < edges.GetLength(0); i++)
		{
			dice.roll = edges[i, 0];
			mail.RandomMailClick(0);
			Assert.Equal(edges[i, 1], ScoreManager.mailOrderOpen);
			Assert.Equal("item00" + (edges[i, 1] + 1), mail.summaryMail.spriteName);
		}
	}

	[Theory]
	[InlineData(100, 3000000, 50, "Get 1M like")]
	[InlineData(60, 800000, 150, "Pay 1.2M like and\nlose 100/seconds.")]
	public void ConfirmMailGainsOrPaysAndLowersTheRate(int roll, double total, double decrease, string button)
	{
		// Roll 100 gains 1M (2M becomes 3M) and leaves the rate decrease at 50. Roll 60 pays 1.2M
		// (2M becomes 800000) and adds 100 to the decrease, giving 150.
		UseDice().roll = roll;
		StartGame();
		RandomMail mail = Find<RandomMail>();
		ScoreManager.like_Total = 2000000;
		ScoreManager.likePerSec = 500;
		ScoreManager.DecreaseLikePerSec = 50;
		mail.HideManStartFBI();
		mail.RandomMailClick(0);
		Assert.Equal(button, Text("btnPayText"));
		mail.ConfirmMail();
		Assert.Equal(total, ScoreManager.like_Total, 6);
		Assert.Equal(decrease, ScoreManager.DecreaseLikePerSec, 6);
		// After confirming, mailOrderOpen is 5 and the mail is hidden.
		Assert.Equal(5, ScoreManager.mailOrderOpen);
		Assert.False(Object("Mail").activeSelf);
	}

	[Theory]
	[InlineData(5, 0, true)]
	[InlineData(4, 4, false)]
	public void GoldenHandSkipsTheMailOrOpensTheStore(int golden, int goldenAfter, bool skipped)
	{
		// Roll 60 opens the mail at index 2. With 5 golden hands the skip uses all 5 and closes
		// the mail. With 4 nothing is spent, the mail stays open, and the store is asked for
		// gold_handx25 instead.
		UseDice().roll = 60;
		StartGame();
		RandomMail mail = Find<RandomMail>();
		ScoreManager.like_Total = 2000000;
		ScoreManager.likePerSec = 500;
		ScoreManager.glodenHandPurchase = golden;
		mail.HideManStartFBI();
		mail.RandomMailClick(0);
		// The store's purchase line reaches the console, so it is captured here.
		string output = Output(mail.PassByGoldenHand);
		Assert.Equal(goldenAfter, ScoreManager.glodenHandPurchase);
		Assert.Equal(2000000, ScoreManager.like_Total);
		Assert.Equal(0, ScoreManager.DecreaseLikePerSec);
		Assert.Equal(!skipped, Object("Mail").activeSelf);
		Assert.Equal(skipped ? 5 : 2, ScoreManager.mailOrderOpen);
		Assert.Equal(!skipped, output.Contains("[store] purchase gold_handx25"));
	}
}

/// <summary>The save file and the like counts' units.</summary>
public class SaveAndUnitRuleTests : RuleTest
{
	/// <summary>
	/// A serializable type with a like_Total field, written to the save path to test loading a file
	/// of another type.
	/// </summary>
	[Serializable]
	class ForeignSave
	{
		public double like_Total = 123456;
	}

	[Fact]
	public void SaveOnPauseIsRestoredByTheNextLoad()
	{
		StartGame();
		controlIncome income = Find<controlIncome>();
		ScoreManager.like_Total = 10000;
		// 10000 pays for three tier-0 blue buys (700), the first pink item, the heart shop (50)
		// and an orange volume item. The orange buy raises its price from 100 to 130 and the
		// volume from 30 to 40.
		income.Up_itemBlue_0();
		income.Up_itemBlue_0();
		income.Up_itemBlue_0();
		income.Up_itemPink_0();
		income.EnableHeartShop();
		income.Up_itemOrange_1();
		ScoreManager.pinkRateX = 2;
		ScoreManager.glodenHandPurchase = 7;
		// A price set by hand must come back as "123", which shows that saved prices are restored
		// rather than recomputed.
		Find<ScoreManager>().list_PricePink[19] = 123;
		double likes = ScoreManager.like_Total;
		// Pausing saves. The statics below are then reset by hand so that every asserted value
		// must come from the file.
		Engine.Pause(true);

		ScoreManager.like_Total = 0;
		ScoreManager.likePerTouch = 1;
		ScoreManager.pointerTouchRate = 0;
		ScoreManager.pinkRateX = 1;
		ScoreManager.glodenHandPurchase = 15;
		ScoreManager.enableHeartShop = false;
		ScoreManager.orangeVolumeMax = 30;
		StartGame();
		ScoreManager score = Find<ScoreManager>();
		income = Find<controlIncome>();
		// The total is compared to one decimal place.
		Assert.Equal(likes, ScoreManager.like_Total, 1);
		Assert.Equal(5, ScoreManager.likePerTouch);
		Assert.Equal(2, ScoreManager.pinkRateX);
		Assert.Equal(7, ScoreManager.glodenHandPurchase);
		Assert.Equal(40, ScoreManager.orangeVolumeMax);
		Assert.True(ScoreManager.enableHeartShop);
		Assert.Equal(1, score.likeFactories01[0].level);
		Assert.Equal(19.5, score.likeFactories01[0].GetPriceItem(), 6);
		Assert.Equal("123", score.lblPriceItemPink[19].text);
		Assert.Equal("19.5", score.lblPriceItemPink[0].text);
		Assert.Equal(3, score.touchFactories03[0].level);
		Assert.Equal(400, score.touchFactories03[0].GetPriceItem());
		Assert.Equal(1, score.orangeFactoriesVolume[0].level);
		Assert.Equal("130", score.lblPriceItemOrange[1].text);
		Assert.False(income.btn_BlueToggle[0].enabled);
		Assert.True(income.btn_BlueToggle[1].enabled);
		Assert.False(income.btnToggleHeartShop.enabled);
		Assert.True(income.notificationObject.GetComponent<Bucket>().enabled);
	}

	[Fact]
	public void LoadRefusesAFileOfAnotherType()
	{
		// A save of the wrong type is written before the game starts.
		using (FileStream file = File.Create(Application.persistentDataPath + "/DB_looplike.dat"))
		{
			new BinaryFormatter().Serialize(file, new ForeignSave());
		}
		string output = Output(StartGame);
		// The load prints the exception and keeps the default values of 0 likes and 15 golden
		// hands.
		Assert.Contains("SerializationException: Unexpected type in save file", output);
		Assert.Equal(0, ScoreManager.like_Total);
		Assert.Equal(15, ScoreManager.glodenHandPurchase);
	}

	[Theory]
	[InlineData(12, 1, "12")]
	[InlineData(1234, 1, "1.2K")]
	[InlineData(1234567, 2, "1.23M")]
	[InlineData(5e19, 1, "50Qi")]
	[InlineData(999999, 1, "1M")]
	public void LikesAreShortenedWithUnits(double like, int digits, string shown)
	{
		// setLike_1 keeps one decimal and setLike_2 keeps two. 999999 rounds up into the next
		// unit, so it shows as "1M".
		Assert.Equal(shown, digits == 1 ? ChangeUnit.setLike_1(like) : ChangeUnit.setLike_2(like));
	}
}
