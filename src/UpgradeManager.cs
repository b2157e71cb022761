/*
 * Runs the upgrade shop. Each frame it refreshes every upgrade's label and price from GameManager
 * by content name and hides rows that reached their max level. A click stores the power-up and
 * opens confirmation panel 11 if the player can afford it, else panel 5. Confirming pays the
 * price, raises the level by one and multiplies the price by 2.1, rounded up.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeManager : MonoBehaviour 
{
    public GameObject[] upgradeContents;
    public GameObject[] upgradeButtons;
    public Text[] upgradeText;
    public Text[] priceText;
    public Text[] detailsText;
    public Text[] addText;
    public Image[] goldImage;
    /// <summary>
    /// Holds the power-up between ManageUpgrade and ConfirmUpgrade, since the confirm button passes
    /// only a bool.
    /// </summary>
    string retainPowerup;

    void Update()
    {
        foreach(GameObject content in upgradeContents)
        {
            SetDetails(content.name);
        }
        CheckForMaxUpgrade();
    }

    public void ManageUpgrade(string powerup)
    {
        retainPowerup = powerup;
        if(CheckUserAsset(powerup))
        {
            PurchaseManager.instance.ActivatePanel(11);
        }
        else
        {
            PurchaseManager.instance.ActivatePanel(5);
        }
    }

    /// <summary>
    /// The price is read again after paying but before it changes, so both reads see the old price;
    /// e.g. 100 is paid and becomes ceil(210) = 210, next time 441.
    /// </summary>
    void Manage(string powerup)
    {
        GameManager.setTotalMoney(GameManager.getTotalMoney() - GameManager.GetPowerUpPrice(powerup + "Price"));
        GameManager.SetPowerUpPrice(powerup + "Price", System.Convert.ToInt32(Mathf.Ceil(GameManager.GetPowerUpPrice(powerup + "Price") * 2.1f)));
        GameManager.SetPowerUpValue(powerup, GameManager.GetPowerUpValue(powerup) + 1);
    }

    bool CheckUserAsset(string powerup)
    {
        // An exact match of money and price also counts as affordable.
        if(GameManager.getTotalMoney() >= GameManager.GetPowerUpPrice(powerup + "Price"))
        {
            return true;
        }

        return false;
    }

    public void ConfirmUpgrade(bool upgrade)
    {
        if(upgrade)
        {
            PurchaseManager.instance.DeactivatePanel(11);
            Manage(retainPowerup);
        }
        else
        {
            PurchaseManager.instance.DeactivatePanel(11);
        }
    }

    /// <summary>
    /// Array indexes 0–4 follow the order 2x, health, magnet, roofGun, bomb, matching
    /// CheckForMaxUpgrade and DeactivateContent.
    /// </summary>
    void SetDetails(string powerUp)
    {
        switch (powerUp)
        {
            case "2x":
                upgradeText[0].text = "2X Speed for "+GameManager.GetPowerUpValue(powerUp)+"sec ";
                priceText[0].text = GameManager.GetPowerUpPrice(powerUp + "Price").ToString();
                break;

            case "health":
                 if (GameManager.GetPowerUpValue(powerUp) != 0)
                 {
                     // Each level adds 10%, e.g. level 2 shows "Increase Health by 20% ".
                     upgradeText[1].text = "Increase Health by "+(GameManager.GetPowerUpValue(powerUp)*10)+"% ";
                 }
                 else
                 {
                     upgradeText[1].text = "Health";
                 }
                 priceText[1].text = GameManager.GetPowerUpPrice(powerUp + "Price").ToString();
                break;

            case "magnet":
                 upgradeText[2].text = "Attract Gold for "+GameManager.GetPowerUpValue(powerUp)+"sec ";
                 priceText[2].text = GameManager.GetPowerUpPrice(powerUp + "Price").ToString();
                break;

            case "roofGun":
                 upgradeText[3].text = "Extra Gun for "+GameManager.GetPowerUpValue(powerUp)+"sec ";
                 priceText[3].text = GameManager.GetPowerUpPrice(powerUp + "Price").ToString();
                break;

            case "bomb":
                 // The bomb row shows and prices the gold upgrade, read through the "gold" and
                 // "goldPrice" keys.
                 if (GameManager.GetPowerUpValue("gold") != 0)
                 {
                     upgradeText[4].text = "Increase gold value by "+(GameManager.GetPowerUpValue("gold")*10)+"%";
                 }
                 else
                 {
                     upgradeText[4].text = "Gold Bar Value";
                 }
                 priceText[4].text = GameManager.GetPowerUpPrice("goldPrice").ToString();
                break;
        }
    }

    private void CheckForMaxUpgrade()
    {
        // Caps are 2x 6, health 3, magnet 10, roofGun 10 and gold 4; checked every frame, so a row
        // hides as soon as its level equals the cap.
        if(GameManager.GetPowerUpValue("2x") == 6)
        {
            DeactivateContent(0);
        }
        if(GameManager.GetPowerUpValue("health") == 3)
        {
            DeactivateContent(1);
        }
        if(GameManager.GetPowerUpValue("magnet") == 10)
        {
            DeactivateContent(2);
        }
        if(GameManager.GetPowerUpValue("roofGun") == 10)
        {
            DeactivateContent(3);
        }
        if(GameManager.GetPowerUpValue("gold") == 4)
        {
            DeactivateContent(4);
        }
    }

    void DeactivateContent(int index)
    {
        // Hides the price, buy button, gold icon and add text so the row can no longer be bought.
        detailsText[index].text = "REACHED MAX LEVEL";
        priceText[index].gameObject.SetActive(false);
        upgradeButtons[index].SetActive(false);
        goldImage[index].gameObject.SetActive(false);
        addText[index].gameObject.SetActive(false);
    }
}
