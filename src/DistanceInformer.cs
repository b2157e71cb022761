/*
 * Drives the level progress indicator. A car icon advances each frame while the run is moving; on
 * reaching local x 290 it spawns the finish flag once and stops movement. SetCarPosition restores
 * the start position captured in Start and re-arms the flag spawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistanceInformer : MonoBehaviour
{
	public static DistanceInformer instance;
	public GameObject flagObject;
	public GameObject flagObjects;
	public Image car;
	public Sprite[] carSprites;
	public float speed;
	public Text baseLevel;
	public Text nextLevel;
	public Vector3 pos;
	private bool spawnFlag;
	public float xPosi;
	public float yPosi;

	// Use this for initialization
	void Start ()
	{
		instance = this;
		speed = 10;
		pos = car.rectTransform.localPosition;
		xPosi = pos.x;
		yPosi = pos.y;
		SetCarPosition ();
		// The sprite index is playerSelectedCar minus 7, so car 7 uses carSprites[0].
		car.sprite = carSprites [GameManager.playerSelectedCar - 7];

	}

	public void SetCarPosition ()
	{
		car.rectTransform.localPosition = pos;
		spawnFlag = false;
	}

	// Update is called once per frame
	void Update ()
	{
		if (!GameManager.isGameOver) {

			car.sprite = carSprites [GameManager.playerSelectedCar - 7];
			if (GameManager.totalDistance > 0 && car.rectTransform.localPosition.x < 290 && GameManager.isTabToStart&& GameManager.moveCar) {
				// With speed 10 the step is 20 units per second, or 40 when IsSpeed2x doubles it.
				car.rectTransform.Translate (Vector2.up * Speed () * Time.deltaTime * 2);
			}
			if (car.rectTransform.localPosition.x >= 290 && !spawnFlag) {
				GameManager.moveCar = false;
				flagObjects = Instantiate (flagObject);
				flagObjects.layer = 1;
				if (GameManager.isGameOver) {
					Destroy (flagObjects);
				}
				spawnFlag = true;
			}
			baseLevel.text = "Level" + "\n" + PlayerPrefs.GetInt ("Level");
			nextLevel.text = "Level" + "\n" + (PlayerPrefs.GetInt ("Level") + 1).ToString ();


		}
	}

	float Speed ()
	{
		float multiplier = 1;
		if (GameManager.IsSpeed2x ()) {
			multiplier = 2;
		}
		return speed * multiplier;
	}
}
