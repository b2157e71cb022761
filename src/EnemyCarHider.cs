/*
 * Deactivates any object tagged "enemy" that enters this trigger and records a hit.
 */
using UnityEngine;

public class EnemyCarHider : MonoBehaviour
{
	public bool hit;

	private void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag.Equals ("enemy")) {
			hit = true;
			other.gameObject.SetActive (false);
		}

	}
}
