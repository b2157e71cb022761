/*
 * Runs a shop screen whose items are indexed 0–13: 0–6 are guns and 7–13 are cars, and all the UI
 * arrays below are indexed the same way. LoadItems reads purchase and selection state from
 * GameManager, labels each button BUY or SELECT, and marks the chosen gun and car. A click goes to
 * ButtonManager. On BUY it opens a confirmation or low-balance popup, and on SELECT it swaps the
 * current selection. Confirming calls ConfirmationManager, which buys the item remembered in
 * retainIndex. The button label text also serves as each item's purchase state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PurchaseManager : MonoBehaviour
    {

    /// <summary>
    /// Set in Awake, so any other script's Start can reach it; each new instance overwrites it.
    /// </summary>
    public static PurchaseManager instance;
    public GameObject[] items;
    public GameObject[] goldImage;
    public GameObject[] priceText;
    public GameObject[] fillerImage;
    public GameObject[] buttonBackground;
    public Button[] buttons;
    public Text[] buttonText;
    public Text[] selectedText;
    public Image carImage;
    public Image gunImage;
    /// <summary>
    /// Not read anywhere in this class.
    /// </summary>
    public RectTransform[] rectTransform; //this is tryanglebuttons rect transform
    public RectTransform[] scrollBarContent; // this is content tranam of scollbar which need to be moved/
    public ScrollRect[] Scrollbar; // scroll bar unity component
    /// <summary>
    /// Prices for car indices 7–13, so item index i uses carPrice[i - 7].
    /// </summary>
    int[] carPrice = new int[] { 1000, 5500, 10500, 15000, 18000, 25000, 30000 };
    int[] gunPrice = new int[] { 1000, 5000, 10000, 16000, 22000, 25000, 35000 };
    /// <summary>
    /// Slot 0 holds the selected gun index and slot 1 the selected car index. Start overwrites both
    /// from GameManager after LoadItems.
    /// </summary>
    private int[] currentSelectionIndex = { 0, 7 };
    /// <summary>
    /// Item index remembered between ButtonManager's BUY branch and ConfirmationManager. A
    /// confirmation before any BUY click purchases item 0.
    /// </summary>
    int retainIndex;
    /// <summary>
    /// Indices into GeneralFunctions.instance.popupBG for the purchase confirmation and low-balance
    /// popups.
    /// </summary>
    const int sureBuyPanel = 9;
    const int lowBalancePanel = 5;
    void Awake()
        {

        instance = this;
        }
    // Start is called before the first frame update
    void Start()
        {     
        LoadItems();
        currentSelectionIndex[0] = GameManager.getUserSelectedGUN();
        currentSelectionIndex[1] = GameManager.getUserSelectedCAR();
        }

    void Update()
        {
        // The sprites come from PlayerScript.instance.itemArray at the same item index, so car
        // sprites sit at 7–13 and gun sprites at 0–6.
        if (GameManager.getUserSelectedCAR() >= 7)
            {
            carImage.sprite = PlayerScript.instance.itemArray[GameManager.playerSelectedCar];
            }
        if (GameManager.getUserSelectedGUN() >= 0)
            {
            gunImage.sprite = PlayerScript.instance.itemArray[GameManager.playerSelectedGun];
            }

        }

    public void LoadItems()
        {
        // i is the item's position in items, so the order of items in the inspector must match the
        // gun/car index ranges.
        int i = 0;
        foreach (GameObject item in items)
            {
            if (i < 14 && i > 6)
                {
                // Covers four cases: unowned shows BUY, owned shows SELECT, owned and selected is
                // scrolled to and selected, and selected but unowned is reset to an unselected
                // SELECT button.
                if (!GameManager.IsPurchased(item.name) && IsCarSelected(i) == false)
                    {
                    ActivateContent(i);
                    }
                else if (GameManager.IsPurchased(item.name) && IsCarSelected(i) == false)
                    {
                    DeactivateContent(i);
                    }
                else if (GameManager.IsPurchased(item.name) && IsCarSelected(i) == true)
                    {
                    ScrollToSelectedItem(i);
                    SelectCar(i);
                    } 
                else
                    {
                    ImageRotator.instance.RestoreRotation(i);
                    DeactivateContent(i);
                    UnselectItem(i);
                    }
                }
            if (i < 7 && i > -1)
                {
                if (!GameManager.IsPurchased(item.name) && IsGunSelected(i) == false)
                    {
                    ActivateContent(i);
                    }
                else if (GameManager.IsPurchased(item.name) && IsGunSelected(i) == false)
                    {
                    DeactivateContent(i);
                    }
                else if (GameManager.IsPurchased(item.name) && IsGunSelected(i) == true)
                    {                   
                    // Unlike the car branch, there is no separate scroll call here, because
                    // SelectGun scrolls by itself.
                    SelectGun(i);
                    }
                else
                    {                    
                    ScrollToSelectedItem(i);
                    ImageRotator.instance.RestoreRotation(i);
                    DeactivateContent(i);
                    UnselectItem(i);
                    }

                }
            i++;
            }// for loop end
        }

    /// <summary>
    /// Scrolls to the gun, shows it as selected, then stores it both in
    /// GameManager.playerSelectedGun and through setUserSelectedGUN. GameManager.check is set only
    /// when getFirstRun() is nonzero.
    /// </summary>
    public void SelectGun(int value)
        {
        ScrollToSelectedItem(value);
        SelectItem(value);
        if (GameManager.getFirstRun() != 0)
            {
            GameManager.check = true;
            }
        GameManager.playerSelectedGun = value;
        GameManager.setUserSelectedGUN(value);
        PlayerScript.instance.purchaseCarAndWeapon();
        BarFiller.instance.FillBarBig();
        }

    /// <summary>
    /// Mirrors SelectGun for cars but never touches GameManager.check. It does not unselect the
    /// previous car, so callers such as ButtonManager must do that first.
    /// </summary>
    public void SelectCar(int value)
        {
        ScrollToSelectedItem(value);
        SelectItem(value);
        GameManager.playerSelectedCar = value;
        GameManager.setUserSelectedCAR(value);
        PlayerScript.instance.purchaseCarAndWeapon();
        BarFiller.instance.FillBarBig();
        }


    public void ButtonManager(int index)
        {
        // The label written by ActivateContent or DeactivateContent decides the action, so
        // changing those strings breaks this dispatch.
        if (buttonText[index].text.Equals("BUY"))
            {
            retainIndex = index;
            // Only opens a popup here. The money is taken later, in ConfirmationManager through
            // PurchaseItem.
            if (CheckUserAsset(index))
                ActivatePanel(sureBuyPanel);
            else
                ActivatePanel(lowBalancePanel);
            }
        else if (buttonText[index].text.Equals("SELECT"))
            {
            if (index >= 0 && index < 7)
                {
                // The old selection is reset before the new one is applied, and the slot is
                // updated last, so the next SELECT knows what to clear.
                ImageRotator.instance.RestoreRotation(currentSelectionIndex[0]);
                UnselectItem(currentSelectionIndex[0]);
                SelectGun(index);
                currentSelectionIndex[0] = index;
                }
            else if (index >= 7 && index < 14)
                {
                ImageRotator.instance.RestoreRotation(currentSelectionIndex[1]);
                UnselectItem(currentSelectionIndex[1]);
                SelectCar(index);
                currentSelectionIndex[1] = index;
                }
            }
        
        }


    /// <summary>
    /// Compares the balance with gunPrice[index] for 0–6 or carPrice[index - 7] for 7–13. Any other
    /// index returns false. Example: index 9 checks carPrice[2] = 10500, so a balance of 10000
    /// opens the low-balance popup.
    /// </summary>
    bool CheckUserAsset(int index)
    {
         if (index == 0)
         {
            if (GameManager.getTotalMoney() >= gunPrice[0]) return true;
            return false;
         }
         else if (index == 1)
         {
            if (GameManager.getTotalMoney() >= gunPrice[1]) return true;
            return false;
         }
         else if (index == 2)
         {
            if (GameManager.getTotalMoney() >= gunPrice[2]) return true;
            return false;
         }
         else if (index == 3)
         {
            if (GameManager.getTotalMoney() >= gunPrice[3]) return true;
            return false;
         }
         else if (index == 4)
         {
            if (GameManager.getTotalMoney() >= gunPrice[4]) return true;
            return false;
         }
         else if (index == 5)
         {
            if (GameManager.getTotalMoney() >= gunPrice[5]) return true;
            return false;
         }
         else if (index == 6)
         {
            if (GameManager.getTotalMoney() >= gunPrice[6]) return true;
            return false;
         }
         else if (index == 7)
         {
            if (GameManager.getTotalMoney() >= carPrice[0]) return true;
            return false;
         }
         else if (index == 8)
         {
            if (GameManager.getTotalMoney() >= carPrice[1]) return true;
            return false;
         }
         else if (index == 9)
         {
            if (GameManager.getTotalMoney() >= carPrice[2]) return true;
            return false;
         }
         else if (index == 10)
         {
            if (GameManager.getTotalMoney() >= carPrice[3]) return true;
            return false;
         }
         else if (index == 11)
         {
            if (GameManager.getTotalMoney() >= carPrice[4]) return true;
            return false;
         }
         else if (index == 12)
         {
            if (GameManager.getTotalMoney() >= carPrice[5]) return true;
            return false;
         }
         else if (index == 13)
         {
            if (GameManager.getTotalMoney() >= carPrice[6]) return true;
            return false;
         }
         else
         return false;
    }


    public void ConfirmationManager(bool confirm)
        {
        if (confirm)
            {
            DeactivatePanel(sureBuyPanel);
            // Buys by the GameObject's name, so items[retainIndex].name must match one of the
            // cases in PurchaseItem.
            PurchaseItem(items[retainIndex].name); // gun and cars both
            }
        else
            {
            DeactivatePanel(sureBuyPanel);
            }

        }


    /// <summary>
    /// Maps an item name such as "CAR3" to its price and index (price 10500, index 9). An unknown
    /// name buys nothing, but PlayerScript is still refreshed afterwards.
    /// </summary>
    public void PurchaseItem(string itemName)
        {
        DeactivatePanel(sureBuyPanel);      
        switch (itemName)
            {

            case "GUN1":               
                Purchase(itemName, gunPrice[0], 0);
                break;
            case "GUN2":               
                Purchase(itemName, gunPrice[1], 1);
                break;
            case "GUN3":
                Purchase(itemName, gunPrice[2], 2);
                break;
            case "GUN4":
                Purchase(itemName, gunPrice[3], 3);
                break;
            case "GUN5":
                Purchase(itemName, gunPrice[4], 4);
                break;
            case "GUN6":
                Purchase(itemName, gunPrice[5], 5);
                break;
            case "GUN7":
                Purchase(itemName, gunPrice[6], 6);
                break;
            case "CAR1":
                Purchase(itemName, carPrice[0], 7);
                break;
            case "CAR2":
                Purchase(itemName, carPrice[1], 8);
                break;
            case "CAR3":
                Purchase(itemName, carPrice[2], 9);
                break;
            case "CAR4":
                Purchase(itemName, carPrice[3], 10);
                break;
            case "CAR5":
                Purchase(itemName, carPrice[4], 11);
                break;
            case "CAR6":
                Purchase(itemName, carPrice[5], 12);
                break;
            case "CAR7":
                Purchase(itemName, carPrice[6], 13);
                break;
            default:               
                break;

            }
        PlayerScript.instance.purchaseCarAndWeapon();
        PlayerScript.instance.userCarDependentHealth();

        }
    /// <summary>
    /// Does not check the balance itself; that happens earlier, in CheckUserAsset. Example: buying
    /// CAR3 with 12000 leaves 1500. Only car purchases (index above 6) play the unlock clip.
    /// </summary>
    public void Purchase(string item, int price, int index)
        {
        if (index > 6) GamePlayManager.instance.PlayUnlockCarClip();
        GameManager.setTotalMoney(GameManager.getTotalMoney() - price);       
        GameManager.Purchase(item);         
        DeactivateContent(index);
        }

    public void ActivateContent(int index)
        {
        // This text is also the state that ButtonManager reads, so the price and gold icon are
        // shown only while the item can be bought.
        buttonText[index].text = "BUY";
        priceText[index].SetActive(true);
        goldImage[index].SetActive(true);
        }
    public void DeactivateContent(int index)
        {
        buttonText[index].text = "SELECT";
        priceText[index].SetActive(false);
        goldImage[index].SetActive(false);
        }

    /// <summary>
    /// Returns true only for a gun index (0–6) that equals the saved gun selection, so a car index
    /// never counts as a selected gun.
    /// </summary>
    public bool IsGunSelected(int index)
        {
        if (index >= 0 && index < 7)
            {
            if (GameManager.getUserSelectedGUN() == index)
                {
                return true;
                }
            else
                return false;
            }
        else
            return false;
        }

    /// <summary>
    /// Same check for cars: only indices 7–13 that match the saved car selection return true.
    /// </summary>
    public bool IsCarSelected(int index)
        {
        if (index >= 7 && index < 14)
            {
            if (GameManager.getUserSelectedCAR() == index)
                {
                return true;
                }
            else
                return false;
            }
        else
            return false;
        }
    public void ActivatePanel(int panelIndex)
        {
        GeneralFunctions.instance.popupBG[panelIndex].SetActive(true);
        }
    public void DeactivatePanel(int panelIndex)
        {
        GeneralFunctions.instance.popupBG[panelIndex].SetActive(false);
        }
    /// <summary>
    /// Forces the SELECT label first, so a selected item never shows BUY, then swaps the button
    /// background for the selected marker.
    /// </summary>
    public void SelectItem(int index)
        {
        DeactivateContent(index);
        buttonBackground[index].SetActive(false);
        selectedText[index].gameObject.SetActive(true);
        }
    public void UnselectItem(int index)
        {
        buttonBackground[index].SetActive(true);
        selectedText[index].gameObject.SetActive(false);
        }
    public void ScrollToSelectedItem(int index)
        {
        // Chooses the list (content 0 for guns, 1 for cars) and a child row. The first two items
        // of each list stay at the top (row 0), the next four use rows 1–4, and the last item
        // reuses row 4. Example: index 10 scrolls content 1 to child 2.
        switch (index)
            {
            case 0:
                SetScrollPosition(scrollBarContent[0].transform.position, 0, 0);
                break;
            case 1:
                SetScrollPosition(scrollBarContent[0].transform.position, 0, 0);
                break;
            case 2:
                SetScrollPosition(scrollBarContent[0].transform.position, 0, 1);
                break;
            case 3:
                SetScrollPosition(scrollBarContent[0].transform.position, 0, 2);
                break;
            case 4:
                SetScrollPosition(scrollBarContent[0].transform.position, 0, 3);
                break;
            case 5:
                SetScrollPosition(scrollBarContent[0].transform.position, 0, 4);
                break;
            case 6:
                SetScrollPosition(scrollBarContent[0].transform.position, 0, 4);
                break;
            case 7:
                SetScrollPosition(scrollBarContent[1].transform.position, 1, 0);
                break;
            case 8:
                SetScrollPosition(scrollBarContent[1].transform.position, 1, 0);
                break;
            case 9:
                SetScrollPosition(scrollBarContent[1].transform.position, 1, 1);
                break;
            case 10:
                SetScrollPosition(scrollBarContent[1].transform.position, 1, 2);
                break;
            case 11:
                SetScrollPosition(scrollBarContent[1].transform.position, 1, 3);
                break;
            case 12:
                SetScrollPosition(scrollBarContent[1].transform.position, 1, 4);
                break;
            case 13:
                SetScrollPosition(scrollBarContent[1].transform.position, 1, 4);
                break;
            default:
                break;
            }
        } // end of ScrollToSelectedItem

    public void SetScrollPosition(Vector3 posi, int contentIndex, int positionYIndex)
        {

        // Forces the layout to rebuild before any positions are read, so the child positions below
        // are current.
        Canvas.ForceUpdateCanvases();
        // Row 0 puts the content's world y at 0 and keeps its x.
        if (positionYIndex == 0)
            {
            posi.y = positionYIndex;
            scrollBarContent[contentIndex].transform.position = posi;
            }
        else
            {
            // Sets y to the content's position minus the child's position, both measured in the
            // ScrollRect's local space. This pulls the content up by the child's offset: a child
            // 300 units below gives an anchored y of 300. The x is fixed at 8 for the gun list and
            // -8 for the car list.
            scrollBarContent[contentIndex].anchoredPosition =
                    new Vector2(contentIndex == 0 ? 8 : -8,
                    Scrollbar[contentIndex].transform.InverseTransformPoint(scrollBarContent[contentIndex].transform.position).y
                    - Scrollbar[contentIndex].transform.InverseTransformPoint(scrollBarContent[contentIndex].transform.GetChild(positionYIndex).position).y);

            }

        }

    }
