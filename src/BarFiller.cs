/*
 * Builds segmented stat bars by instantiating filler prefabs under RectTransforms. On Start,
 * objects named "Bar c1" to "Bar c7" or "Bar w1" to "Bar w7" get 1, 2, 3, 5, 7, 10 or 15 segments:
 * the c set uses fillerImage[1] into rectTransform[7..13], and the w set uses fillerImage[0] into
 * rectTransform[0..6]. When the selected car index is above 6 and a gun is selected, FillBarBig
 * runs first and fills the larger bars in rectTransform[14] and [15]. The inspector arrays must
 * cover every index used here.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarFiller : MonoBehaviour
{
	public static BarFiller instance;
	public GameObject[] bars;
	public GameObject[] fillerImage;
	public RectTransform[] rectTransform;

	void Awake ()
	{
		instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		if (GameManager.getUserSelectedCAR () > 6 && GameManager.getUserSelectedGUN () > -1) {
			FillBarBig ();
		}
		foreach (GameObject obj in bars) {
			switch (obj.name) {
			case "Bar c1":
				FillBar (1, fillerImage [1], rectTransform [7]);
				break;
			case "Bar c2":
				FillBar (2, fillerImage [1], rectTransform [8]);
				break;
			case "Bar c3":
				FillBar (3, fillerImage [1], rectTransform [9]);
				break;
			case "Bar c4":
				FillBar (5, fillerImage [1], rectTransform [10]);
				break;
			case "Bar c5":
				FillBar (7, fillerImage [1], rectTransform [11]);
				break;
			case "Bar c6":
				FillBar (10, fillerImage [1], rectTransform [12]);
				break;
			case "Bar c7":
				FillBar (15, fillerImage [1], rectTransform [13]);
				break;
			case "Bar w1":
				FillBar (1, fillerImage [0], rectTransform [0]);
				break;
			case "Bar w2":
				FillBar (2, fillerImage [0], rectTransform [1]);
				break;
			case "Bar w3":
				FillBar (3, fillerImage [0], rectTransform [2]);
				break;
			case "Bar w4":
				FillBar (5, fillerImage [0], rectTransform [3]);
				break;
			case "Bar w5":
				FillBar (7, fillerImage [0], rectTransform [4]);
				break;
			case "Bar w6":
				FillBar (10, fillerImage [0], rectTransform [5]);
				break;
			case "Bar w7":
				FillBar (15, fillerImage [0], rectTransform [6]);
				break;
			default:
				break;
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{

	}

	/// <summary>
	/// Each call adds repetitions children under the target and never clears the existing ones;
	/// zero or negative repetitions add nothing.
	/// </summary>
	public void FillBar (int repetitions, GameObject filler, RectTransform rectTransform)
	{
		for (int i = 0; i < repetitions; i++) {
			Instantiate (filler, rectTransform);
		}
	}

	public void FillBarBig ()
	{
		// Both tag lookups are taken once before the loop, so fillers instantiated inside it are
		// not in these arrays and survive the Destroy calls below.
		GameObject[] strengthBars = GameObject.FindGameObjectsWithTag ("StrengthBarFiller");
		GameObject[] accuracyBars = GameObject.FindGameObjectsWithTag ("AccuracyBarFiller");
		for (int i = 0; i < 14; i += 1) {
			
			// For the same index the car check wins over the gun check. Car indices 7 to 13 give
			// 1, 2, 3, 5, 7, 9 or 11 strength segments (car 10 gets 5), and gun indices 0 to 6
			// give the same series of accuracy segments.
			if (PurchaseManager.instance.IsCarSelected (i)) {
				foreach (GameObject go in strengthBars) {
					Destroy (go);
				}
				switch (i) {
				case 7:
					FillBar (1, fillerImage [3], rectTransform [15]);
					break;
				case 8:
					FillBar (2, fillerImage [3], rectTransform [15]);
					break;
				case 9:
					FillBar (3, fillerImage [3], rectTransform [15]);
					break;
				case 10:
					FillBar (5, fillerImage [3], rectTransform [15]);
					break;
				case 11:
					FillBar (7, fillerImage [3], rectTransform [15]);
					break;
				case 12:
					FillBar (9, fillerImage [3], rectTransform [15]);
					break;
				case 13:
					FillBar (11, fillerImage [3], rectTransform [15]);
					break;
				default:
					break;
				}
			} else if (PurchaseManager.instance.IsGunSelected (i)) {
				foreach (GameObject go in accuracyBars) {
					Destroy (go);
				}
				switch (i) {
				case 0:
					FillBar (1, fillerImage [2], rectTransform [14]);
					break;
				case 1:
					FillBar (2, fillerImage [2], rectTransform [14]);
					break;
				case 2:
					FillBar (3, fillerImage [2], rectTransform [14]);
					break;
				case 3:
					FillBar (5, fillerImage [2], rectTransform [14]);
					break;
				case 4:
					FillBar (7, fillerImage [2], rectTransform [14]);
					break;
				case 5:
					FillBar (9, fillerImage [2], rectTransform [14]);
					break;
				case 6:
					FillBar (11, fillerImage [2], rectTransform [14]);
					break;
				default:
					break;
				}
			}
		}
	}
}
