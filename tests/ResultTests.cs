/*
 * Follows one run from the result panel into the rank-up panel. The 45 metres of saved distance
 * let a short run fill the rank bar.
 */
using UnityEngine;
using Xunit;

public class ResultTests : GameTest
{
	[Fact]
	public void TheResultPanelShowsTheRunAndAFullBarOpensTheRankUpThatPaysTheNewRank ()
	{
		FirstLaunchIntoRun (() => PlayerPrefs.SetInt ("distanceTotal", 45));
		HoldRightLane ();
		WaitUntil (() => GameManager.totalDistance >= 5, 30);
		Play ("click GeneralFunctions.GoHome true");
		WaitUntil (() => Active ("ResultScenePanel"), 2);
		int distance = GameManager.GetTotalDistance ();
		// The saved distance is the seeded 45 plus this run's distance. 50m is the target shown
		// for rank 2.
		Assert.Equal (45 + GameManager.totalDistance, distance);
		Assert.Equal ("1", Text ("CurrentRank"));
		Assert.Equal ("2", Text ("NextRank"));
		Assert.Equal ("16m", Text ("Divisor1"));
		Assert.Equal ("50m", Text ("FinalDistance"));
		// Retry is refused while the bar fills: the panel stays open and one line with this prefix
		// is logged.
		Play ("click GeneralFunctions.buttonClicked retry");
		Assert.True (Active ("ResultScenePanel"));
		Assert.Equal (1, Lines ("click GeneralFunctions.buttonClicked retry: "));
		WaitUntil (() => Active ("RankUpRewardPanel"), 20);
		Assert.Equal (1f, Obj ("RankProgressBar").GetComponent<UnityEngine.UI.Image> ().fillAmount);
		Assert.Equal (2, PlayerPrefs.GetInt ("CurrentRank"));
		// Ranking up takes the 50 target off the saved distance, and the next target shown is
		// 100m.
		Assert.Equal (distance - 50, GameManager.GetTotalDistance ());
		Assert.Equal (GameManager.totalMoney.ToString (), Text ("MoneyLabel"));
		int gold = GameManager.getTotalMoney ();
		Play ("click RankUpAnimDataSetter.Animate", "wait 2.1");
		Assert.Equal (gold + 200, GameManager.getTotalMoney ());
		Assert.True (Active ("RankRewardText"));
		Play ("click RankUpAnimDataSetter.ButtonClick", "close RankUpRewardPanel", "wait 0.1");
		Assert.True (Obj ("RetryButton").GetComponent<UnityEngine.UI.Button> ().interactable);
		Assert.Equal ("2", Text ("CurrentRank"));
		Assert.Equal ("100m", Text ("FinalDistance"));
	}
}
