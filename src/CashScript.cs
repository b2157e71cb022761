/*
 * Coin pickup that pops out with a random launch, can be pulled toward the player car by a magnet
 * trigger, and pays out when it touches the player. Start gives it a sideways velocity of -2.5 to
 * 2.5 and an upward one of 3 to 5; Update deletes it below y -10 and keeps x within -2.5 to 2.5.
 */
using UnityEngine;

public class CashScript : MonoBehaviour
{
	private bool isMagnetDetect;

	// Use this for initialization
	void Start ()
	{
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (Random.Range (-2.5f, 2.5f), Random.Range (3f, 5f));
		isMagnetDetect = false;
	}

	// Update is called once per frame
	void Update ()
	{
		if (transform.position.y < -10) {
			Destroy (gameObject);
		}
		if (isMagnetDetect) {
			transform.position = Vector2.MoveTowards (transform.position, GamePlayManager.instance.playerCar.transform.position, GameManager.magnetMagnetingSpeed * Time.deltaTime);	
		}
		if (transform.position.x < -2.5f) {
			transform.position = new Vector2 (-2.5f, transform.position.y);
		} else if (transform.position.x > 2.5f) {
			transform.position = new Vector2 (2.5f, transform.position.y);
		}
	}

	private void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag.Equals ("Player") && !GameManager.isGameOver) {
			AnimationForGoldCollection.instance.EnableAnim ();
			if (GameManager.isSoundOnOff () && (GeneralFunctions.instance.cashCollectedSound)) {
				AudioSource.PlayClipAtPoint (GeneralFunctions.instance.cashCollectedSound, Camera.main.transform.position);
			}
			// Each coin pays 5 plus the gold power-up value plus the money adder.
			GameManager.totalMoney = GameManager.totalMoney + 5 + GameManager.GetPowerUpValue ("gold") + GameManager.GetMoneyAdder ();
			Destroy (gameObject);
		}
		if (other.gameObject.name.Equals ("MagnetEffect")) {
			// Zeroing velocity and gravity hands movement over to the MoveTowards step in Update.
			GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
			GetComponent<Rigidbody2D> ().gravityScale = 0;
			isMagnetDetect = true;
		}
	}

	private void OnTriggerStay2D (Collider2D other)
	{
		if (other.gameObject.name.Equals ("MagnetEffect")) {
			if (gameObject.transform.position == other.gameObject.transform.position) {
				Destroy (gameObject);
			}
		}
	}
}
