/*
 * Drives the result screen after a run. Each time it is enabled, it adds the pending level-up and
 * rank-up rewards to the run's money, shows the current and next rank, labels the rank-up distance
 * in thirds, and animates a progress bar toward the saved RankFillAmount. Everything except the
 * money label is skipped while popupBG[14] is active. When the bar is nearly full, a gift box
 * animation plays, and then GameManager's Panel flag is set. Update restarts the fill whenever the
 * RankUp flag or okay is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class GameOverScript : MonoBehaviour {

	public static GameOverScript instance;

	public Image fillerImage;
	public Image headerImage;
	public Image buttonImage;

	public Text currentRank;
	public Text nextRank;
	public Text divisor1;
	public Text divisor2;
	public Text finalDistance;
	public Text moneyLabel;
	public float progressbarvalue;
	public float newValue;
	public float speed = 1.5f;
	public bool okay;

	public Sprite[] headerSprite;
	public Sprite[] buttonSprite;

	public Animator giftBoxAnim;
	Coroutine fill;

	void OnEnable() {
		// The two reward keys are added here and zeroed in OnDisable, so each reward counts only
		// once each time the screen is shown.
		GameManager.totalMoney = GameManager.totalMoney + 
		PlayerPrefs.GetInt("LevelUpReward",0)+
		PlayerPrefs.GetInt("RankUpReward",0);

		giftBoxAnim.enabled = false;

		if(!GeneralFunctions.instance.popupBG[14].activeSelf) {
			SetRank();
			FillDistanceBar();
			SetDistanceToCover();

			if(GameManager.IsGameComplete()) {
				buttonImage.sprite = buttonSprite[1];
				headerImage.sprite = headerSprite[1];
			} else {
				buttonImage.sprite = buttonSprite[0];
				headerImage.sprite = headerSprite[0];
			}
		}
	}

	// Use this for initialization
	void Start () {
		instance = this;

		if(!GeneralFunctions.instance.popupBG[14].activeSelf) {
			SetRank();
			FillDistanceBar();
		}
	}

	void SetRank() {
		currentRank.text = PlayerPrefs.GetInt("CurrentRank").ToString();
		nextRank.text = (PlayerPrefs.GetInt("CurrentRank") + 1).ToString();
	}
	
	// Update is called once per frame
	void Update () {
		moneyLabel.text = GameManager.totalMoney.ToString();

		if(!GeneralFunctions.instance.popupBG[14].activeSelf) {
			SetRank();

			// Both flags are cleared right after the refill, so a rank-up restarts the bar once
			// instead of every frame.
			if(GameManager.IsRankUp() || okay) {
				FillDistanceBar();
				GameManager.RankUp(0);
				okay = false;
			}

			SetDistanceToCover();
		}
	}

	void SetDistanceToCover() {

		currentRank.text = PlayerPrefs.GetInt("CurrentRank").ToString();
		nextRank.text = (PlayerPrefs.GetInt("CurrentRank") + 1).ToString();

		// The markers sit at a third and two thirds of the rank-up distance; for 300, the labels
		// read 100m, 200m and 300m.
		divisor1.text = Mathf.CeilToInt(RankMaster.instance.SetDistanceForRankUp() / 3).ToString() + "m";
		divisor2.text = Mathf.CeilToInt((RankMaster.instance.SetDistanceForRankUp() / 3) * 2).ToString() + "m";
		finalDistance.text = RankMaster.instance.SetDistanceForRankUp().ToString() + "m";
	}
	
	public void FillDistanceBar() {
		newValue = PlayerPrefs.GetFloat("RankFillAmount");
		// The bar always restarts from empty, and a fill still running is stopped first.
		if(fill != null)
			StopCoroutine(fill);
		fill = StartCoroutine(AnimateFill(0.0f, newValue, 10.0f));
	}
	
	IEnumerator AnimateFill(float start, float finish, float time) {
		
		this.fillerImage.fillAmount = start;
		while(this.fillerImage.fillAmount < finish - 0.001f) {
			// Lerp moves a fraction of the remaining gap each frame, so the fill slows as it nears
			// the target; the loop ends within 0.001 of it, which Lerp alone never quite reaches.
			this.fillerImage.fillAmount = Mathf.Lerp(this.fillerImage.fillAmount, finish, Time.deltaTime * speed);
			yield return new WaitForEndOfFrame();

			// Once the bar is nearly full, the gift box coroutine takes over and snaps the fill to
			// exactly 1.
			if(this.fillerImage.fillAmount >= 0.99f) {
				StartCoroutine(AnimateGiftBox());
			}
		}
	}

	public IEnumerator AnimateGiftBox() {

		this.fillerImage.fillAmount = 1;

		giftBoxAnim.enabled = true;
		yield return new WaitForSeconds(0.2f);

		giftBoxAnim.Play("ResultGiftBox");

		yield return new WaitForSeconds(2);

			// This is set only after the two-second wait, so the panel flag comes after the gift
			// box animation has played.
			GameManager.PanelReady(1);
	}
	
	void OnDisable() {
		PlayerPrefs.SetInt("LevelUpReward", 0);
		PlayerPrefs.SetInt("RankUpReward", 0);

		GameManager.GameComplete(0);
	}
}
