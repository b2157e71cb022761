/*
 * Checks the first launch, a later launch and the tutorial. Each test starts from the base class's
 * fresh scene on empty PlayerPrefs, and what one launch saved reaches the next only through
 * Relaunch.
 */
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
	[Fact]
	public void FirstLaunchShowsLoadingThenHomeWithTheDefaultsAndTheTutorial ()
	{
		// Loading ends between 9.5 and 10.5 seconds of frames, so the panels are checked on both
		// sides of that window.
		Play ("wait 9.5");
		Assert.True (Active ("LoadingScenePanel"));
		Assert.False (Active ("HomeScreenPanel"));
		Play ("wait 1");
		Assert.False (Active ("LoadingScenePanel"));
		Assert.True (Active ("HomeScreenPanel"));
		Assert.True (Active ("TutorialScenePanel"));
		Assert.Equal (2000, GameManager.getTotalMoney ());
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentRank"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (1000, GameManager.GetPowerUpPrice ("2xPrice"));
		Assert.Equal (5, GameManager.GetPowerUpValue ("magnet"));
		Assert.Equal (100, PlayerPrefs.GetInt ("ConditionTruck"));
		Assert.InRange (PlayerPrefs.GetInt ("quest1Number"), 0, 6);
		// The gold label is read only after one more 0.1 second step of play.
		Play ("wait 0.1");
		Assert.Equal ("2000", Text ("TotalMoneyLbl"));
	}

	[Fact]
	public void ALaterLaunchKeepsTheSavedGameAndSkipsTheTutorial ()
	{
		// The tutorial's purchases are saved, so the relaunch below reads them instead of the
		// defaults.
		FirstLaunchIntoRun ();
		Relaunch ();
		Play ("wait 10.5");
		Assert.True (Active ("HomeScreenPanel"));
		Assert.False (Active ("TutorialScenePanel"));
		Assert.True (GameManager.IsPurchased ("CAR1"));
		Assert.Equal (7, GameManager.playerSelectedCar);
		Assert.Equal ("CAR1", Obj ("PlayerCar").GetComponent<SpriteRenderer> ().sprite.name);
	}

	[Fact]
	public void TheTutorialBuysAndSelectsCar1AndGun1ThenStartsARun ()
	{
		Play ("wait 10.5", "click TutorialScript.tutorialBtnClicked Intro");
		Assert.True (Active ("BuyCar"));
		Play ("click TutorialScript.tutorialBtnClicked purchaseCar");
		Assert.True (GameManager.IsPurchased ("CAR1"));
		// Each tutorial purchase costs 1000 of the starting 2000: 2000 before, 1000 after CAR1, 0
		// after GUN1.
		Assert.Equal (1000, GameManager.getTotalMoney ());
		Assert.True (Active ("CAR1/SelectedText"));
		Play ("click TutorialScript.tutorialBtnClicked purchaseGun");
		Assert.True (GameManager.IsPurchased ("GUN1"));
		Assert.Equal (0, GameManager.getTotalMoney ());
		Assert.Equal (0, GameManager.getUserSelectedGUN ());
		Play ("click TutorialScript.tutorialBtnClicked letsGo");
		Assert.Equal (1, GameManager.getFirstRun ());
		Assert.False (Active ("TutorialScenePanel"));
		Assert.True (Active ("TabToStartScenePanel"));
		Assert.False (GameManager.isGameOver);
	}
}
