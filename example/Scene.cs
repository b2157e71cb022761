using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part when it loads the game: builds the scene in code, with the objects, the
/// components on them, the inspector fields that the scripts read and the prefabs they copy. Art
/// and sound are blank placeholders: named sprites and clips.
/// </summary>
public static class Scene
{
	// A relaunch is a new scene: the engine's state and GameManager's static fields start anew,
	// PlayerPrefs stay when kept.
	public static void Launch (bool keepPrefs)
	{
		Engine.Reset (keepPrefs);
		GameManager.isGameOver = GameManager.isGamePause = GameManager.isTabToStart = false;
		GameManager.isDestroy = GameManager.isBumbBlast = GameManager.moveCar = false;
		GameManager.check = true;
		GameManager.roadSpeed = 8f;
		GameManager.enemyCarSpeed = 4.5f;
		GameManager.bulletSpeed = 17;
		GameManager.playerSelectedCar = 7;
		GameManager.playerSelectedGun = 0;
		GameManager.totalEnemyDestroy = GameManager.totalDistance = GameManager.totalBonus = GameManager.totalMoney = 0;
		GameManager.magnetMagnetingSpeed = 15;
		GameManager.playerName = "Player";
		Build ();
		Engine.Load ();
	}

	// The buttons that the game turns off or hides, by the call that each one's OnClick makes.
	static Dictionary<string, Button> buttons = new Dictionary<string, Button> ();

	public static GameObject Find (string name)
	{
		return Array.Find (Engine.SceneObjects (), g => g.name == name);
	}

	public static T Find<T> (string name)
	{
		return Find (name).GetComponent<T> ();
	}

	// What a UI button's OnClick does: calls the method on the scene's component of that type,
	// unless the button that makes this call is not interactable or not active, as in Unity.
	public static void Click (string typeAndMethod, string arg)
	{
		Button button;
		string call = typeAndMethod + (arg == null ? "" : " " + arg);
		if (buttons.TryGetValue (call, out button) && !(button.IsInteractable () && button.gameObject.activeInHierarchy)) {
			Engine.Write ("click " + call + ": its button can't be pressed now");
			return;
		}
		string[] parts = typeAndMethod.Split ('.');
		Type type = typeof(GameManager).Assembly.GetType (parts [0]);
		Component target = null;
		foreach (GameObject g in Engine.SceneObjects ())
			if ((target = g.GetComponent (type)) != null)
				break;
		MethodInfo m = type.GetMethod (parts [1]);
		ParameterInfo[] p = m.GetParameters ();
		m.Invoke (target, p.Length == 0 ? null : new object[] { Convert.ChangeType (arg, p [0].ParameterType) });
	}

	static GameObject Obj (string name, GameObject parent, bool active = true)
	{
		GameObject g = new GameObject (name);
		if (parent != null)
			g.transform.SetParent (parent.transform, false);
		g.SetActive (active);
		return g;
	}

	static GameObject Obj (string name, GameObject parent, float x, float y)
	{
		GameObject g = Obj (name, parent);
		g.transform.localPosition = new Vector3 (x, y, 0);
		return g;
	}

	static Text Label (string name, GameObject parent, string text = "0", bool active = true)
	{
		Text t = Obj (name, parent, active).AddComponent<Text> ();
		t.text = text;
		return t;
	}

	static Image Picture (string name, GameObject parent, bool active = true)
	{
		return Obj (name, parent, active).AddComponent<Image> ();
	}

	static Button ButtonOf (string name, GameObject parent)
	{
		GameObject g = Obj (name, parent);
		g.AddComponent<Image> ();
		return g.AddComponent<Button> ();
	}

	static Button Tie (Button button, string call)
	{
		buttons [call] = button;
		return button;
	}

	static GameObject SpriteObject (string name, GameObject parent, string sprite, float width = 0, float height = 0)
	{
		GameObject g = Obj (name, parent);
		g.AddComponent<SpriteRenderer> ().sprite = new Sprite (sprite);
		if (width > 0) {
			BoxCollider2D box = g.AddComponent<BoxCollider2D> ();
			box.size = new Vector2 (width, height);
		}
		return g;
	}

	static GameObject Faller (GameObject g, float gravityScale)
	{
		g.AddComponent<Rigidbody2D> ().gravityScale = gravityScale;
		return g;
	}

