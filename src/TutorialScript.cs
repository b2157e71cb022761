/*
 * Steps through a four-panel tutorial from button clicks. Each case hides the current
 * tutorialLevel panel and shows the next one. Along the way it buys and selects the starter car
 * and gun. The last step marks the first run as done and starts play.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour
{
    public GameObject[] tutorialLevel;

    /// <summary>
    /// Unknown names match no case and do nothing; tutorialLevel needs at least four entries.
    /// </summary>
    public void tutorialBtnClicked(string name)
    {
        switch(name)
        {
            case "Intro":
                tutorialLevel[0].SetActive(false);
                tutorialLevel[1].SetActive(true);
                break;

            case "purchaseCar":
                PurchaseManager.instance.PurchaseItem("CAR1");
                // Car 7 is set in GameManager's saved setting, its static field and
                // PurchaseManager alike.
                GameManager.setUserSelectedCAR(7);
                GameManager.playerSelectedCar = 7;
                PurchaseManager.instance.SelectCar(7);
                tutorialLevel[1].SetActive(false);
                tutorialLevel[2].SetActive(true);
                break;

            case "purchaseGun":
                PurchaseManager.instance.PurchaseItem("GUN1");
                GameManager.setUserSelectedGUN(0);
                GameManager.playerSelectedGun = 0;
                PurchaseManager.instance.SelectGun(0);
                tutorialLevel[2].SetActive(false);
                tutorialLevel[3].SetActive(true);
                break;

            case "letsGo":
                // Purchases are applied to the player and health is recomputed before the play
                // button is triggered.
                GameManager.setFirstRun(1);
                PlayerScript.instance.purchaseCarAndWeapon();
                PlayerScript.instance.userCarDependentHealth();
                gameObject.SetActive(false);
                tutorialLevel[3].SetActive(false);
                GeneralFunctions.instance.buttonClicked("playGame");
                break;
        }
    }
}
