/*
 * Checks the quest and achievement rows on the quest panel. Each test seeds counters in
 * PlayerPrefs after the tutorial, relaunches, and reads the row texts, the badge count and the
 * gold. Claims go through Quests.ClaimReward with a row index: each achievement is claimed by its
 * own number, and Quest2 by 1.
 */
using System;
using UnityEngine;
using Xunit;

public class QuestTests : GameTest
{
	// A player past the tutorial whose saved game holds these values, a few frames into a launch.
	static void LaunchWith (params (string key, int value)[] saved)
	{
		// The values are written after the tutorial so they replace what it saved. Only the
		// relaunched scene reads them.
		FirstLaunchIntoRun ();
		foreach ((string key, int value) in saved)
			PlayerPrefs.SetInt (key, value);
		Relaunch ();
		Play ("wait 0.1", "open QuestPanel");
	}

	[Fact]
	public void AReachedAchievementCountsOnTheBadgeAndPaysItsShownGoldOnceThenItsTargetGrows ()
	{
		// 6000 passes the 5000 target, so the badge counts one claimable row.
		LaunchWith (("GrantTotalMoney", 6000));
		Assert.Equal ("Earn a Total of 5000 Gold", Text ("Achievement2/QuestText"));
		Assert.Equal ("200", Text ("Achievement2/Reward"));
		Assert.Equal ("1", Text ("NotificationText"));
		Assert.True (Active ("Achievement2/ClaimButton"));
		int gold = GameManager.getTotalMoney ();
		Play ("click Quests.ClaimReward 2", "wait 0.1");
		Assert.Equal (gold + 200, GameManager.getTotalMoney ());
		// The 200 claimed counts toward the grant total too: 6000 + 200 = 6200. That is short of
		// the next 7500 target, so the second claim below pays nothing.
		Assert.Equal (6200, GameManager.getGrantTotalMoney ());
		Assert.Equal ("0", Text ("NotificationText"));
		Assert.Equal ("Earn a Total of 7500 Gold", Text ("Achievement2/QuestText"));
		Assert.Equal ("550", Text ("Achievement2/Reward"));
		Play ("click Quests.ClaimReward 2", "wait 0.1");
		Assert.Equal (gold + 200, GameManager.getTotalMoney ());
	}

	[Fact]
	public void AFinishedQuestPaysItsGoldOnce ()
	{
		// Quest2 is claimed by index 1. Clicking twice still pays the shown reward only once.
		LaunchWith (("Quest2", 5));
		Assert.True (Active ("Quest2/ClaimButton"));
		int gold = GameManager.getTotalMoney ();
		int price = int.Parse (Text ("Quest2/Reward"));
		Play ("click Quests.ClaimReward 1", "wait 0.1", "click Quests.ClaimReward 1");
		Assert.Equal (gold + price, GameManager.getTotalMoney ());
		Assert.True (Active ("Quest2/Tick"));
	}

	[Fact]
	public void TheTruckAchievementIsClaimedUnderOneNameAtEachTarget ()
	{
		// The truck row pays 1000 at the 100 target and 1350 at 150. The relaunch shows the raised
		// target was saved.
		LaunchWith (("destroyedTrucks", 100));
		Assert.Equal ("Destroy 100 Mixer Truck", Text ("Achievement3/QuestText"));
		Assert.Equal ("1", Text ("NotificationText"));
		int gold = GameManager.getTotalMoney ();
		Play ("click Quests.ClaimReward 3", "wait 0.1");
		Assert.Equal (gold + 1000, GameManager.getTotalMoney ());
		Assert.Equal ("Destroy 150 Mixer Truck", Text ("Achievement3/QuestText"));
		PlayerPrefs.SetInt ("destroyedTrucks", 150);
		Relaunch ();
		Play ("wait 0.1", "open QuestPanel", "click Quests.ClaimReward 3");
		Assert.Equal (gold + 1000 + 1350, GameManager.getTotalMoney ());
	}

