/*
 * Checks the home-screen settings, the back key, panel animations, the gold cap and the free gift,
 * mostly for a player who has already finished the tutorial. Settings are changed by clicks and
 * read back from label texts. They are checked again after Relaunch to show they were kept in
 * PlayerPrefs.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	// A player past the tutorial, relaunched onto the home panel.
	static void RelaunchHome ()
	{
		FirstLaunchIntoRun ();
		Relaunch ();
		Play ("wait 10.5");
	}

	// A run with the finger lifted until an enemy car hits the player.
	static void RunUntilACarHit ()
	{
		// Health is read first so the wait ends on any drop. The finger is lifted after one second
		// and the car is not steered again, for up to 300 seconds of frames.
		int health = PlayerScript.instance.damage;
		Play ("down 0 0", "wait 1", "up");
		WaitUntil (() => PlayerScript.instance.damage < health, 300);
	}

	[Fact]
	public void TheVibrationSettingIsKeptAcrossLaunchesAndDecidesWhetherACarHitVibrates ()
	{
		Play ("wait 0.1");
		Assert.Equal ("VIBRATION ON", Text ("VibrationText"));
		RelaunchHome ();
		Assert.Equal ("VIBRATION ON", Text ("VibrationText"));
		Play ("click GeneralFunctions.VibrateHandHeld");
		Assert.Equal ("VIBRATION OFF", Text ("VibrationText"));
		Relaunch ();
		Play ("wait 10.5");
		Assert.Equal ("VIBRATION OFF", Text ("VibrationText"));
		Play ("click GeneralFunctions.buttonClicked playGame");
		RunUntilACarHit ();
		// With vibration off, the car hit writes no Vibrate line. After vibration is turned back
		// on, the second hit writes exactly one.
		Assert.Equal (0, Lines ("Vibrate"));
		Play ("click GeneralFunctions.VibrateHandHeld");
		Assert.Equal ("VIBRATION ON", Text ("VibrationText"));
		RunUntilACarHit ();
		Assert.Equal (1, Lines ("Vibrate"));
	}

	[Fact]
	public void SoundAndMusicTogglesAreKeptAcrossLaunches ()
	{
		RelaunchHome ();
		Assert.Equal ("SOUND ON", Text ("SoundText"));
		Play ("click GeneralFunctions.SoundOnOff", "click GeneralFunctions.MusicOnOff");
		Assert.Equal ("SOUND OFF", Text ("SoundText"));
		Assert.Equal ("MUSIC OFF", Text ("MusicText"));
		// Turning music off stops the BackgroundMusic source at once. Turning it on after a
		// relaunch starts it again.
		Assert.False (Obj ("BackgroundMusic").GetComponent<AudioSource> ().isPlaying);
		Relaunch ();
		Play ("wait 0.1");
		Assert.Equal ("SOUND OFF", Text ("SoundText"));
		Assert.Equal ("MUSIC OFF", Text ("MusicText"));
		Play ("click GeneralFunctions.MusicOnOff");
		Assert.Equal ("MUSIC ON", Text ("MusicText"));
		Assert.True (Obj ("BackgroundMusic").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void TheBackKeyClosesAPopupAndOnHomeAsksToExitThenClosesTheQuestion ()
	{
		RelaunchHome ();
		// With a popup open, Escape closes only the popup. The exit question needs a second press
		// on the bare home panel.
		Play ("open ShopPanel", "key Escape");
		Assert.False (Active ("ShopPanel"));
		Assert.False (Active ("ExitGameScenePanel"));
		Play ("key Escape");
		Assert.True (Active ("ExitGameScenePanel"));
		Play ("key Escape");
		Assert.False (Active ("ExitGameScenePanel"));
		Assert.True (Active ("HomeScreenPanel"));
		// The confirmation popup is different: Escape leaves it open.
		Play ("open ConfirmationPanel", "key Escape");
		Assert.True (Active ("ConfirmationPanel"));
		Play ("close ConfirmationPanel", "key Escape", "click GeneralFunctions.exitScene false");
		Assert.False (Active ("ExitGameScenePanel"));
		// Mid-run, with the finger down, one Escape does not open the exit question. Later,
		// exitScene true asks the engine to quit.
		Play ("click GeneralFunctions.buttonClicked playGame", "down 0 0", "key Escape");
		Assert.False (Active ("ExitGameScenePanel"));
		Play ("key Escape", "click GeneralFunctions.exitScene true");
		Assert.True (Engine.QuitRequested);
	}

	[Fact]
	public void PanelsSlideInAndOutAndTheUpgradePanelClosesOnOkay ()
	{
		RelaunchHome ();
		// Argument 8 picks ShopPanel here: entry sets the animator's pullDown flag and exit clears
		// it.
		Play ("click GeneralFunctions.AnimatePanelEntry 8");
		Assert.True (Obj ("ShopPanel").GetComponent<Animator> ().GetBool ("pullDown"));
		Play ("click GeneralFunctions.AnimatePanelExit 8");
		Assert.False (Obj ("ShopPanel").GetComponent<Animator> ().GetBool ("pullDown"));
		Play ("click GeneralFunctions.buttonPlaySound", "open UpgradePanel", "click GeneralFunctions.buttonClicked upgradeOkay");
		Assert.False (Active ("UpgradePanel"));
	}

	[Fact]
	public void SavedGoldAbove99999IsCapped ()
	{
		FirstLaunchIntoRun ();
		// A saved 150000 is read back as 99999.
		RelaunchWith ("TotalMoney", 150000);
		Play ("wait 0.1");
		Assert.Equal (99999, GameManager.getTotalMoney ());
	}

	[Fact]
	public void TheFreeGiftGivesGoldThenTheButtonCountsDownTenMinutes ()
	{
		RelaunchHome ();
		Assert.Equal ("Ready!", Text ("RewardTimer"));
		int gold = GameManager.getTotalMoney ();
		Play ("click Rewards.RewardClick", "wait 0.02");
		Assert.True (Active ("FreeGiftPanel"));
		Assert.False (Obj ("RewardButton").GetComponent<UnityEngine.UI.Button> ().interactable);
		// The trailing space is part of the label. Either text passes because a second may already
		// have gone by at this check.
		Assert.Matches ("^(09m 59s|10m 00s) $", Text ("RewardTimer"));
		Play ("wait 2.1");
		int gift = GameManager.getTotalMoney () - gold;
		// The gift is a multiple of 25 from 125 to 475, and GiftRewardText shows it once 2.1
		// seconds have passed.
		Assert.InRange (gift, 125, 475);
		Assert.Equal (0, gift % 25);
		Assert.Equal (gift.ToString (), Text ("GiftRewardText"));
		Play ("close FreeGiftPanel", "click Rewards.RewardClick", "wait 2.1");
		// The second click during the countdown leaves one line with this prefix and adds no gold.
		Assert.Equal (1, Lines ("click Rewards.RewardClick: "));
		Assert.Equal (gold + gift, GameManager.getTotalMoney ());
		// Setting LastOpened eleven minutes back, in ticks, passes the ten-minute wait, so the
		// button is usable again after a relaunch.
		PlayerPrefs.SetString ("LastOpened", DateTime.Now.AddMinutes (-11).Ticks.ToString ());
		Relaunch ();
		Play ("wait 0.1");
		Assert.True (Obj ("RewardButton").GetComponent<UnityEngine.UI.Button> ().interactable);
	}
}
