/*
 * Controls one enemy car. It picks a random look, derives hit points from the car index and the
 * player's gun, and counts bullet hits down. On destruction it plays effects, drops cash or
 * power-ups and advances quest counters, and every destroyed car removes itself from
 * GamePlayManager.enemyCarArrayList before its delayed Destroy. GameManager flags polled in Update
 * can force a health recompute after a gun change, remove the car outright, or blow it up through
 * a bomb path that drops cash but does not add to totalEnemyDestroy.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
	public static EnemyScript instance;
	public GameObject enemyObject;
	public GameObject healthObject;
	public GameObject emptyObject;
	public GameObject shadowObject;
	public Sprite[] totalSpriteRanderer;
	public Sprite[] totalShadowSprite;
	public int damageAdder;
	public int dividentNo;
	public int carNo;
	int gunNo;
	bool dropsExtraCash;
	bool isBlast;
	public int damage = 3;
	void Awake ()
	{
		instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		// One random index picks both the body and the shadow sprite, so totalShadowSprite needs
		// at least as many entries as totalSpriteRanderer.
		carNo = Random.Range (0, totalSpriteRanderer.Length);
		enemyObject.GetComponent<SpriteRenderer> ().sprite = totalSpriteRanderer [carNo];
		shadowObject.GetComponent<SpriteRenderer> ().sprite = totalShadowSprite [carNo];

		SetEnemyCarHealth (GameManager.getUserSelectedGUN ());
	}

	/// <summary>
	/// damage holds the hits remaining, not damage dealt; for example, gun 3 with car 5 gives 4 + 4
	/// = 8 before GameManager's adder. An unknown gun keeps the previous damageAdder.
	/// </summary>
	public void SetEnemyCarHealth (int selectedGun)
	{
		switch (selectedGun) {
		case 0:
			damageAdder = 0;
			break;
		case 1:
			damageAdder = 0;
			break;
		case 2:
			damageAdder = 1;
			break;
		case 3:
			damageAdder = 4;
			break;
		case 4:
			damageAdder = 6;
			break;
		case 5:
			damageAdder = 8;
			break;
		case 6:
			damageAdder = 14;
			break;
		default:
			break;
		}
		// Car indices above 9 match no branch, so damage keeps its current value before the adder
		// is added.
		if (carNo < 5) {
			damage = 2 + damageAdder;
		} else if (carNo < 8 && carNo > 4) {
			damage = 4 + damageAdder;
		} else if (carNo == 8) {
			damage = 8 + damageAdder;
		} else if (carNo == 9) {
			damage = 10 + damageAdder;
		}
		damage += GameManager.GetEnemyCarHealthAdder ();
		// dividentNo keeps the full value as the denominator for the health bar ratio.
		dividentNo = damage;
		dropsExtraCash = false;
		isBlast = false;
		// Each car keeps the gun it was set for, so every car recomputes once per gun change.
		// Recomputing resets damage to full.
		gunNo = selectedGun;

	}

	// Update is called once per frame
	void Update ()
	{
		enemyObject.layer = 0;
		shadowObject.layer = 0;
		// GameManager.check must be set for a gun change to reach cars that already exist.
		if (GameManager.check && gunNo != GameManager.getUserSelectedGUN ()) {
			SetEnemyCarHealth (GameManager.getUserSelectedGUN ());
		}
		if (GameManager.isDestroy) {
			GamePlayManager.instance.enemyCarArrayList.Remove (this.gameObject);
			Destroy (this.gameObject);
		}
		// isBlast makes this path run once per car even if the flag is still set on later frames.
		if (GameManager.isBumbBlast && !isBlast) {
			isBlast = true;
			GamePlayManager.instance.enemyCarArrayList.Remove (this.gameObject);
			// A body sprite named "Enemy11" drops three extra cash objects, four in total.
			if (transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite.name.Equals ("Enemy11")) {
				dropsExtraCash = true;
			}
			transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			emptyObject.SetActive (false);
			if (GameManager.isSoundOnOff () && (GeneralFunctions.instance.blastCarSound)) {
				AudioSource.PlayClipAtPoint (GeneralFunctions.instance.blastCarSound, Camera.main.transform.position);
			}
			GameObject go = Instantiate (GamePlayManager.instance.explosionObject, gameObject.transform.position, gameObject.transform.rotation);
			go.transform.SetParent (gameObject.transform);
			Instantiate (GamePlayManager.instance.powerupObject [2], gameObject.transform.position, gameObject.transform.rotation);
			if (dropsExtraCash) {
				Instantiate (GamePlayManager.instance.powerupObject [2], gameObject.transform.position, gameObject.transform.rotation);
				Instantiate (GamePlayManager.instance.powerupObject [2], gameObject.transform.position, gameObject.transform.rotation);
				Instantiate (GamePlayManager.instance.powerupObject [2], gameObject.transform.position, gameObject.transform.rotation);

			}

			// The one-second delay lets the explosion, parented to this car, play before both are
			// destroyed.
			Destroy (this.gameObject, 1f);

		}
	}

	private void OnTriggerEnter2D (Collider2D other)
	{
		// Bullets are recognised by tag or by the two side-bullet names. Each one is destroyed and
		// takes one point, and the car explodes once damage drops below zero, so a car with damage
		// 8 takes 9 hits.
		if ((other.gameObject.tag.Equals ("bullet") || other.gameObject.name.Equals ("Leftbullet") || other.gameObject.name.Equals ("Rightbullet"))) {
			emptyObject.SetActive (true);
			damage--;
			Destroy (other.gameObject);
			if (damage <= -1) {
				explosenBlastEffect ();
			}
			// This runs after the explode check; at -1 it returns early, so the bar stays at 0
			// from the previous hit.
			reduceHealthBar ();

		} else if (other.gameObject.tag.Equals ("Player") && !GamePlayManager.instance.speedx2Effect.activeSelf) {
			if (PlayerPrefs.GetInt ("Vibrate") == 1) {
				Vibrations.Vibrate (50);
			}
			explosenBlastEffect ();
			if (carNo <= 7) {
				PlayerScript.instance.reducePlayerHealth (1);
			} else if (carNo == 8) {
				PlayerScript.instance.reducePlayerHealth (2);
			} else if (carNo == 9) {
				PlayerScript.instance.reducePlayerHealth (3);
			}
		} else if (other.gameObject.name.Equals ("BombEffect") || other.gameObject.name.Equals ("Speedx2Effect")) {
			explosenBlastEffect ();
		}
	}

	void reduceHealthBar ()
	{
		if (damage < 0) {
			return;
		}
		// Example: 3 hits left out of 8 scales the bar to 0.375 on x.
		float healthRatio = (float)damage / dividentNo;
		healthObject.transform.localScale = new Vector2 (healthRatio, 1);
	}

	public void explosenBlastEffect ()
	{

		transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled = false;
		GetComponent<BoxCollider2D> ().enabled = false;
		emptyObject.SetActive (false);
		shadowObject.SetActive (false);
		GameObject go = Instantiate (GamePlayManager.instance.explosionObject, gameObject.transform.position, gameObject.transform.rotation);
		go.transform.SetParent (gameObject.transform);
		if (GameManager.isSoundOnOff () && (GeneralFunctions.instance.blastCarSound)) {
			AudioSource.PlayClipAtPoint (GeneralFunctions.instance.blastCarSound, Camera.main.transform.position);
		}
		// Every 30th destroyed car, counted in GameManager, adds 10 to totalBonus.
		GameManager.totalEnemyDestroy++;
		if (GameManager.totalEnemyDestroy % 30 == 0) {
			GameManager.totalBonus += 10;
		}
		// Range(0, 50) returns 0 to 49, so each power-up value has a 1 in 50 chance.
		// GeneralFunctions flags allow only one pending icon of each gated kind, and a blocked
		// draw falls through to the plain cash drop; health has no gate.
		int random = UnityEngine.Random.Range (0, 50);
		if (random == 5 && !GeneralFunctions.instance.isMagnetPowerup) {
			GameObject magnetIcon = Instantiate (GamePlayManager.instance.powerupObject [1], gameObject.transform.position, gameObject.transform.rotation);
			magnetIcon.name = "MegnetIcon";
			GeneralFunctions.instance.isMagnetPowerup = true;
		} else if (random == 10)
		{
			GameObject healthIcon = Instantiate (GamePlayManager.instance.powerupObject [0], gameObject.transform.position, gameObject.transform.rotation);
			healthIcon.name = "HealthIcon";
		}
		else if (random == 15 && !GeneralFunctions.instance.isBoosterPowerup && !GeneralFunctions.instance.isSpeedx1Powerup) {
			GameObject speederIcon = Instantiate (GamePlayManager.instance.powerupObject [3], gameObject.transform.position, gameObject.transform.rotation);
			speederIcon.name = "Speedx2Icon";
			GeneralFunctions.instance.isBoosterPowerup = true;
		} else if (random == 20 && !GeneralFunctions.instance.isBombPowerup) {
			GameObject bombIcon = Instantiate (GamePlayManager.instance.powerupObject [4], gameObject.transform.position, gameObject.transform.rotation);
			bombIcon.name = "BombIcon";
			GeneralFunctions.instance.isBombPowerup = true;
		} else if (random == 25 && !GeneralFunctions.instance.isSpeedx1Powerup && !GeneralFunctions.instance.isBoosterPowerup) {
			GameObject speedx1Icon = Instantiate (GamePlayManager.instance.powerupObject [5], gameObject.transform.position, gameObject.transform.rotation);
			speedx1Icon.name = "Speedx1Icon";
			GeneralFunctions.instance.isSpeedx1Powerup = true;
		} else if (random == 30 && !GeneralFunctions.instance.isRoofGunPowerup)
		{
			GameObject roofGunIcon = Instantiate (GamePlayManager.instance.powerupObject [6], gameObject.transform.position, gameObject.transform.rotation);
			roofGunIcon.name = "RoofGunIcon";
			GeneralFunctions.instance.isRoofGunPowerup = true;
		}
		else {
			Instantiate (GamePlayManager.instance.powerupObject [2], gameObject.transform.position, gameObject.transform.rotation);
		}
		// Quest1 advances only for the car that matches the current quest1 stage: stages 0 to 2
		// for car 3, 3 or 4 for car 5, and 5 or 6 for car 9.
		if (carNo == 3) {
			GameManager.SetQuestProgress ("destroyedTaxi", GameManager.FetchQuestProgress ("destroyedTaxi") + 1);
			if (GeneralFunctions.instance.quest1 == 0 || GeneralFunctions.instance.quest1 == 1 || GeneralFunctions.instance.quest1 == 2) {
				GameManager.SetQuestProgress ("Quest1", GameManager.FetchQuestProgress ("Quest1") + 1);
			}
		}
		if (carNo == 5) {
			GameManager.SetQuestProgress ("destroyedYellowCar", GameManager.FetchQuestProgress ("destroyedYellowCar") + 1);
			if (GeneralFunctions.instance.quest1 == 3 || GeneralFunctions.instance.quest1 == 4 ) {
				GameManager.SetQuestProgress ("Quest1", GameManager.FetchQuestProgress ("Quest1") + 1);
			}
		}
		// Larger cars add cash on top of the drop above: one for indices 5 to 7, two for 8 and
		// three for 9.
		if (carNo < 8 && carNo > 4) {
			Instantiate (GamePlayManager.instance.powerupObject [2], gameObject.transform.position, gameObject.transform.rotation);
		} else if (carNo == 8) {
			Instantiate (GamePlayManager.instance.powerupObject [2], gameObject.transform.position, gameObject.transform.rotation);
			Instantiate (GamePlayManager.instance.powerupObject [2], gameObject.transform.position, gameObject.transform.rotation);
		} else if (carNo == 9) {
			GameManager.SetQuestProgress ("destroyedTrucks", GameManager.FetchQuestProgress ("destroyedTrucks") + 1);
			if (GeneralFunctions.instance.quest1 == 5 || GeneralFunctions.instance.quest1 == 6) {
			
				GameManager.SetQuestProgress ("Quest1", GameManager.FetchQuestProgress ("Quest1") + 1);
			}
			Instantiate (GamePlayManager.instance.powerupObject [2], gameObject.transform.position, gameObject.transform.rotation);
			Instantiate (GamePlayManager.instance.powerupObject [2], gameObject.transform.position, gameObject.transform.rotation);
			Instantiate (GamePlayManager.instance.powerupObject [2], gameObject.transform.position, gameObject.transform.rotation);
		}
		GamePlayManager.instance.enemyCarArrayList.Remove (this.gameObject);
		Destroy (this.gameObject, 1f);
	}

}
