/*
 * Checks the shop and upgrade panels for a player past the tutorial with a chosen gold balance.
 * PurchaseManager.ButtonManager with an item index first buys through the confirmation popup, and
 * a second click then selects the item. The prices used below follow from the balance changes.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	// A player past the tutorial with this much saved gold, on the home panel.
	static void HomeWithGold (int gold)
	{
		FirstLaunchIntoRun ();
		RelaunchWith ("TotalMoney", gold);
		Play ("wait 10.5");
	}

	[Fact]
	public void BuyingAndSelectingACarAndAGunChangesThePlayerTheBarsAndTheEnemies ()
	{
		HomeWithGold (20000);
		Play ("open ShopPanel", "click PurchaseManager.ButtonManager 8");
		Assert.True (Active ("ConfirmationPanel"));
		Play ("click PurchaseManager.ConfirmationManager true");
		Assert.False (Active ("ConfirmationPanel"));
		// CAR2, on button 8, costs 5500: 20000 less 5500 leaves 14500.
		Assert.Equal (14500, GameManager.getTotalMoney ());
		Assert.Equal ("SELECT", Text ("CAR2/Button/ButtonText"));
		Assert.False (Active ("CAR2/Price"));
		Play ("click PurchaseManager.ButtonManager 8", "wait 0.5");
		Assert.True (Active ("CAR2/SelectedText"));
		Assert.False (Active ("CAR1/SelectedText"));
		Assert.Equal (8, GameManager.getUserSelectedCAR ());
		Assert.Equal ("CAR2", Obj ("PlayerCar").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal ("CAR2", Obj ("SelectedCar").GetComponent<UnityEngine.UI.Image> ().sprite.name);
		Assert.Equal (2, Obj ("StrengthBar").transform.childCount);
		Assert.Equal (Quaternion.identity, Obj ("CAR1/Icon").transform.rotation);
		// The selected CAR2 icon is rotated, while CAR1's icon is back at the identity rotation.
		Assert.NotEqual (Quaternion.identity.z, Obj ("CAR2/Icon").transform.rotation.z);
		Play ("click PurchaseManager.ButtonManager 2", "click PurchaseManager.ConfirmationManager true", "click PurchaseManager.ButtonManager 2", "wait 0.1");
		// Gun button 2 costs 10000: 14500 less 10000 leaves 4500. Its accuracy bar then shows 3
		// segments, with a single gun.
		Assert.Equal (4500, GameManager.getTotalMoney ());
		Assert.Equal (3, Obj ("AccuracyBar").transform.childCount);
		Assert.True (Obj ("DoubleGun").activeSelf == false && Obj ("SingleGun").activeSelf);
		Play ("close ShopPanel", "click GeneralFunctions.buttonClicked playGame", "down 0 0", "move 2.2 0", "wait 3");
		EnemyScript enemy = All ("Enemy") [0].GetComponent<EnemyScript> ();
		// The expected enemy health is the base for the enemy's carNo band plus one, with this car
		// and gun selected.
		int baseHealth = enemy.carNo < 5 ? 2 : enemy.carNo < 8 ? 4 : enemy.carNo == 8 ? 8 : 10;
		Assert.Equal (baseHealth + 1, enemy.dividentNo);
	}

	[Fact]
	public void AnExactBalanceBuysAndOneGoldShortOpensTheLowBalancePanel ()
	{
		// 5499 is one short of CAR2's 5500, so the low-balance panel opens instead of the
		// confirmation.
		HomeWithGold (5499);
		Play ("open ShopPanel", "click PurchaseManager.ButtonManager 8");
		Assert.True (Active ("LowBalancePanel"));
		Assert.False (Active ("ConfirmationPanel"));
		Play ("close LowBalancePanel", "click PurchaseManager.ButtonManager 1");
		Assert.True (Active ("ConfirmationPanel"));
		Play ("click PurchaseManager.ConfirmationManager false");
		Assert.Equal (5499, GameManager.getTotalMoney ());
		Assert.False (GameManager.IsPurchased ("GUN2"));
		// GUN2, on button 1, costs exactly 5000, so a balance of 5000 drops to 0. Declining
		// earlier took nothing.
		GameManager.setTotalMoney (5000);
		Play ("click PurchaseManager.ButtonManager 1", "click PurchaseManager.ConfirmationManager true");
		Assert.Equal (0, GameManager.getTotalMoney ());
		Assert.True (GameManager.IsPurchased ("GUN2"));
	}

	[Fact]
	public void AnUpgradeIsConfirmedPaidAndPricedUpUntilItsRowReachesTheCap ()
	{
		HomeWithGold (5000);
		Play ("open UpgradePanel", "click UpgradeManager.ManageUpgrade 2x");
		Assert.True (Active ("UpgradeConfirmationPanel"));
		Play ("click UpgradeManager.ConfirmUpgrade true", "wait 0.1");
		Assert.False (Active ("UpgradeConfirmationPanel"));
		Assert.Equal (4000, GameManager.getTotalMoney ());
		// The 2x upgrade costs 1000, and its next price is 2100.
		Assert.Equal (2100, GameManager.GetPowerUpPrice ("2xPrice"));
		Assert.Equal ("2X Speed for 3sec ", Text ("2x/UpgradeText"));
		Assert.Equal ("2100", Text ("2x/UpgradePrice"));
		// Health set to 2 is one below its cap, so one upgrade reaches the cap and hides that
		// row's button.
		GameManager.SetPowerUpValue ("health", 2);
		Play ("click UpgradeManager.ManageUpgrade health", "click UpgradeManager.ConfirmUpgrade true", "wait 0.1");
		Assert.Equal (3, GameManager.GetPowerUpValue ("health"));
		Assert.Equal ("REACHED MAX LEVEL", Text ("health/Details"));
		Assert.False (Active ("health/UpgradeButton"));
		Assert.True (Active ("magnet/UpgradeButton"));
		Play ("click UpgradeManager.ManageUpgrade magnet", "click UpgradeManager.ConfirmUpgrade true", "click UpgradeManager.ManageUpgrade magnet");
		// The health upgrade and the first magnet upgrade cost 2000 together, from 4000 down to
		// 2000. The second magnet upgrade costs more than the 2000 left.
		Assert.Equal (2000, GameManager.getTotalMoney ());
		Assert.True (Active ("LowBalancePanel"));
	}
}
