/*
 * Damages the player by 3 once per missile, hiding this sprite and having the parent MissileScript
 * blast at its position.
 */
using UnityEngine;

public class EachMissileScript : MonoBehaviour
{
	public bool hit;

	private void OnTriggerEnter2D (Collider2D other)
	{
		if ((other.gameObject.tag.Equals ("Player")) && !hit) {
			hit = true;
			gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			gameObject.GetComponentInParent<MissileScript> ().blastMissile (gameObject.transform);
			PlayerScript.instance.reducePlayerHealth (3);
		}

	}
}