	static Sprite[] Sprites (Func<int, string> name, int count)
	{
		Sprite[] s = new Sprite[count];
		for (int i = 0; i < count; i++)
			s [i] = new Sprite (name (i));
		return s;
	}

	static T[] Each<T> (int count, Func<int, T> make)
	{
		T[] a = new T[count];
		for (int i = 0; i < count; i++)
			a [i] = make (i);
		return a;
	}

	static string ItemName (int i)
	{
		return i < 7 ? "GUN" + (i + 1) : "CAR" + (i - 6);
	}

	static void Build ()
	{
		buttons.Clear ();
		GameObject camera = Obj ("Main Camera", null);
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.AddComponent<Camera> ();
		GameObject canvas = Obj ("Canvas", null);
		canvas.AddComponent<Canvas> ();

		// The panels, in GeneralFunctions.popupBG's order.
		string[] panelNames = { "HomeScreenPanel", "TabToStartScenePanel", "ExitGameScenePanel", "LoadingScenePanel",
			"ResultScenePanel", "LowBalancePanel", "FreeGiftPanel", "TutorialScenePanel", "ShopPanel", "ConfirmationPanel",
			"UpgradePanel", "UpgradeConfirmationPanel", "SettingsPanel", "GameExitPanel", "LevelUpRewardPanel", "EmptyPanel", "QuestPanel" };
		GameObject[] panels = Each (panelNames.Length, i => Obj (panelNames [i], canvas, i == 3));
		Animator[] panelAnimators = Each (panels.Length, i => panels [i].AddComponent<Animator> ());
		GameObject home = panels [0], result = panels [4], shop = panels [8];
		GameObject hud = Obj ("HUD", canvas);
		GameObject details = Obj ("SelectedDetails", canvas);
		GameObject managers = Obj ("Managers", null);

		GeneralFunctions general = managers.AddComponent<GeneralFunctions> ();
		GamePlayManager play = managers.AddComponent<GamePlayManager> ();
		PurchaseManager purchase = managers.AddComponent<PurchaseManager> ();
		BarFiller barFiller = managers.AddComponent<BarFiller> ();
		ImageRotator rotator = managers.AddComponent<ImageRotator> ();
		RankMaster rankMaster = managers.AddComponent<RankMaster> ();
		Rewards rewards = managers.AddComponent<Rewards> ();

		// Menus and settings.
		general.popupBG = panels;
		general.panelAnimators = panelAnimators;
		GameObject settings = panels [12];
		general.soundMusicImages = Each (4, i => Obj (new[] { "SoundOnImage", "SoundOffImage", "MusicOnImage", "MusicOffImage" } [i], settings));
		general.vibrationImages = new[] { Obj ("VibrationOnImage", settings), Obj ("VibrationOffImage", settings) };
		general.soundMusicTexts = new[] { Label ("SoundText", settings, ""), Label ("MusicText", settings, "") };
		general.vibrationText = new[] { Label ("VibrationText", settings, "") };
		GameObject audio = Obj ("Audio", null);
		general.gamePlayMusic = Obj ("GamePlayMusic", audio).AddComponent<AudioSource> ();
		general.extraMusic = Obj ("ExtraMusic", audio).AddComponent<AudioSource> ();
		general.bgPlayerMusic = Obj ("BackgroundMusic", audio).AddComponent<AudioSource> ();
		general.buttonSound = new AudioClip ("button");
		general.raceNowSound = new AudioClip ("raceNow");
		general.blastCarSound = new AudioClip ("blastCar");
		general.cashCollectedSound = new AudioClip ("cashCollected");
		general.unlockCarSound = new AudioClip ("unlockCar");
		general.bgMusic = new[] { new AudioClip ("menuMusic1"), new AudioClip ("menuMusic2") };
		general.showVideoAds = Tie (ButtonOf ("2xVideoButton", result), "GeneralFunctions.buttonClicked videoAds");
		general.videoImage = general.showVideoAds.image;

		// The road, the player's car and what it carries.
		Sprite[] items = Sprites (ItemName, 14);
		GameObject parentCar = Obj ("PlayerCarParent", null, 0, -3.3f);
		GameObject car = SpriteObject ("PlayerCar", parentCar, "CAR1", 0.6f, 1.2f);
		car.tag = "Player";
		PlayerScript player = car.AddComponent<PlayerScript> ();
		player.singleBullet = SpriteObject ("SingleGun", car, "GUN1");
		player.doubleBullet = SpriteObject ("DoubleGun", car, "GUN5");
		player.doubleBullet.SetActive (false);
		player.playerShadowObject = SpriteObject ("Shadow", car, "carShadow");
		player.itemArray = items;
		player.speedx2CarEffect = Sprites (i => "Speedx2Car" + (i + 1), 7);
		player.healthImg = Picture ("HealthBar", hud);
		play.parentPlayerCar = parentCar;
		play.playerCar = car;
		play.demoBulletObject = Obj ("GunPoint", car, 0, 0.8f).transform;
		play.magnetEffect = SpriteObject ("MagnetEffect", car, "magnet", 5f, 8f);
		play.magnetEffect.SetActive (false);
		play.speedx2Effect = SpriteObject ("Speedx2Effect", car, "speedx2", 1f, 1.6f);
		player.speedx2CarEffectObject = SpriteObject ("Speedx2CarEffect", play.speedx2Effect, "Speedx2Car1");
		play.speedx2Effect.SetActive (false);
		play.roofGun = SpriteObject ("RoofGun", car, "roofGun");
		play.directionLeft = Obj ("LeftGun", play.roofGun, -0.3f, 0.2f).transform;
		play.directionRight = Obj ("RightGun", play.roofGun, 0.3f, 0.2f).transform;
		play.roofGun.SetActive (false);
		play.bombEffect = SpriteObject ("BombEffect", null, "bomb", 7f, 14f);
		play.bombEffect.transform.position = new Vector3 (0, 3, 0);
		play.bombEffect.SetActive (false);
		play.randomPowerup = Each (4, i => Picture (new[] { "RandomHealth", "RandomMagnet", "RandomBomb", "RandomRoofGun" } [i], hud, false).gameObject);
		play.gunFireSound = new AudioClip ("gunFire");
		play.busterSound = new AudioClip ("buster");
		play.missileSound = new AudioClip ("missile");
		play.carUnlockSound = new AudioClip ("carUnlock");
		GameObject hider = Obj ("EnemyCarHider", null, 0, -8f);
		hider.AddComponent<BoxCollider2D> ().size = new Vector2 (8, 1);
		hider.AddComponent<EnemyCarHider> ();

		// Prefabs.
		play.roadObject = Engine.Prefab (SpriteObject ("Road", null, "road"));
		play.bridgeObject = Engine.Prefab (SpriteObject ("Bridge", null, "bridge"));
		play.explosionObject = SpriteObject ("Explosion", null, "explosion");
		play.explosionObject.AddComponent<Animator> ();
		Engine.Prefab (play.explosionObject);

		GameObject enemy = Obj ("Enemy", null, 0, 12);
		enemy.tag = "enemy";
		enemy.AddComponent<BoxCollider2D> ().size = new Vector2 (0.8f, 1.4f);
		EnemyScript enemyScript = enemy.AddComponent<EnemyScript> ();
		enemyScript.enemyObject = SpriteObject ("EnemyCar", enemy, "Enemy2");
		enemyScript.shadowObject = SpriteObject ("Shadow", enemy, "EnemyShadow2");
		enemyScript.emptyObject = Obj ("HealthBarHolder", enemy, false);
		enemyScript.healthObject = SpriteObject ("HealthFill", enemyScript.emptyObject, "health");
		// Cars 3, 5 and 9 are the taxi, the sports car and the mixer truck.
		enemyScript.totalSpriteRanderer = Sprites (i => "Enemy" + (i + 2), 10);
		enemyScript.totalShadowSprite = Sprites (i => "EnemyShadow" + (i + 2), 10);
		play.enemyCarObject = Engine.Prefab (enemy);

		GameObject bullet = Obj ("Bullet", null);
		bullet.tag = "bullet";
		bullet.AddComponent<BoxCollider2D> ().size = new Vector2 (0.2f, 0.4f);
		BulletScript bulletScript = bullet.AddComponent<BulletScript> ();
		bulletScript.bulletSprite = Sprites (i => "bullet" + (i + 1), 4);
		bulletScript.singleBullet = Obj ("Single", bullet);
		SpriteObject ("Body", bulletScript.singleBullet, "bullet1");
		bulletScript.doubleBullet = Obj ("Double", bullet, false);
		SpriteObject ("Left", bulletScript.doubleBullet, "bullet2").transform.localPosition = new Vector3 (-0.1f, 0, 0);
		SpriteObject ("Right", bulletScript.doubleBullet, "bullet2").transform.localPosition = new Vector3 (0.1f, 0, 0);
		play.bulletObject = Engine.Prefab (bullet);

		GameObject roofBullet = SpriteObject ("RoofBullet", null, "roofBullet", 0.2f, 0.2f);
		roofBullet.AddComponent<RoofBulletScript> ();
		play.roofBullet = Engine.Prefab (roofBullet);

		GameObject block = Faller (SpriteObject ("RoadBlock", null, "roadBlock", 1f, 0.5f), 0.3f);
		block.AddComponent<RoadBlock> ();
		play.obstructObject = Engine.Prefab (block);

		GameObject missile = Faller (Obj ("Missile", null), 0.5f);
		missile.AddComponent<MissileScript> ();
		GameObject rocket = SpriteObject ("Rocket", missile, "missile", 0.3f, 0.8f);
		rocket.transform.localPosition = new Vector3 (0, 6, 0);
		rocket.AddComponent<EachMissileScript> ();
		play.missileObject = Engine.Prefab (missile);

		string[] powerups = { "HealthPowerup", "MagnetPowerup", "Gold", "Speedx2Powerup", "BombPowerup", "Speedx1Powerup", "RoofGunPowerup" };
		play.powerupObject = Each (7, i => Engine.Prefab (Faller (SpriteObject (powerups [i], null, powerups [i], 0.5f, 0.5f), i == 2 ? 1f : 0.5f)));
		play.powerupObject [2].AddComponent<CashScript> ();

		// The in-game display: gold, health and the level's progress bar.
		GameObject goldCounter = Obj ("GoldCounter", hud);
		goldCounter.AddComponent<Animator> ();
		goldCounter.AddComponent<AnimationForGoldCollection> ().rectTransform = (RectTransform)goldCounter.transform;
		Label ("MoneyLbl", goldCounter).gameObject.AddComponent<TextUpdateLableScript> ();
		GameObject progress = Obj ("LevelProgress", hud);
		DistanceInformer informer = progress.AddComponent<DistanceInformer> ();
		informer.car = Picture ("ProgressCar", progress);
		informer.car.transform.localPosition = new Vector3 (-290, 0, 0);
		// Turned so that its up runs along the bar.
		informer.car.transform.localRotation = Quaternion.Euler (0, 0, -90);
		informer.carSprites = Sprites (i => "ProgressCar" + (i + 1), 7);
		informer.baseLevel = Label ("BaseLevel", progress, "");
		informer.nextLevel = Label ("NextLevel", progress, "");
		GameObject flag = Faller (SpriteObject ("Flag", null, "flag", 6f, 0.5f), 0.5f);
		flag.transform.position = new Vector3 (0, 8, 0);
		flag.AddComponent<FlagForGameOver> ();
		informer.flagObject = Engine.Prefab (flag);

		// Home.
		Label ("TotalMoneyLbl", home).gameObject.AddComponent<TextUpdateLableScript> ();
		Label ("GrantTotalMoney", home).gameObject.AddComponent<TextUpdateLableScript> ();
		rankMaster.rank = Label ("Rank", home);
		GameObject rankPanel = Obj ("RankPanel", home);
		RankPanelScript rankPanelScript = rankPanel.AddComponent<RankPanelScript> ();
		rankPanelScript.rank = Label ("RankPanelRank", rankPanel);
		rankPanelScript.information = Label ("RankPanelInformation", rankPanel, "");
		rewards.rewardButton = Tie (ButtonOf ("RewardButton", home), "Rewards.RewardClick");
		rewards.timerText = Label ("RewardTimer", rewards.rewardButton.gameObject, "");
		rewards.animator = rewards.rewardButton.gameObject.AddComponent<Animator> ();

		// The selected car and gun with their strength and accuracy bars.
		purchase.carImage = Picture ("SelectedCar", details);
		purchase.gunImage = Picture ("SelectedGun", details);
		GameObject accuracyBar = Obj ("AccuracyBar", details), strengthBar = Obj ("StrengthBar", details);

		// The shop: guns 0 to 6 and cars 7 to 13 in two scroll lists.
		purchase.Scrollbar = Each (2, i => Obj (i == 0 ? "GunScroll" : "CarScroll", shop).AddComponent<ScrollRect> ());
		purchase.scrollBarContent = Each (2, i => (RectTransform)Obj (i == 0 ? "GunContent" : "CarContent", purchase.Scrollbar [i].gameObject).transform);
		purchase.items = Each (14, i => Obj (ItemName (i), purchase.scrollBarContent [i / 7].gameObject, 0, -3 * (i % 7)));
		// Each item's price as typed in the scene: PurchaseManager's gun prices, then its car prices.
		int[] prices = { 1000, 5000, 10000, 16000, 22000, 25000, 35000, 1000, 5500, 10500, 15000, 18000, 25000, 30000 };
		purchase.priceText = Each (14, i => Label ("Price", purchase.items [i], prices [i].ToString ()).gameObject);
		purchase.goldImage = Each (14, i => Picture ("Gold", purchase.items [i]).gameObject);
		purchase.buttonBackground = Each (14, i => Picture ("ButtonBackground", purchase.items [i]).gameObject);
		purchase.buttons = Each (14, i => Tie (ButtonOf ("Button", purchase.items [i]), "PurchaseManager.ButtonManager " + i));
		purchase.buttonText = Each (14, i => Label ("ButtonText", purchase.buttons [i].gameObject, "BUY"));
		purchase.selectedText = Each (14, i => Label ("SelectedText", purchase.items [i], "SELECTED", false));
		rotator.images = Each (14, i => Picture ("Icon", purchase.items [i]));
		barFiller.bars = Each (14, i => Obj (i < 7 ? "Bar w" + (i + 1) : "Bar c" + (i - 6), purchase.items [i]));
		barFiller.rectTransform = Each (16, i => (RectTransform)(i < 14 ? barFiller.bars [i] : i == 14 ? accuracyBar : strengthBar).transform);
		string[] fillers = { "WeaponFiller", "CarFiller", "AccuracyFiller", "StrengthFiller" };
		barFiller.fillerImage = Each (4, i => Engine.Prefab (Picture (fillers [i], null).gameObject));
		barFiller.fillerImage [2].tag = "AccuracyBarFiller";
		barFiller.fillerImage [3].tag = "StrengthBarFiller";

		// Upgrades: the rows that SetDetails knows, in its order.
		UpgradeManager upgrades = panels [10].AddComponent<UpgradeManager> ();
		string[] rows = { "2x", "health", "magnet", "roofGun", "bomb" };
		upgrades.upgradeContents = Each (5, i => Obj (rows [i], panels [10]));
		// The last row is the gold value's: SetDetails knows it as "bomb", the buttons buy "gold".
		upgrades.upgradeButtons = Each (5, i => Tie (ButtonOf ("UpgradeButton", upgrades.upgradeContents [i]), "UpgradeManager.ManageUpgrade " + (i < 4 ? rows [i] : "gold")).gameObject);
		upgrades.upgradeText = Each (5, i => Label ("UpgradeText", upgrades.upgradeContents [i], ""));
		upgrades.priceText = Each (5, i => Label ("UpgradePrice", upgrades.upgradeContents [i], ""));
		upgrades.detailsText = Each (5, i => Label ("Details", upgrades.upgradeContents [i], "UPGRADE"));
		upgrades.addText = Each (5, i => Label ("Add", upgrades.upgradeContents [i], "+1"));
		upgrades.goldImage = Each (5, i => Picture ("UpgradeGold", upgrades.upgradeContents [i]));

		// The result, level-up, rank-up and free gift panels.
		GameOverScript gameOver = result.AddComponent<GameOverScript> ();
		gameOver.fillerImage = Picture ("RankProgressBar", result);
		gameOver.headerImage = Picture ("Header", result);
		gameOver.buttonImage = Picture ("HeaderButton", result);
		gameOver.currentRank = Label ("CurrentRank", result);
		gameOver.nextRank = Label ("NextRank", result);
		gameOver.divisor1 = Label ("Divisor1", result, "");
		gameOver.divisor2 = Label ("Divisor2", result, "");
		gameOver.finalDistance = Label ("FinalDistance", result, "");
		gameOver.moneyLabel = Label ("MoneyLabel", result);
		gameOver.moneyLabel.gameObject.AddComponent<TextAnimator> ();
		gameOver.headerSprite = new[] { new Sprite ("GameOverHeader"), new Sprite ("LevelCompleteHeader") };
		gameOver.buttonSprite = new[] { new Sprite ("GameOverButton"), new Sprite ("LevelCompleteButton") };
		gameOver.giftBoxAnim = Obj ("GiftBox", result).AddComponent<Animator> ();
		Button[] resultButtons = { Tie (ButtonOf ("RetryButton", result), "GeneralFunctions.buttonClicked retry"), Tie (ButtonOf ("OkButton", result), "GeneralFunctions.buttonClicked okayBtn") };
		rankMaster.gameOverButtons = resultButtons;
		Label ("RewardText", panels [14]).gameObject.AddComponent<TextAnimator> ();

		GameObject rankUp = Obj ("RankUpRewardPanel", canvas, false);
		rankMaster.rankUpPanel = rankUp;
		RankUpAnimDataSetter rankUpData = rankUp.AddComponent<RankUpAnimDataSetter> ();
		rankUpData.previousRankText = Label ("PreviousRank", rankUp);
		rankUpData.currentRankText = Label ("NewRank", rankUp);
		rankUpData.rewardText = Label ("RankRewardText", rankUp, "0", false);
		rankUpData.rewardText.gameObject.AddComponent<TextAnimator> ();
		rankUpData.GoldImage = Picture ("RankGold", rankUp, false);
		rankUpData.giftBox = Picture ("RankGiftBox", rankUp);
		rankUpData.gameOverButtons = resultButtons;

		FreeGiftBoxScript gift = panels [6].AddComponent<FreeGiftBoxScript> ();
		gift.freeBox = Obj ("FreeBox", panels [6]);
		gift.wonPriceShow = Obj ("WonPrice", panels [6]);
		gift.displayMessage = Obj ("GiftMessage", panels [6]);
		gift.rewardText = Label ("GiftRewardText", panels [6]);

		TutorialScript tutorial = panels [7].AddComponent<TutorialScript> ();
		tutorial.tutorialLevel = Each (4, i => Obj (new[] { "Intro", "BuyCar", "BuyGun", "LetsGo" } [i], panels [7], i == 0));

		// Quests (claims 0 and 1) and achievements (claims 2 to 9), made after GeneralFunctions
		// and GamePlayManager so that a first launch's targets are set before it reads them.
		GameObject questPanel = panels [16];
		GameObject[] claimRows = Each (10, i => Obj (i < 2 ? "Quest" + (i + 1) : "Achievement" + i, questPanel));
		Quests quests = managers.AddComponent<Quests> ();
		quests.notificationBadge = Obj ("NotificationBadge", home);
		quests.notificationText = Label ("NotificationText", quests.notificationBadge);
		quests.logoAnim = quests.notificationBadge.AddComponent<Animator> ();
		quests.message = Obj ("ClaimMessage", canvas, false);
		quests.animator = quests.message.AddComponent<Animator> ();
		quests.message.AddComponent<StopMessageAnimation> ();
		quests.gridLayoutGroup = questPanel.AddComponent<GridLayoutGroup> ();
		quests.achivements = Each (8, i => claimRows [i + 2]);
		// The gun and car rows' texts are set here; the code sets the others.
		quests.questText = Each (10, i => Label ("QuestText", claimRows [i], i == 8 ? "Buy GUN7" : i == 9 ? "Buy CAR7" : ""));
		quests.progressText = Each (10, i => Label ("ProgressText", claimRows [i], ""));
		quests.progressBar = Each (10, i => Picture ("ProgressBar", claimRows [i]));
		foreach (Image bar in quests.progressBar)
			bar.fillAmount = 0;
		// The gun and car rewards are set here; the code sets the others.
		quests.priceText = Each (10, i => Label ("Reward", claimRows [i], i < 8 ? "0" : "1000"));
		quests.claimButton = Each (10, i => Tie (ButtonOf ("ClaimButton", claimRows [i]), "Quests.ClaimReward " + i));
		quests.claimImage = Each (10, i => quests.claimButton [i].image);
		quests.tickMark = Each (2, i => Obj ("Tick", claimRows [i]));
		quests.contentImage = Each (2, i => Picture ("QuestIcon", claimRows [i]));
		quests.sprites = Sprites (i => "questSprite" + i, 9);
	}
}
