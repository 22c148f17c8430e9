// The engine's part: builds the game's two scenes as Unity would load them, with every object and
// component that the scripts reference and plain inspector values, and registers them.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the game's two scenes in code by creating objects and filling the public fields of the
/// game's scripts. Engine.Load calls the builder registered under a scene name, so every reference
/// a script reads must be assigned here.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The splash builder stores Game in lblGameScene, so these strings are also the names the game
	/// scripts load scenes by.
	/// </summary>
	public const string Splash = "splash";
	public const string Game = "game";

	/// <summary>
	/// Must run before Engine.Load of either name, since Load can only find builders registered
	/// here.
	/// </summary>
	public static void Register()
	{
		Engine.Register(Splash, BuildSplash);
		Engine.Register(Game, BuildGame);
	}

	/// <summary>
	/// A null parent puts the object at the scene root. Building an object inactive also hides
	/// every child added later, because their activeInHierarchy stays false until this object is
	/// activated.
	/// </summary>
	static GameObject Obj(string name, Transform parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The active flag is applied before AddComponent, so a component built with active false sits
	/// on an inactive object.
	/// </summary>
	static T Add<T>(string name, Transform parent, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// Show prints a label only when its text is not empty, so a label built with the default text
	/// stays out of the screen dump until a script fills it.
	/// </summary>
	static UILabel Label(string name, Transform parent, string text = "")
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// An empty spriteName, as on loadingPicture and resultPicture, likewise keeps the sprite out
	/// of Show until a script names one.
	/// </summary>
	static UISprite Sprite(string name, Transform parent, string spriteName, bool active = true)
	{
		UISprite sprite = Add<UISprite>(name, parent, active);
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>
	/// Tweens start disabled unless asked, so none runs or appears in Show until a script enables
	/// it.
	/// </summary>
	static T Tween<T>(GameObject go, float duration, bool enabled = false) where T : UITweener, new()
	{
		T tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.enabled = enabled;
		return tween;
	}

	/// <summary>
	/// Moves the object to the start point at once. A start 300 or more from the origin on x or y
	/// makes Show's OffScreen treat the object and its children as off the screen until the tween
	/// brings them in.
	/// </summary>
	static TweenPosition Slide(GameObject go, Vector3 from, Vector3 to, float duration)
	{
		TweenPosition tween = Tween<TweenPosition>(go, duration);
		tween.from = from;
		tween.to = to;
		go.transform.localPosition = from;
		return tween;
	}

	/// <summary>
	/// Unlike Slide, this does not apply the starting value to the object.
	/// </summary>
	static TweenAlpha Fade(GameObject go, float from, float to, float duration)
	{
		TweenAlpha tween = Tween<TweenAlpha>(go, duration);
		tween.from = from;
		tween.to = to;
		return tween;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Calls item once for each index from 0 to count - 1, in order. For example, Series(3, i =&gt;
	/// i * i) gives 0, 1, 4.
	/// </summary>
	static List<T> Series<T>(int count, Func<int, T> item)
	{
		List<T> list = new List<T>();
		for (int i = 0; i < count; i++)
		{
			list.Add(item(i));
		}
		return list;
	}

	static void BuildSplash()
	{
		splashScreen splash = Add<splashScreen>("splashScreen", null);
		splash.arrayString = new[] { "Tap the hand to get likes.", "Pink items give likes every second.", "Blue items give more likes per touch.", "The heart fills by itself once its shop is open." };
		splash.splashLogo = Sprite("logo", null, "logo").gameObject;
		// The tip object is inactive, so its two labels stay hidden even though each is active
		// itself.
		splash.showText = Obj("tip", null, false);
		splash.lblOutput = Label("tipText", splash.showText.transform);
		splash.loadingPic = Label("tapToStart", splash.showText.transform, "Tap to start").gameObject;
		splash.loadingDialog = Obj("loadingDialog", null, false);
		splash.pictureRandom = Sprite("loadingPicture", splash.loadingDialog.transform, "");
		splash.lblGameScene = Game;
		// The splash scene gets order_state 0 and the game scene 1.
		Add<GoogleLytic>("GoogleLytic", null).order_state = 0;
	}

	static void BuildGame()
	{
		// UI Root has no parent, so it is a scene root that holds all the NGUI objects below.
		Transform ui = Obj("UI Root", null).transform;
		// NGUI's root scales its pixels down to world units.
		ui.localScale = new Vector3(0.0025f, 0.0025f, 0.0025f);

		// The score comes first: its Awake loads the save that the items and buttons then read.
		ScoreManager score = Add<ScoreManager>("ScoreManager", ui);
		score.gameObject.AddComponent<AudioSource>();
		// Pink prices grow eightfold per tier: 15, 120, 960 for tiers 0 to 2.
		score.list_PricePink = Series(20, i => 15 * Math.Pow(8, i));
		score.list_itemLevelPink = Series(20, i => 0);
		// Blue prices grow tenfold per tier: 100, 1000, and so on up to 1e21 at tier 19.
		score.list_PriceBlue = Series(20, i => 100 * Math.Pow(10, i));
		score.list_itemLevelBlue = Series(20, i => 0);
		// The integer division j / 2 gives each pair of entries one price: j 0 and 1 cost 100, j 2
		// and 3 cost 400, and j 16 and 17 cost 100 * 4^8 = 6,553,600.
		score.list_PriceOrange = Series(18, j => 100 * Math.Pow(4, j / 2));
		score.list_itemLvOrange = Series(18, j => 0);
		score.textBuyPass = new[] { "Upgrade done!", "Nice buy!" };
		score.textBuyFail = new[] { "Not enough likes!", "Tap some more!" };
		score.buySuccessSound = Clip("buy_success");
		score.buyFailSound = Clip("buy_fail");

		Transform items = Obj("Items", null).transform;
		// The array sizes match the loops below: 20 pink and blue items, and 9 each of heart speed
		// and heart volume.
		score.likeFactories01 = new LikeFactory[20];
		score.touchFactories03 = new TouchManager[20];
		score.orangeFactoriesSpeed = new HeartSpeed[9];
		score.orangeFactoriesVolume = new HeartVolume[9];
		for (int i = 0; i < 20; i++)
		{
			LikeFactory pink = Add<LikeFactory>("pinkItem" + i, items);
			pink.scoreManager = score;
			pink.number = i;
			// Each pink item's base price is the same value as its shop price entry.
			pink.baseLikeRequired = score.list_PricePink[i];
			// Pink income grows sixfold per tier: 0.1, 0.6, 3.6 likes a second for tiers 0 to 2.
			pink.baseLikePerSec = 0.1 * Math.Pow(6, i);
			score.likeFactories01[i] = pink;
			TouchManager blue = Add<TouchManager>("blueItem" + i, items);
			blue.scoreManager = score;
			blue.number = i;
			score.touchFactories03[i] = blue;
		}
		for (int i = 0; i < 9; i++)
		{
			HeartSpeed speed = Add<HeartSpeed>("heartSpeed" + i, items);
			speed.scoreManager = score;
			// Speed takes the even indices and volume the odd ones in the 18-entry orange lists.
			// Pair 0 maps to 0 and 1, and pair 8 to 16 and 17.
			speed.number = 2 * i;
			speed.baseHeartSpeed = 25 * (i + 1);
			score.orangeFactoriesSpeed[i] = speed;
			HeartVolume volume = Add<HeartVolume>("heartVolume" + i, items);
			volume.scoreManager = score;
			volume.number = 2 * i + 1;
			volume.baseHeartVolume = 10 * (i + 1);
			score.orangeFactoriesVolume[i] = volume;
		}

		// The top bar and the heart.
		UIPanel top = Add<UIPanel>("TopPanel", ui);
		score.lbl_TotalLike = Label("totalLike", top.transform, "0");
		score.lbl_rateIncome = Label("rateIncome", top.transform);
		score.lbl_touchPoint = Label("touchPoint", top.transform);
		score.lbl_InAppCount = Label("goldenHands", top.transform);
		UIPanel heart = Add<UIPanel>("HeartPanel", ui);
		// The small heart is a slider, so Show prints its value with two decimals.
		score.picHeartSmall = Add<UISlider>("heartSmall", heart.transform).gameObject;
		score.lbl_orangeSpeed = Label("heartSpeed", heart.transform);
		score.lbl_orangeVolumeMax = Label("heartVolume", heart.transform);
		score.lblBonusSocial = Label("bonusSocial", heart.transform);

		// The purchase message and its glow.
		score.bgGlowBalck = Sprite("glowBlack", ui, "glow_black", false).gameObject;
		UISprite buyDialog = Sprite("buyMessage", ui, "dialog_success");
		score.textFade = buyDialog.gameObject;
		score.textFade_Sprite = buyDialog;
		// The message starts 300 units to the right, which keeps it out of Show until its tween
		// slides it to the origin in 0.3 s.
		Slide(score.textFade, new Vector3(300, 0, 0), new Vector3(0, 0, 0), 0.3f);
		score.lbl_randomTextFade = Label("buyMessageText", buyDialog.transform);

		// The hand, the background and the tap effects.
		SpriteRenderer background = Add<SpriteRenderer>("background", null);
		GameObject hand = Obj("hand", ui);
		UIButton handButton = hand.AddComponent<UIButton>();
		// Normal and hover share one sprite, so only pressing changes the hand's look.
		handButton.normalSprite = handButton.hoverSprite = "btnLike_normal1";
		handButton.pressedSprite = "btnLike_normal2";
		// The hand's scale tween keeps its default from and to; only its duration is set here.
		Tween<TweenScale>(hand, 0.1f);
		GameObject effectCircle = Sprite("effectCircle", ui, "effect_circle").gameObject;

		LikeManager likes = Add<LikeManager>("LikeManager", ui);
		likes.gameObject.AddComponent<AudioSource>();
		likes.scoreManager = score;
		// Both fields hold the same button.
		likes.handForTouch = likes.touchHand = handButton;
		likes.fallHand = hand;
		likes.handSoundArray = new[] { Clip("tap1"), Clip("tap2"), Clip("tap3") };
		likes.soundGoldBonus = Clip("gold_bonus");
		likes.top_Panel = top;
		likes.heart_Panel = heart;
		// The SpawnMulText component goes on the object that Engine.Prefab returns.
		likes.prefab_Spawning2 = Engine.Prefab(Label("x2", null, "x 2").gameObject).AddComponent<SpawnMulText>();
		likes.prefab_Spawning3 = Engine.Prefab(Label("x3", null, "x 3").gameObject).AddComponent<SpawnMulText>();
		likes.textFade = Obj("bonusText", ui);
		// The bonus text waits off the screen at x 300, like the purchase message.
		Slide(likes.textFade, new Vector3(300, 0, 0), new Vector3(0, 0, 0), 0.3f);
		likes.label_bonus = Label("bonusTextLabel", likes.textFade.transform);
		likes.effectSunA = Sprite("effectSun", ui, "effect_sun", false).gameObject;
		likes.effectHeartB = Sprite("effectHeart", ui, "effect_heart", false).gameObject;
		likes.sprite_bg = background;
		likes.stepColor = new[] { new Color(1f, 0.8f, 0.9f), new Color(0.8f, 0.9f, 1f), new Color(1f, 0.9f, 0.7f), new Color(0.8f, 1f, 0.8f), new Color(0.9f, 0.8f, 1f) };
		// The background and bgNormalSprite hold one Sprite instance.
		likes.bgNormalSprite = background.sprite = new Sprite { name = "bg_normal" };

		controlHandPush push = Add<controlHandPush>("controlHandPush", null);
		push._likeManager = likes;
		// At most 5 flying likes and 10 falling likes are set as limits for controlHandPush.
		push.maximumLikeAtSameTime = 5;
		push.maximumFalling = 10;
		push.like = Engine.Prefab(Sprite("likeFlyUp", null, "like_fly").gameObject).AddComponent<LikeFlyUp>();
		push.falling = Engine.Prefab(Sprite("fallingLike", null, "like_fall").gameObject).AddComponent<FallingLike>();

		// The bottom dock and its four shops.
		UIPanel dock = Add<UIPanel>("Dock", ui);
		likes.dock_Panel = dock;
		controlNGUI nav = Add<controlNGUI>("controlNGUI", ui);
		nav.gameObject.AddComponent<AudioSource>();
		nav.manageGameSave = score;
		nav.hand_Like = hand;
		nav.promotion_sound = Clip("promotion");
		// Each dock button's sprite is named after the button.
		nav.btnDockSetting = DockButton("btnDockSetting", dock);
		nav.btnDockPink = DockButton("btnDockPink", dock);
		nav.btnDockBlue = DockButton("btnDockBlue", dock);
		nav.btnDockBin = DockButton("btnDockBin", dock);
		nav.fill_backGround = Sprite("shopBackground", ui, "bgShopGreen");
		nav.bg_gridWhite = Sprite("gridWhite", ui, "grid_white", false).gameObject;
		// The white grid starts 400 units below and slides up in 0.25 s.
		Slide(nav.bg_gridWhite, new Vector3(0, -400, 0), new Vector3(0, 0, 0), 0.25f);
		// The four shops are built in the order setting, pink, blue and orange. The panel array
		// passed to BuildMail uses the same order.
		nav.dockSettingPanel = ShopPanel("SettingPanel", ui, out nav.gridSettingPanel);
		nav.dockPinkPanel = ShopPanel("PinkPanel", ui, out nav.gridPinkPanel);
		nav.dockBluePanel = ShopPanel("BluePanel", ui, out nav.gridBluePanel);
		nav.dockBinPanel = ShopPanel("OrangePanel", ui, out nav.gridBinPanel);
		nav.lbl_DirectLikeInApp = Label("directLike", nav.gridSettingPanel.transform);
		score.lbl_InAppCount2 = Label("goldenHandsStore", nav.gridSettingPanel.transform);

		score.lblPriceItemPink = new UILabel[20];
		score.lbl_itemLevelPink = new UILabel[20];
		score.list_PriceItemBlue = new UILabel[20];
		score.lbl_itemLevelBlue = new UILabel[20];
		controlIncome income = Add<controlIncome>("controlIncome", ui);
		income.checkScoreManage = score;
		income.handTouch = hand;
		// One more blue button than tiers: finishing the last tier opens it.
		income.btn_BlueToggle = new UIButton[21];
		for (int i = 0; i < 20; i++)
		{
			// The pink row's button is not stored anywhere. The blue row's button is kept in
			// btn_BlueToggle.
			Transform row = Obj("pink" + i, nav.gridPinkPanel.transform).transform;
			row.gameObject.AddComponent<UIButton>();
			// Prices are shown through ChangeUnit.setLike_1. For example, tier 3 costs 7680, which
			// rounds to 7.68 / 1000 → "7.7K", and blue tier 1 costs 1000, which shows as "1K".
			score.lblPriceItemPink[i] = Label(row.name + "Price", row, ChangeUnit.setLike_1(score.list_PricePink[i]));
			score.lbl_itemLevelPink[i] = Label(row.name + "Level", row, "0");
			row = Obj("blue" + i, nav.gridBluePanel.transform).transform;
			income.btn_BlueToggle[i] = row.gameObject.AddComponent<UIButton>();
			score.list_PriceItemBlue[i] = Label(row.name + "Price", row, ChangeUnit.setLike_1(score.list_PriceBlue[i]));
			// Blue levels are shown out of 3, starting at "0/3".
			score.lbl_itemLevelBlue[i] = Label(row.name + "Level", row, "0/3");
		}
		// Slot 20 is a separate child of the blue grid, not one of the 20 tier rows.
		income.btn_BlueToggle[20] = Add<UIButton>("blueComingSoon", nav.gridBluePanel.transform);
		score.lblPriceItemOrange = new UILabel[18];
		score.lbl_itemLvOrange = new UILabel[18];
		income.btn_OrangeToggle = new UIButton[18];
		for (int j = 0; j < 18; j++)
		{
			// Even rows are named heartSpeed and odd rows heartVolume with the pair index: j 0 is
			// heartSpeed0, j 1 is heartVolume0, and j 5 is heartVolume2. These names match the
			// item objects under Items.
			Transform row = Obj((j % 2 == 0 ? "heartSpeed" : "heartVolume") + j / 2, nav.gridBinPanel.transform).transform;
			income.btn_OrangeToggle[j] = row.gameObject.AddComponent<UIButton>();
			// For example, j 6 costs 100 * 4^3 = 6400, which shows as "6.4K".
			score.lblPriceItemOrange[j] = Label(row.name + "Price", row, ChangeUnit.setLike_1(score.list_PriceOrange[j]));
			score.lbl_itemLvOrange[j] = Label(row.name + "Level", row, "0");
		}
		income.btnToggleHeartShop = Add<UIButton>("btnHeartShop", nav.gridBinPanel.transform);
		Label("heartShopPrice", income.btnToggleHeartShop.transform, "50 like");
		income.iconHeart_Collect = Sprite("iconHeartCollect", heart.transform, "icon_heart", false).gameObject;
		income.notificationObject = Sprite("heartNotification", heart.transform, "notification").gameObject;
		// Bucket fills the heart only while enabled, so the heart stays at its level until a
		// script enables this component.
		income.notificationObject.AddComponent<Bucket>().enabled = false;

		// The heart's panel, the shop tips, the exit dialog and the promotions.
		nav.heartCollectPanel = Add<UIPanel>("HeartCollectPanel", ui, false);
		// Slide first puts the panel at the origin, and from is changed only afterwards. The panel
		// therefore rests on the screen while its tween starts 400 units below. The panel is also
		// built inactive.
		Slide(nav.heartCollectPanel.gameObject, new Vector3(0, 0, 0), new Vector3(0, 0, 0), 0.25f).from = new Vector3(0, -400, 0);
		score.picHeartBig = Add<UISlider>("heartBig", nav.heartCollectPanel.transform).gameObject;
		nav.desc_informationPanel = Add<UIPanel>("ShopTipPanel", ui, false);
		// The tip panel both slides down from y 300 and fades in from 0 over 0.3 s, with both
		// tweens disabled.
		Slide(nav.desc_informationPanel.gameObject, new Vector3(0, 300, 0), new Vector3(0, 0, 0), 0.3f);
		Fade(nav.desc_informationPanel.gameObject, 0, 1, 0.3f);
		nav.desc_MainTexture = Add<UITexture>("shopTip", nav.desc_informationPanel.transform);
		nav.texture_Pinkshop = new Texture2D { name = "tip_pink_shop" };
		nav.texture_Blueshop = new Texture2D { name = "tip_blue_shop" };
		nav.texture_Orangeshop = new Texture2D { name = "tip_orange_shop" };
		nav.dialog_Exit = Label("exitDialog", ui, "Exit game?").gameObject;
		// The exit dialog waits 600 units up, off the screen in Show, until its tween lowers it.
		Slide(nav.dialog_Exit, new Vector3(0, 600, 0), new Vector3(0, 0, 0), 0.3f);
		nav.invite_promotion = Promotion("invitePromotion", ui, "Invite friends: 5% of your likes for each!");
		nav.icon_invite = Sprite("iconInvite", dock.transform, "icon_invite").gameObject;
		nav.likepage_promotion = Promotion("likePagePromotion", ui, "Like our page!");
		nav.icon_likePage = Sprite("iconLikePage", dock.transform, "icon_like_page").gameObject;
		nav.rateGame_promotion = Promotion("rateGamePromotion", ui, "Rate the game!");
		nav.icon_rateGame = Sprite("iconRateGame", dock.transform, "icon_rate").gameObject;
		nav.shareGame_promotion = Promotion("shareGamePromotion", ui, "Share your score!");
		nav.icon_shareGame = Sprite("iconShareGame", dock.transform, "icon_share").gameObject;
		nav.fade_bonus_invite = Obj("inviteBonus", ui);
		Slide(nav.fade_bonus_invite, new Vector3(300, 0, 0), new Vector3(0, 0, 0), 0.3f);
		nav.lbl_bonus_invite = Label("inviteBonusLabel", nav.fade_bonus_invite.transform);

		// The panel array follows the shop order above: setting, pink, blue, orange.
		BuildMail(ui, nav, hand, effectCircle, dock, new[] { nav.dockSettingPanel.gameObject, nav.dockPinkPanel.gameObject, nav.dockBluePanel.gameObject, nav.dockBinPanel.gameObject });

		Add<ShopPurchase>("Store", null);
		PreLoader preloader = Add<PreLoader>("PreLoader", null);
		preloader.teach_panel = Label("tutorialPanel", ui, "Tap the hand, then open a shop below.").gameObject;
		// The tutorial label is built active and then hidden, because Label has no active
		// parameter.
		preloader.teach_panel.SetActive(false);
		// The game scene's analytics object gets order_state 1, against 0 in the splash scene.
		Add<GoogleLytic>("GoogleLytic", null).order_state = 1;
		// The music source and its SoundMute share one object.
		Add<AudioSource>("Music", null).gameObject.AddComponent<SoundMute>();
		GameObject particle = Add<ParticleSystem>("ParticleEffect", null).gameObject;
		particle.AddComponent<Renderer>();
		// The particle object gets a Renderer plus a SortingLayer component set to layer Effect,
		// order 5.
		SortingLayer sorting = particle.AddComponent<SortingLayer>();
		sorting.layerName = "Effect";
		sorting.orderInLayer = 5;
		// FacebookInitial calls FB.Init from its Awake.
		Add<FacebookInitial>("Facebook", null);
	}

	static GameObject DockButton(string name, UIPanel dock)
	{
		GameObject button = Sprite(name, dock.transform, name).gameObject;
		// Only the rotation target, 15 degrees clockwise on z, is set; the tween stays disabled.
		Tween<TweenRotation>(button, 0.3f).to = new Vector3(0, 0, -15);
		return button;
	}

	/// <summary>
	/// The panel is inactive and parked 250 units below. The grid is returned through out, and it
	/// is hidden along with its panel until the panel is activated.
	/// </summary>
	static UIPanel ShopPanel(string name, Transform ui, out GameObject grid)
	{
		UIPanel panel = Add<UIPanel>(name, ui, false);
		Slide(panel.gameObject, new Vector3(0, -250, 0), new Vector3(0, 0, 0), 0.25f);
		grid = Obj("grid", panel.transform);
		return panel;
	}

	static GameObject Promotion(string name, Transform ui, string text)
	{
		GameObject promotion = Label(name, ui, text).gameObject;
		promotion.SetActive(false);
		// The promotion rests at the origin, but its tween starts 600 units below, the same
		// pattern as the heart panel.
		Slide(promotion, new Vector3(0, 0, 0), new Vector3(0, 0, 0), 0.25f).from = new Vector3(0, -600, 0);
		return promotion;
	}

	static void BuildMail(Transform ui, controlNGUI nav, GameObject hand, GameObject effectCircle, UIPanel dock, GameObject[] shops)
	{
		RandomMail mail = Add<RandomMail>("RandomMail", ui);
		mail.gameObject.AddComponent<AudioSource>();
		mail.mainUi = nav;
		mail.handLikeTouch = hand;
		mail.effectCircle = effectCircle;
		mail.dockButtom4 = dock;
		mail.shopPanel = shops;
		// Mail timing bounds are 60 and 120, and the percentages below are passed as given.
		mail.minTimeMail = 60;
		mail.maxTimeMail = 120;
		mail.percentMiracle = 10;
		mail.percentFree = 20;
		mail.percentGuilty = 30;
		mail.percentSeizure = 30;
		mail.percentPlea = 100;
		mail.percentGood_fan = 50;
		mail.mailSoundWarning = Clip("mail_warning");
		mail.sound_good = Clip("fan_good");
		mail.sound_bad = Clip("fan_bad");
		mail.sound_random = Clip("roulette");
		mail.topic_bonus = "Miracle! A fan sends you likes.";
		mail.topic_free = "Free! The mail was harmless.";
		mail.topic_blackmail = "Guilt trip! Pay, or lose fans.";
		mail.topic_curse = "Seizure! Your page is seized.";
		mail.topic_spam_mail = "Plea! A fan begs for likes.";
		mail.btn_get = "Get";
		mail.btn_pay = "Pay";
		mail.btn_lose = "lose";
		mail.btn_and = "and";
		mail.btn_free = "Free";
		mail.result_good = "A good fan!";
		mail.result_bad = "A bad fan...";

		// Every mail state is a child of this inactive object, so the whole mail flow stays hidden
		// until mailActive is activated.
		mail.mailActive = Obj("Mail", ui, false);
		Transform box = mail.mailActive.transform;
		mail.glow_blackMain = Sprite("glowBlackMail", box, "glow_black").gameObject;
		// The black glow fades from 0 to 0.7 over 0.5 s, so it never becomes fully opaque.
		Fade(mail.glow_blackMain, 0, 0.7f, 0.5f);
		UISprite main = Sprite("mailState1", box, "mail_envelope");
		mail.state01_Main = main.gameObject;
		// The envelope starts 600 units up and slides down in 0.5 s.
		Slide(mail.state01_Main, new Vector3(0, 600, 0), new Vector3(0, 0, 0), 0.5f);
		mail.profile_state1 = Sprite("mailProfile", main.transform, "profile").gameObject;
		Fade(mail.profile_state1, 0, 1, 0.5f);
		mail.add_friendCollider = Obj("addFriend", main.transform);
		mail.add_friendCollider.AddComponent<BoxCollider>();

		// The roulette state is inactive, together with both characters and the result label under
		// it.
		mail.state02_Character = Sprite("mailState2", box, "roulette_bg", false).gameObject;
		Transform roulette = mail.state02_Character.transform;
		mail.character_Good = Character("fanGood", roulette);
		mail.character_Bad = Character("fanBad", roulette);
		mail.lbl_state02 = Label("rouletteResult", roulette);
		// Both answer buttons are hidden at build time.
		mail.btn_Char_Good = Label("btnFanGood", roulette, "OK").gameObject;
		mail.btn_Char_Good.SetActive(false);
		mail.btn_Char_Bad = Label("btnFanBad", roulette, "Open the mail").gameObject;
		mail.btn_Char_Bad.SetActive(false);

		// The spin state is inactive and, once shown, slides up from 600 below.
		mail.state03_SpinChoose = Obj("mailState3", box, false);
		Transform spin = mail.state03_SpinChoose.transform;
		Slide(mail.state03_SpinChoose, new Vector3(0, -600, 0), new Vector3(0, 0, 0), 0.5f);
		mail.fbi_Wheel = Sprite("wheel", spin, "wheel").gameObject;
		mail.fbi_Wheel.AddComponent<BoxCollider>();
		// The wheel's 3.5 s rotation tween keeps its default target here.
		Tween<TweenRotation>(mail.fbi_Wheel, 3.5f);
		mail.disable_state3 = Sprite("wheelBlocker", spin, "blocker").gameObject;
		// The result panel sits inside the spin state, so it can show only while that state is
		// active.
		mail.state04_Result = Add<UIPanel>("mailResult", spin, false).gameObject;
		Fade(mail.state04_Result, 0, 1, 0.3f);
		Transform result = mail.state04_Result.transform;
		mail.summaryMail = Sprite("resultPicture", result, "");
		mail.lblSummaryMail = Label("resultText", result);
		mail.btnNormalPay = Sprite("btnPay", result, "btn_pay").gameObject;
		// The pay button is tinted red.
		mail.btnNormalPay.GetComponent<UISprite>().color = Color.red;
		mail.lblDialogPay = Label("btnPayText", mail.btnNormalPay.transform);
		mail.btnHideInApp = Label("btnGoldenHand", result, "Skip for 5 golden hands").gameObject;
	}

	/// <summary>
	/// Unlike every other tween in this file, the pulse between scale 60 and 70 and the fade from
	/// 0.3 to 1 are enabled at once. Show lists them whenever the character is on the screen. The
	/// Animator is added disabled.
	/// </summary>
	static GameObject Character(string name, Transform roulette)
	{
		GameObject character = Sprite(name, roulette, name).gameObject;
		character.transform.localScale = new Vector3(65, 65, 65);
		character.AddComponent<Animator>().enabled = false;
		TweenScale scale = Tween<TweenScale>(character, 0.2f, true);
		scale.from = new Vector3(60, 60, 60);
		scale.to = new Vector3(70, 70, 70);
		Fade(character, 0.3f, 1, 0.2f).enabled = true;
		return character;
	}
}