	[Fact]
	public void TheSportsCarRowIsCheckedAgainstItsOwnTarget ()
	{
		// With taxis and yellow cars both at 100, rows 4 and 5 both show the questSprite1 claim
		// sprite.
		LaunchWith (("destroyedTaxi", 100), ("destroyedYellowCar", 100));
		Assert.Equal ("questSprite1", Obj ("Achievement4/ClaimButton").GetComponent<UnityEngine.UI.Image> ().sprite.name);
		Assert.Equal ("questSprite1", Obj ("Achievement5/ClaimButton").GetComponent<UnityEngine.UI.Image> ().sprite.name);
	}

	[Fact]
	public void AClaimableAchievementIsTheFirstAchievementRow ()
	{
		LaunchWith (("destroyedTaxi", 100));
		Transform panel = Obj ("QuestPanel").transform;
		int i = 0;
		// Skips the quest rows at the top of the panel. The first achievement child must be
		// Achievement4, which 100 taxis reach.
		while (!panel.GetChild (i).gameObject.name.StartsWith ("Achievement"))
			i++;
		Assert.Equal ("Achievement4", panel.GetChild (i).gameObject.name);
	}

	[Fact]
	public void TheGunAchievementFillsItsOwnBarAndStaysHiddenOnceClaimed ()
	{
		LaunchWith (("TotalMoney", 35000));
		// Button 6 buys a gun. From 35000, that purchase plus Achievement8's reward leaves 1000.
		Play ("open ShopPanel", "click PurchaseManager.ButtonManager 6", "click PurchaseManager.ConfirmationManager true", "wait 0.1");
		Assert.Equal (1f, Obj ("Achievement8/ProgressBar").GetComponent<UnityEngine.UI.Image> ().fillAmount);
		Assert.Equal ("1", Text ("NotificationText"));
		Play ("click Quests.ClaimReward 8");
		Assert.Equal (1000, GameManager.getTotalMoney ());
		// The claimed row is hidden and stays hidden after a relaunch, while the next row,
		// Achievement9, is shown.
		Assert.False (Active ("Achievement8"));
		Relaunch ();
		Play ("wait 0.1");
		Assert.False (Active ("Achievement8"));
		Assert.True (Active ("Achievement9"));
	}

	[Fact]
	public void QuestsKeepTheirProgressWithinADayAndRollAnewAfterIt ()
	{
		LaunchWith (("Quest1", 3));
		string created = PlayerPrefs.GetString ("LastCreatedQuest");
		Assert.Equal (3, GameManager.FetchQuestProgress ("Quest1"));
		// Moving the creation time 25 hours back, in ticks, makes the relaunch roll the quests
		// anew: progress resets and a newer time is stored.
		PlayerPrefs.SetString ("LastCreatedQuest", DateTime.Now.AddHours (-25).Ticks.ToString ());
		Relaunch ();
		Play ("wait 0.1");
		Assert.Equal (0, GameManager.FetchQuestProgress ("Quest1"));
		Assert.True (ulong.Parse (PlayerPrefs.GetString ("LastCreatedQuest")) > ulong.Parse (created));
		PlayerPrefs.SetInt ("Quest1", 2);
		// Within the day, progress set to 2 survives the relaunch and quest1Number stays the same.
		int quest1 = PlayerPrefs.GetInt ("quest1Number");
		Relaunch ();
		Play ("wait 0.1");
		Assert.Equal (2, GameManager.FetchQuestProgress ("Quest1"));
		Assert.Equal (quest1, PlayerPrefs.GetInt ("quest1Number"));
		// A day that ends while the game runs rolls the quests anew too.
		Quests.instance.lastCreatedQuest = (ulong)DateTime.Now.AddHours (-25).Ticks;
		Play ("wait 0.1");
		Assert.Equal (0, GameManager.FetchQuestProgress ("Quest1"));
	}
}
