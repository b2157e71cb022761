/*
 * Finish-line flag that acts on the first player contact. It advances the saved Level, raises
 * Quest2 while quest2 is 0 or 1, opens panel 14 and reports GameComplete(1), then removes itself.
 */
using UnityEngine;

public class FlagForGameOver : MonoBehaviour
{

	public bool hit;

	private void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag.Equals ("Player") && !hit) {
			
			if(GeneralFunctions.instance.popupBG[1].activeSelf)
			{
				GeneralFunctions.instance.popupBG[1].SetActive(false);
			}
			hit = true;
			gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level") + 1);
			// Each flag reached lowers the shared indicator speed by 0.1 until
			// DistanceInformer.Start sets it back to 10.
			DistanceInformer.instance.speed = DistanceInformer.instance.speed - 0.1f;

			if (GeneralFunctions.instance.quest2 == 0 || GeneralFunctions.instance.quest2 == 1) {
				GameManager.SetQuestProgress ("Quest2", GameManager.FetchQuestProgress ("Quest2") + 1);
			}
			PurchaseManager.instance.ActivatePanel (14);
			PlayerScript.instance.damage = PlayerScript.instance.damage - 100;
			PlayerScript.instance.reducePlayerHealth (1);
			GameManager.GameComplete (1);
			Destroy (gameObject);
		}
	}

}
