using UnityEngine;

/// <summary>
/// A missile volley. Its children carry EachMissileScript, which calls here when one hits the player.
/// </summary>
public class MissileScript : MonoBehaviour
{
	public void blastMissile (Transform missile)
	{
		GameObject go = Instantiate (GamePlayManager.instance.explosionObject, missile.position, missile.rotation);
		go.transform.SetParent (missile);
		if (GameManager.isSoundOnOff () && (GeneralFunctions.instance.blastCarSound)) {
			AudioSource.PlayClipAtPoint (GeneralFunctions.instance.blastCarSound, Camera.main.transform.position);
		}
		// The delay lets the parented explosion play. It is destroyed with the missile.
		Destroy (missile.gameObject, 1f);
	}
}
