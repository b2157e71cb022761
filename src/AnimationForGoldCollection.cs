/*
 * Plays the gold-collection animation on demand and returns it to rest: EnableAnim turns the
 * Animator on and plays "GoldCollectionAnim", while DisableAnim, or any frame with the Animator
 * off, stops playback and resets scale to 1.
 */
using UnityEngine;

public class AnimationForGoldCollection : MonoBehaviour
{
	public static AnimationForGoldCollection instance;
	private Animator anim;
	public RectTransform rectTransform;

	void Start ()
	{
		instance = this;
		rectTransform.localScale = new Vector3 (1f, 1f, 1f);
		anim = GetComponent<Animator> ();
	}

	void Update ()
	{
		if (!anim.enabled) {
			anim.StopPlayback ();
			anim.enabled = false;
			rectTransform.localScale = new Vector3 (1f, 1f, 1f);
		}
	}

	public void EnableAnim ()
	{
		anim.enabled = true;
		anim.Play ("GoldCollectionAnim");
	}

	public void DisableAnim ()
	{
		anim = GetComponent<Animator> ();
		anim.StopPlayback ();
		anim.enabled = false;
		rectTransform.localScale = new Vector3 (1f, 1f, 1f);
	}
}
