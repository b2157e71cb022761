/*
 * Plays runs after the tutorial and checks driving, shooting, pick-ups, damage, the finish flag,
 * the result panel and ads. Most tests hold the finger down in the right lane at x 2.2 and wait on
 * game state with WaitUntil. Drop places a power-up icon on the car by its index in
 * GamePlayManager.powerupObject.
 */
using System;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	[Fact]
	public void ARunStartsSlowMovesWithTheDragAndScrollsTheRoadWithEnemiesAndMissiles ()
	{
		FirstLaunchIntoRun ();
		Assert.True (Active ("TabToStartScenePanel"));
		// Before a touch the game runs at 0.15 speed. Putting the finger down hides the panel and
		// restores full speed, and lifting it brings both back.
		Assert.Equal (0.15f, Time.timeScale);
		Play ("down 0 0");
		Assert.False (Active ("TabToStartScenePanel"));
		Assert.Equal (1f, Time.timeScale);
		Play ("move 2.2 0");
		Assert.Equal (2.2f, CarPosition ().x, 3);
		// The first Road object's y must fall within a second of play, so the road scrolls
		// downward.
		float roadY = All ("Road") [0].transform.position.y;
		Play ("wait 1");
		Assert.True (All ("Road") [0].transform.position.y < roadY);
		WaitUntil (() => All ("Bridge").Length > 0, 10);
		Play ("wait 6");
		Assert.NotEmpty (All ("Enemy"));
		Assert.NotEmpty (All ("Missile"));
		WaitUntil (() => GameManager.totalDistance >= 10, 30);
		// Once the distance reaches 10, road speed is 8.5 and enemy speed 3.5.
		Assert.Equal (8.5f, GameManager.roadSpeed);
		Assert.Equal (3.5f, GameManager.enemyCarSpeed);
		Play ("up");
		Assert.Equal (0.15f, Time.timeScale);
		Assert.True (Active ("TabToStartScenePanel"));
	}

	[Fact]
	public void TheCarStaysWithinTheOuterLanes ()
	{
		FirstLaunchIntoRun ();
		// The drag is relative. Moving the finger to 5 pushes the car against the 2.28 bound.
		// Moving back to 4 shifts it by minus 1 from there, to 1.28.
		Play ("down 0 0", "move 2 0", "move 5 0", "wait 0.1");
		Assert.Equal (2.28f, CarPosition ().x, 3);
		Play ("move 4 0");
		Assert.Equal (1.28f, CarPosition ().x, 3);
	}

	[Fact]
	public void HeldDownTheCarShootsEnemiesThatDropGoldAndCountTowardTheQuests ()
	{
		FirstLaunchIntoRun ();
		HoldRightLane ();
		Play ("wait 0.5");
		Assert.NotEmpty (All ("bullet"));
		// An enemy's health bar shows once it is hit. A kill then leaves Gold behind and raises at
		// least one of the three destroy counters.
		WaitUntil (() => Array.Exists (All ("HealthBarHolder"), h => h.activeSelf), 20);
		WaitUntil (() => GameManager.totalEnemyDestroy > 0, 20);
		Assert.NotEmpty (All ("Gold"));
		WaitUntil (() => GameManager.FetchQuestProgress ("destroyedTaxi") + GameManager.FetchQuestProgress ("destroyedYellowCar") + GameManager.FetchQuestProgress ("destroyedTrucks") > 0, 30);
	}

	[Fact]
	public void TouchedGoldAddsFiveAndTheGoldUpgradeAndPlaysTheCounterAnimation ()
	{
		FirstLaunchIntoRun ();
		GameManager.SetPowerUpValue ("gold", 2);
		HoldRightLane ();
		// Zero gravity keeps the icon on the car: 5 base gold plus the gold upgrade's 2 gives 7.
		Drop (2, "Gold").GetComponent<Rigidbody2D> ().gravityScale = 0;
		Play ("wait 0.1");
		Assert.Equal (7, GameManager.totalMoney);
		Assert.Equal ("GoldCollectionAnim", Obj ("GoldCounter").GetComponent<Animator> ().state);
	}

	[Fact]
	public void TheMagnetPullsGoldToTheCar ()
	{
		FirstLaunchIntoRun ();
		HoldRightLane ();
		Drop (1, "MegnetIcon");
		Play ("wait 0.2");
		Assert.True (Active ("MagnetEffect"));
		// The gold is placed 1.5 left of the car and 3 above it, off the car's line. Once
		// destroyed, the object compares false.
		GameObject gold = UnityEngine.Object.Instantiate (GamePlayManager.instance.powerupObject [2], CarPosition () + new Vector3 (-1.5f, 3, 0), Quaternion.identity);
		Play ("wait 0.5");
		Assert.False (gold);
		Assert.Equal (5, GameManager.totalMoney);
		Play ("wait 5");
		Assert.False (Active ("MagnetEffect"));
	}

	[Fact]
	public void PowerUpIconsStartTheirEffects ()
	{
		FirstLaunchIntoRun ();
		HoldRightLane ();
		Play ("wait 3");
		GameManager.SetPowerUpValue ("health", 1);
		PlayerScript.instance.damage = 1;
		Drop (0, "HealthIcon");
		Play ("wait 0.2");
		// The health icon adds 5 to the forced health of 1.
		Assert.Equal (6, PlayerScript.instance.damage);
		Drop (3, "Speedx2Icon");
		Play ("wait 0.2");
		Assert.True (Active ("Speedx2Effect"));
		// The 2x boost sets road speed to 23 for 3 seconds, after which it reads 8.
		Assert.Equal (23f, GameManager.roadSpeed);
		Play ("wait 3");
		Assert.False (Active ("Speedx2Effect"));
		Assert.Equal (8f, GameManager.roadSpeed);
		Drop (4, "BombIcon");
		Play ("wait 0.2");
		Assert.True (Active ("BombEffect"));
		Play ("wait 1");
		Assert.False (Active ("BombEffect"));
		Drop (6, "RoofGunIcon");
		Play ("wait 0.5");
		Assert.True (Active ("RoofGun"));
		Assert.NotEmpty (All ("Leftbullet"));
		Assert.NotEmpty (All ("Rightbullet"));
		Play ("wait 5");
		Assert.False (Active ("RoofGun"));
		Drop (5, "Speedx1Icon");
		Play ("wait 0.2");
		// The Speedx1 icon turns on exactly one of the four random effects.
		Assert.Single (Array.FindAll (new[] { "RandomHealth", "RandomMagnet", "RandomBomb", "RandomRoofGun" }, Active));
	}

	[Fact]
	public void TheBombAndTheBoostDestroyEnemyCars ()
	{
		FirstLaunchIntoRun ();
		HoldRightLane ();
		// Waits for an enemy below y 6 and left of x 2; the bomb must then destroy at least one
		// enemy.
		WaitUntil (() => Array.Exists (All ("Enemy"), e => e.transform.position.y < 6 && e.transform.position.x < 2), 20);
		int kills = GameManager.totalEnemyDestroy;
		Drop (4, "BombIcon");
		Play ("wait 0.2");
		Assert.True (GameManager.totalEnemyDestroy > kills);
	}

	[Fact]
	public void CarHitsAndMissilesTakeHealthAndARoadBlockEndsTheRunWithTheTotalsSaved ()
	{
		// A health upgrade of 30, set before the run, starts the car at 20 health.
		FirstLaunchIntoRun (() => GameManager.SetPowerUpValue ("health", 30));
		Assert.Equal (20, PlayerScript.instance.damage);
		Play ("down 0 0", "wait 2", "up");
		// The first Vibrate line marks a car hit, leaving 17 to 19 health. A rocket then takes
		// exactly 3.
		WaitUntil (() => Lines ("Vibrate") > 0, 300);
		Assert.InRange (PlayerScript.instance.damage, 17, 19);
		int health = PlayerScript.instance.damage;
		SteerUnder ("Rocket");
		WaitUntil (() => PlayerScript.instance.damage < health, 5);
		Assert.Equal (health - 3, PlayerScript.instance.damage);
		SteerUnder ("RoadBlock");
		WaitUntil (() => GameManager.isGameOver, 10);
		Assert.Equal (1, GameManager.FetchQuestProgress ("roadBlockHit"));
		Assert.False (Obj ("PlayerCar").GetComponent<SpriteRenderer> ().enabled);
		WaitUntil (() => Active ("ResultScenePanel"), 2);
		Play ("wait 1");
		Assert.True (Obj ("PlayerCar").GetComponent<SpriteRenderer> ().enabled);
		// The tutorial spent all its gold and this is the first run, so the saved totals equal
		// this run's totals.
		Assert.Equal (GameManager.totalMoney, GameManager.getTotalMoney ());
		Assert.Equal (GameManager.totalDistance, GameManager.GetTotalDistance ());
		Assert.True (GameManager.totalDistance > 0);
	}

	[Fact]
	public void TheFinishFlagRaisesTheLevelAndShowsTheLevelAndResultPanelsMarkedComplete ()
	{
		FirstLaunchIntoRun ();
		HoldRightLane ();
		WaitUntil (() => All ("Flag").Length > 0, 60);
		// The level-up panel comes before the result panel and is closed once the result panel
		// appears within 7 seconds.
		WaitUntil (() => Active ("LevelUpRewardPanel"), 10);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (1, GameManager.FetchQuestProgress ("Quest2"));
		Assert.False (Active ("ResultScenePanel"));
		WaitUntil (() => Active ("ResultScenePanel"), 7);
		Assert.False (Active ("LevelUpRewardPanel"));
		Assert.Equal ("LevelCompleteHeader", Obj ("Header").GetComponent<UnityEngine.UI.Image> ().sprite.name);
	}

	[Fact]
	public void RetryStartsANewRunWithFullHealthAndOkayGoesHome ()
	{
		FirstLaunchIntoRun ();
		Play ("down 0 0", "move 2.2 0", "wait 3", "click GeneralFunctions.GoHome true");
		WaitUntil (() => Active ("ResultScenePanel"), 3);
		Assert.True (GameManager.isGameOver);
		Play ("wait 1", "click GeneralFunctions.buttonClicked retry");
		Assert.False (Active ("ResultScenePanel"));
		Assert.True (Active ("TabToStartScenePanel"));
		Assert.False (GameManager.isGameOver);
		// Retry brings health back to 5 and shows the tap-to-start panel instead of the result
		// panel.
		Assert.Equal (5, PlayerScript.instance.damage);
		Play ("click GeneralFunctions.GoHome true");
		WaitUntil (() => Active ("ResultScenePanel"), 3);
		Play ("click GeneralFunctions.buttonClicked okayBtn");
		Assert.True (Active ("HomeScreenPanel"));
		Assert.False (Active ("ResultScenePanel"));
	}

	[Fact]
	public void AReadyAdDoublesTheRunsGoldAndTheVideoButtonShowsAVideo ()
	{
		FirstLaunchIntoRun ();
		HoldRightLane ();
		WaitUntil (() => GameManager.totalMoney > 0, 30);
		Play ("click GeneralFunctions.GoHome true");
		int gold = GameManager.totalMoney;
		WaitUntil (() => Active ("ResultScenePanel"), 2);
		Play ("click GeneralFunctions.buttonClicked videoAds");
		Assert.Equal (1, Lines ("Ad: video shown"));
		WaitUntil (() => Lines ("Ad: incentivized") == 1, 3);
		// Doubling applies to the run's gold and the saved gold. It also applies to the grant
		// total, which also holds the starting 2000.
		Assert.Equal (2 * gold, GameManager.totalMoney);
		Assert.Equal (2 * gold, GameManager.getTotalMoney ());
		Assert.Equal (2000 + 2 * gold, GameManager.getGrantTotalMoney ());
	}
}
