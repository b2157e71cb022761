/*
 * Tracks rank progress from total distance, where rank n needs 50·n distance. Each frame it stores
 * the fill fraction, shows the rank, and opens the rank-up panel when GameManager reports it ready
 * and no rank-up is flagged.
 */
using UnityEngine.UI;
using UnityEngine;

public class RankMaster : MonoBehaviour
{
	public static RankMaster instance;
	public GameObject rankUpPanel;

	public int currentRank;
	public int totalDistance;
	public int distanceToNextRank;
	public float fillAmount;
	public Text rank;
	public Button[] gameOverButtons;



	void Awake()
	{
		instance = this;
	}

    void Start()
	{
		FetchTotalDistance ();
		SetImageFillAmount();
		SetRank ();
	}

	void Update()
	{
		SetImageFillAmount();
		SetRank();
		// PanelReady(0) is called before opening, so the panel opens once per ready signal.
		if (GameManager.IsPanelReady () && !GameManager.IsRankUp ()) {
			GameManager.PanelReady (0);
			RankUp ();
		}
	}

	public void SetImageFillAmount()
	{
		// At rank 3 the target is 150: distance 75 stores 0.5; distance 180 gives 1.2, so the
		// game-over buttons lock, 0.2 is stored as extra and the fill is set to 1.
		float fillPercent = (float)FetchTotalDistance () / (50f * FetchCurrentRank ());
		float additionFillPercent = 0;
		if (FetchTotalDistance () > 0 && FetchTotalDistance () < SetDistanceForRankUp ()) {
			PlayerPrefs.SetFloat ("RankFillAmount", fillPercent);
		} else if (fillPercent >= 1.0f) {
			gameOverButtons[0].interactable = false;
			gameOverButtons[1].interactable = false;

			additionFillPercent = fillPercent - 1f;
			PlayerPrefs.SetFloat ("RankFillAmountExtra", additionFillPercent);
			PlayerPrefs.SetFloat ("RankFillAmount", 1);
		}
		if (GameManager.IsRankUp ()) {
			PlayerPrefs.SetFloat ("RankFillAmount", additionFillPercent);
		}

	}

	public void RankUp()
	{
		rankUpPanel.SetActive (true);
	}
	public int SetDistanceForRankUp()
	{
      return Mathf.CeilToInt(50f * FetchCurrentRank());
	}

	public int FetchTotalDistance()
	{
		return GameManager.GetTotalDistance ();
	}

	public int FetchCurrentRank()
	{
		return PlayerPrefs.GetInt("CurrentRank");
	}

	public void SetRank()
	{
		rank.text = FetchCurrentRank().ToString();
	}
		


}
