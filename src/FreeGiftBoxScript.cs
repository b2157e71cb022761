/*
 * Runs a free gift reveal each time the object is enabled: the box wobbles for two seconds, then a
 * random reward is added to both money totals and shown in place of the box.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FreeGiftBoxScript : MonoBehaviour
{
	public GameObject freeBox;
	public GameObject wonPriceShow;
	public GameObject displayMessage;
	private bool isRotatePlus = true;
	private int freeRewards;
	public Text rewardText;

	void OnEnable ()
	{
		wonPriceShow.SetActive (false);
		displayMessage.SetActive (false);
		rewardText.gameObject.SetActive (false);
		freeBox.SetActive (true);
		freeRewards = 0;
		StartCoroutine ("waitForWonPrice");
	}

	IEnumerator waitForWonPrice ()
	{
		StartCoroutine ("waitForBoxWobbling");
		yield return new WaitForSeconds (2f);
		// Range(5, 20) returns 5 to 19, so the reward is 125 to 475 in steps of 25.
		freeRewards = 25 * UnityEngine.Random.Range (5, 20);
		GameManager.setTotalMoney (GameManager.getTotalMoney () + freeRewards);
		GameManager.setGrantTotalMoney (GameManager.getGrantTotalMoney () + freeRewards);
		rewardText.text = freeRewards + "";
		wonPriceShow.SetActive (true);
		displayMessage.SetActive (true);
		rewardText.gameObject.SetActive (true);
		freeBox.SetActive (false);
	}

	IEnumerator waitForBoxWobbling ()
	{
		yield return new WaitForSeconds (0.05f);
		if (freeBox && (isRotatePlus)) {
			freeBox.transform.localRotation = Quaternion.Euler (0, 0, 6);
			isRotatePlus = false;
		} else if (freeBox && (!isRotatePlus)) {
			freeBox.transform.localRotation = Quaternion.Euler (0, 0, -6);
			isRotatePlus = true;
		}

		// The wobble restarts itself every 0.05 seconds and keeps going after the box is hidden,
		// until the GameObject is deactivated or destroyed, which stops its coroutines.
		StartCoroutine ("waitForBoxWobbling");
	}
}
