/*
 * Shows RankMaster's current rank each frame under a fixed caption.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankPanelScript : MonoBehaviour {

	public Text rank;
	public Text information;

	void Start()
	{
		SetTextDetails ();
	}

	void Update()
	{
		SetTextDetails ();
	}
    public void SetTextDetails()
	{
		rank.text = RankMaster.instance.FetchCurrentRank().ToString();
		information.text = "YOUR  RANK";
	}
}
