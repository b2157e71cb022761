/*
 * Each frame, rewrites its Text with a money figure from GameManager, chosen by the object's name;
 * any other name leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextUpdateLableScript : MonoBehaviour 
{
    // Update is called once per frame
    void Update()
    {
        if (gameObject.name.Equals("MoneyLbl"))
        {
            gameObject.GetComponent<Text>().text = ""+GameManager.totalMoney;
        }
        else if (gameObject.name.Equals("TotalMoneyLbl"))
        {
             gameObject.GetComponent<Text>().text = ""+GameManager.getTotalMoney();
        }
        else if (gameObject.name.Equals("GrantTotalMoney"))
        {
            gameObject.GetComponent<Text>().text = "" + GameManager.getGrantTotalMoney();
        }
    }
}
