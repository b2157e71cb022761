/*
 * Runs the rank-up panel: on enable it spends the distance for the rank reached and raises the
 * stored rank, then shows old and new rank. Animate wobbles a gift box for two seconds before
 * paying a reward scaled by the new rank; ButtonClick re-enables the buttons RankMaster locked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RankUpAnimDataSetter : MonoBehaviour {

	public Text previousRankText;
	public Text currentRankText;
	public Text rewardText;
	public Image GoldImage;
	public Image giftBox;
	int freeRewards;
	bool isRotatePlus = true;
	public Button[] gameOverButtons;

	void OnEnable(){
		// The cost is taken at the old rank before raising it: rank 3 at distance 180 leaves 30
		// and rank 4.
		GameManager.SetTotalDistance (GameManager.GetTotalDistance () - RankMaster.instance.SetDistanceForRankUp ());
		PlayerPrefs.SetInt ("CurrentRank", RankMaster.instance.FetchCurrentRank () + 1);
	}

	void Start()
	{
		SetData ();
	}

	void Update()
	{
		SetData ();
	}

	public void SetData()
	{
		previousRankText.text = (RankMaster.instance.FetchCurrentRank() - 1).ToString();
		currentRankText.text = RankMaster.instance.FetchCurrentRank ().ToString ();
	}

	public void Animate(){
		giftBox.gameObject.SetActive (true);
		freeRewards = 0;
		StartCoroutine (waitForWonPrice());
	}

	IEnumerator waitForWonPrice()
	{
		StartCoroutine ("waitForBoxWobbling");
		yield return new WaitForSeconds(2f);
		// Rank 4 pays 400, added through setTotalMoney, the totalMoney field and the grant total.
		freeRewards = 100 * RankMaster.instance.FetchCurrentRank ();
		PlayerPrefs.SetInt ("RankUpReward" , freeRewards);
		GameManager.setTotalMoney (GameManager.getTotalMoney() + freeRewards);
		GameManager.totalMoney += freeRewards;
		GameManager.setGrantTotalMoney (GameManager.getGrantTotalMoney() + freeRewards);
		giftBox.gameObject.SetActive (false);
		GoldImage.gameObject.SetActive (true);
		rewardText.gameObject.SetActive (true);
		StopCoroutine ("waitForBoxWobbling");
	}

	/// <summary>
	/// Restarts itself by name every 0.05 s, tilting the box between +6 and −6 degrees; starting it
	/// by name lets StopCoroutine("waitForBoxWobbling") end the chain.
	/// </summary>
	IEnumerator waitForBoxWobbling()
	{
		yield return new WaitForSeconds (0.05f);
		if (giftBox && isRotatePlus) {
			giftBox.transform.localRotation = Quaternion.Euler (0, 0, 6);
			isRotatePlus = false;
		} else if(giftBox && !isRotatePlus){
			giftBox.transform.localRotation = Quaternion.Euler (0, 0, -6);
			isRotatePlus = true;
		}
		StartCoroutine ("waitForBoxWobbling");
	}

	public void ButtonClick()
	{
		gameOverButtons[0].interactable = true;
		gameOverButtons [1].interactable = true;
		GameManager.PanelReady (0);
		GameManager.RankUp (1);
	}
}
