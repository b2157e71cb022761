/*
 * Chooses the bullet visual for the selected gun once at Start, and removes the bullet when
 * GameManager's destroy flag is raised. Guns 0 to 3 show the single bullet with sprites 0 to 3,
 * and guns 4 to 6 show the double bullet with sprites 1 to 3 on both children.
 */
using System.Collections.Generic;
using UnityEngine;

public class BulletScript : MonoBehaviour
{
	public Sprite[] bulletSprite;
	public GameObject singleBullet;
	public GameObject doubleBullet;


	// Use this for initialization
	void Start ()
	{
		switch (GameManager.getUserSelectedGUN ()) {
		case 0:
			ActivateSingleBullet (0);
			break;
		case 1:
			ActivateSingleBullet (1);
			break;
		case 2:
			ActivateSingleBullet (2);
			break;
		case 3:
			ActivateSingleBullet (3);
			break;
		case 4:
			ActivateDoubleBullet (1);
			break;
		case 5:
			ActivateDoubleBullet (2);
			break;
		case 6:
			ActivateDoubleBullet (3);
			break;

		// Any other gun index changes neither object, leaving both as the prefab has them.
		default:
			break;
		}

	}
	// Update is called once per frame


	void Update ()
	{
		// The bullet leaves GamePlayManager's list before Destroy, so the list does not keep the
		// removed object.
		if (GameManager.isDestroy) {
			GamePlayManager.instance.bulletArrayList.Remove (this.gameObject);
			Destroy (this.gameObject);
		}
	}

	public void ActivateSingleBullet (int bulletSpriteIndex)
	{
		singleBullet.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = bulletSprite [bulletSpriteIndex];
		singleBullet.SetActive (true);
		doubleBullet.SetActive (false);
	}

	public void ActivateDoubleBullet (int bulletSpriteIndex)
	{
		doubleBullet.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = bulletSprite [bulletSpriteIndex];
		doubleBullet.transform.GetChild (1).GetComponent<SpriteRenderer> ().sprite = bulletSprite [bulletSpriteIndex];
		doubleBullet.SetActive (true);
		singleBullet.SetActive (false);
	}
}
