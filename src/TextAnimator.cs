/*
 * Animates a numeric Text label on the named objects. While the component is enabled, each frame
 * starts a coroutine that rolls random numbers below the target. When 15 s of frame time have
 * added up, the coroutine writes the target itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextAnimator : MonoBehaviour {

	public static TextAnimator instance;

	private float textValue;
	private float elapsedTime;

	private bool breakLoop;
	private bool start;

	void OnEnable()
	{
		// Resetting elapsedTime lets each enable run the 15 s animation again.
		elapsedTime = 0;
		breakLoop = false;
		start = true;
	}

	void OnDisable()
	{
		breakLoop = false;
		start = false;
	}

	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		// The label must hold an integer string, or Convert.ToInt32 throws; values above 99999 are
		// capped.
		if(System.Convert.ToInt32(gameObject.GetComponent<Text>().text) > 99999)
		{
			 gameObject.GetComponent<Text>().text = "99999";
		}

		if(gameObject.name.Equals("RewardText") && !breakLoop && start)
		{
			LerpMyValue(PlayerPrefs.GetInt("LevelUpReward"));
		}
		if(gameObject.name.Equals("MoneyLabel") && !breakLoop && start)
		{
			LerpMyValue(GameManager.totalMoney);
		}
		if(gameObject.name.Equals("RankRewardText") && !breakLoop && start)
		{
			LerpMyValue(PlayerPrefs.GetInt("RankUpReward"));
		}
	}

	IEnumerator SmoothOut(int finish)
	{
        gameObject.GetComponent<Text>().text = textValue.ToString();

        // elapsedTime is shared by every running coroutine, so they all stop once 15 s of frame time
        // has accumulated.
        while (elapsedTime < 15f)
		{
			elapsedTime += Time.deltaTime;
			// Random.Range with ints excludes finish, so a finish of 0 always yields 0.
			textValue = UnityEngine.Random.Range(0,finish);
			yield return new WaitForEndOfFrame();
		}

		gameObject.GetComponent<Text>().text = finish.ToString();
	}

	public float LerpMyValue(int finish)
	{
		StartCoroutine(SmoothOut(finish));
		return textValue;
	}
}
