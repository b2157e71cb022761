using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's car. It takes the selected car and gun, keeps the health that the car and the
/// health upgrade give, picks up the power-up icons and ends the run when no health is left.
/// </summary>
public class PlayerScript : MonoBehaviour
{
	public static PlayerScript instance;
	public Image healthImg;
	public float progressbarvalue;
	public float newValue;
	public int damage;
	public GameObject speedx2CarEffectObject;
	public Sprite[] speedx2CarEffect;
	public GameObject singleBullet;
	public GameObject doubleBullet;
	public GameObject playerShadowObject;
	public Sprite[] itemArray;
	// Full health of cars 7 to 13: five points for each filler of the shop's strength bar.
	int[] carHealth = { 5, 10, 15, 25, 35, 45, 55 };
	int health = 1;

	void Awake ()
	{
		instance = this;
	}

	void Update ()
	{
		// Between runs the car is kept at full health, so every run starts with it.
		if (GameManager.isGameOver) {
			userCarDependentHealth ();
		}
	}

	public void purchaseCarAndWeapon ()
	{
		GetComponent<SpriteRenderer> ().sprite = itemArray [GameManager.playerSelectedCar];
		// Guns 0 to 3 have a single barrel and 4 to 6 a double one, as BulletScript fires them.
		bool isDouble = GameManager.playerSelectedGun > 3;
		singleBullet.SetActive (!isDouble);
		doubleBullet.SetActive (isDouble);
		if (GameManager.playerSelectedGun >= 0) {
			(isDouble ? doubleBullet : singleBullet).GetComponent<SpriteRenderer> ().sprite = itemArray [GameManager.playerSelectedGun];
		}
	}

	public void userCarDependentHealth ()
	{
		damage = health = FullHealth (GameManager.GetPowerUpValue ("health"));
		progressbarvalue = newValue = 1f;
		healthImg.fillAmount = 1f;
	}

	// Each health upgrade level adds 10%.
	int FullHealth (int healthLevel)
	{
		return Mathf.CeilToInt (carHealth [GameManager.playerSelectedCar - 7] * (1f + healthLevel / 10f));
	}

	public void reducePlayerHealth (int value)
	{
		damage -= value;
		newValue = Mathf.Clamp ((float)damage / health, 0f, 1f);
		SmoothOutTransition (false, 0);
		if (damage <= 0 && !GameManager.isGameOver) {
			Instantiate (GamePlayManager.instance.explosionObject, transform.position, transform.rotation);
			if (GameManager.isSoundOnOff () && (GeneralFunctions.instance.blastCarSound)) {
				AudioSource.PlayClipAtPoint (GeneralFunctions.instance.blastCarSound, Camera.main.transform.position);
			}
			// GeneralFunctions.gameOver shows all of these again.
			GetComponent<SpriteRenderer> ().enabled = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			singleBullet.GetComponent<SpriteRenderer> ().enabled = false;
			doubleBullet.GetComponent<SpriteRenderer> ().enabled = false;
			playerShadowObject.SetActive (false);
			GeneralFunctions.instance.StartCoroutine ("gameOver");
		}
	}

	/// <summary>
	/// Moves the health bar to newValue over the next frames. With refill (the health power-up) the
	/// car first gets its full health for the given health upgrade level.
	/// </summary>
	public void SmoothOutTransition (bool refill, int healthLevel)
	{
		if (refill) {
			damage = health = FullHealth (healthLevel);
			newValue = 1f;
		}
		StopCoroutine ("MoveHealthBar");
		StartCoroutine ("MoveHealthBar");
	}

	IEnumerator MoveHealthBar ()
	{
		while (progressbarvalue != newValue) {
			progressbarvalue = Mathf.MoveTowards (progressbarvalue, newValue, Time.deltaTime * 2f);
			healthImg.fillAmount = progressbarvalue;
			yield return null;
		}
	}

	private void OnTriggerEnter2D (Collider2D other)
	{
		switch (other.gameObject.name) {
		case "MegnetIcon":
			GamePlayManager.instance.StartCoroutine ("waitForMagnetEffect");
			break;
		case "HealthIcon":
			SmoothOutTransition (true, GameManager.GetPowerUpValue ("health"));
			break;
		case "Speedx2Icon":
			GamePlayManager.instance.speedx2EffectPowerup ();
			break;
		case "BombIcon":
			GamePlayManager.instance.StartCoroutine ("waitForBumbEffect");
			break;
		case "Speedx1Icon":
			GamePlayManager.instance.StartCoroutine ("waitForRandomPowerCollect");
			break;
		case "RoofGunIcon":
			GamePlayManager.instance.StartCoroutine ("waitForRoofGunFire");
			break;
		default:
			return;
		}
		Destroy (other.gameObject);
	}
}
