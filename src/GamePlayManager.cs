/*
 * Runs one endless-road run. Update scrolls the road segments, an optional bridge, enemy cars and
 * player bullets each frame, destroys them past fixed y limits, and makes the player's car follow
 * a horizontal drag. Spawning and timed effects run as coroutines started by name. Each one
 * reschedules itself by calling StartCoroutine on its own name, so StopCoroutine with that name
 * ends the loop. Speeds, the game-over and touch flags, and power-up durations are statics on
 * GameManager. Other scripts reach this one through the static instance, which Start sets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GamePlayManager : MonoBehaviour {

	/// <summary>
	/// Assigned in Start after the first-run defaults are written, so it is null before Start runs.
	/// </summary>
	public static GamePlayManager instance;
	public GameObject[] powerupObject;
	public GameObject[] randomPowerup;
	public GameObject parentPlayerCar,playerCar,roadObject,enemyCarObject,bulletObject,explosionObject,magnetEffect,obstructObject,missileObject,roofGun,roofBullet,bombEffect,speedx2Effect,bridgeObject;
	[HideInInspector]
	public GameObject tempBridgeObject,tempRoadBlockObject;
	public Transform demoBulletObject,directionLeft,directionRight;

	/// <summary>
	/// Untyped lists of live clones that Update moves each frame, cast back to GameObject on use.
	/// Road blocks, the bridge, missiles and roof bullets are not tracked here.
	/// </summary>
	public ArrayList enemyCarArrayList,bulletArrayList,roadArrayList;

	public AudioClip gunFireSound,busterSound,missileSound,carUnlockSound;

	/// <summary>
	/// playerPosX.x is the car's target x, kept within -2.28 to 2.28; its y and z are set once in
	/// Start.
	/// </summary>
	public Vector3 playerPosX, previousPosition, currentpos;
	/// <summary>
	/// roadPosY is where landRoadCreated places the next segment. savedEnemySpeed and
	/// savedRoadSpeed hold the speeds to restore after the speed boost.
	/// </summary>
	float roadPosY,prevBlockPosi,savedEnemySpeed,savedRoadSpeed,prevEnemyCarPos,deltaMousePos;
	bool flag;
	GameObject exitPanel;
	/// <summary>
	/// Seconds between player bullets; it stays 0 until bulletFireRate runs.
	/// </summary>
	float bulletRate;

	void Start () {
		exitPanel = GeneralFunctions.instance.popupBG[13];
		Application.targetFrameRate = 100;

		// On the first run, seeds the unlock conditions and their prices in PlayerPrefs.
		if (GameManager.getFirstRun () == 0)
		{
			PlayerPrefs.SetInt ("ConditionTotalMoney", 5000);
			PlayerPrefs.SetInt ("ConditionTruck", 100);
			PlayerPrefs.SetInt ("ConditionTaxi", 100);
			PlayerPrefs.SetInt ("ConditionYellowCar", 100);
			PlayerPrefs.SetInt ("ConditionBlock", 5);
			PlayerPrefs.SetInt ("ConditionGoldPerRun", 1000);

			PlayerPrefs.SetInt ("ConditionTotalMoneyPrice", 200);
			PlayerPrefs.SetInt ("ConditionTruckPrice", 1000);
			PlayerPrefs.SetInt ("ConditionTaxiPrice", 1000);
			PlayerPrefs.SetInt ("ConditionYellowCarPrice", 1000);
			PlayerPrefs.SetInt ("ConditionBlockPrice", 500);
			PlayerPrefs.SetInt ("ConditionGoldPerRunPrice", 1000);
		}

		instance = this;
		roadArrayList = new ArrayList ();
		enemyCarArrayList = new ArrayList ();
		bulletArrayList = new ArrayList ();
		roadPosY = 0;
		// The car starts centred at x 0.
		playerPosX=new Vector3(0, playerCar.transform.position.y,playerCar.transform.position.z);
		firstTimeRoadCreate ();
		StartCoroutine("enemyCarCreated");
		StartCoroutine("waitForbulletFire");
	}

	void Update () {
		if (!GameManager.isGameOver) {
			// A touch resumes normal time and records the world point. An open exit panel blocks
			// both the touch and dragging.
			if (Input.GetMouseButtonDown(0) && !exitPanel.activeInHierarchy) {
				GameManager.isTabToStart = true;
				Time.timeScale = 1;
				GeneralFunctions.instance.popupBG[1].SetActive(false);
				previousPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			} else
			if(Input.GetMouseButton(0) && !exitPanel.activeInHierarchy){
				currentpos =Camera.main. ScreenToWorldPoint (Input.mousePosition);
				// Dragging is relative: only the change since the last frame is added. A finger
				// moving from 1.0 to 1.3 moves the target 0.3 units.
				deltaMousePos = currentpos.x - previousPosition.x;
				playerPosX.x+=deltaMousePos;
				playerPosX.x = Mathf.Clamp (playerPosX.x,-2.28f,2.28f);
				previousPosition.x = currentpos.x;
			}else 
			if (Input.GetMouseButtonUp(0)) {
				GameManager.isTabToStart = false;
				Time.timeScale = 0.15f;
				GeneralFunctions.instance.popupBG[1].SetActive(true);
				deltaMousePos = 0;
			}
			// The bounds include the edges, so a car clamped to an edge reaches the outer lane.
			if (playerPosX.x >= -2.28f && playerPosX.x <= 2.28f) {
			parentPlayerCar.transform.position = new Vector3(playerPosX.x,playerCar.transform.position.y,playerCar.transform.position.z);
			}

			for (int i = 0; i < roadArrayList.Count; i++) {
				// Every pass snaps the second segment to exactly 38.3 above the first, so the pair
				// stays joined however frame times moved them.
				if (roadArrayList.Count >= 2) {
					GameObject firstRoad = (GameObject)roadArrayList [0];
					GameObject secondRoad = (GameObject)roadArrayList [1];
					secondRoad.transform.position = new Vector3 (secondRoad.transform.position.x,  
						firstRoad.transform.position.y + 38.3f,secondRoad.transform.position.z);
				}
				GameObject roadPrefab = (GameObject)roadArrayList [i];

				// The x part of the step is the segment's own x, which landRoadCreated sets to 0,
				// so only y changes: down roadSpeed units per second.
				roadPrefab.transform.Translate (new Vector2 (roadPrefab.transform.position.x ,
					-Time.deltaTime*GameManager.roadSpeed) );

				if (roadPrefab.transform.position.y < -40f) {
					// The new segment goes 76.6 (two 38.3 lengths) above the removed one, so
					// removing it at -40.2 gives 36.4. It is appended, so this same loop moves it
					// this frame, and it becomes the second segment snapped above the first.
					roadPosY = roadPrefab.transform.position.y+76.6f;
					roadArrayList.Remove (roadPrefab);
					Destroy (roadPrefab);
					landRoadCreated ();
				}	

			}

			//BRIDGE
			if (tempBridgeObject) {
				// While a bridge is on screen, its spawn timer is stopped every frame. Once the
				// bridge passes y -9 it is destroyed and the timer restarts, so the next bridge
				// comes at least 9 seconds later.
				StopCoroutine ("waitForBridgeGenerate");
				tempBridgeObject.transform.Translate (new Vector2 (tempBridgeObject.transform.position.x ,
					-Time.deltaTime*GameManager.roadSpeed) );
				
				if (tempBridgeObject.transform.position.y < -9f) {
					Destroy (tempBridgeObject);
					tempBridgeObject = null;
					StartCoroutine ("waitForBridgeGenerate");
				}	
			}

			for (int j = 0; j < enemyCarArrayList.Count; j++) {

				GameObject enemyPrefab = (GameObject)enemyCarArrayList [j];
				enemyPrefab.transform.Translate (new Vector2 (0, -Time.deltaTime * GameManager.enemyCarSpeed));
				if (enemyPrefab.transform.position.y < -10f) {
					// The index steps back, so the car that shifts into slot j still moves this
					// frame. The bullet loop below does the same.
					enemyCarArrayList.Remove (enemyPrefab);
					Destroy (enemyPrefab);
					j--;
				}
			}

			// Bullets move up at bulletSpeed and are removed above y 5.
			for (int k = 0; k < bulletArrayList.Count; k++) {
				GameObject bulletPrefab = (GameObject)bulletArrayList [k];
				bulletPrefab.transform.Translate (new Vector2 (0, Time.deltaTime * GameManager.bulletSpeed));
				if (bulletPrefab.transform.position.y > 5f) {
					bulletArrayList.Remove (bulletPrefab);
					Destroy (bulletPrefab);
					k--;
				}
			}

			// The magnet effect spins at 500 degrees per second, including while it is inactive.
			magnetEffect.transform.Rotate(0,0,Time.deltaTime*500);
		}
	}
	void firstTimeRoadCreate(){
		// Lays the first two segments at y 0 and 30; Update then pulls the second one up to 38.3.
		for (int i = 0; i <2; i++) {
			landRoadCreated ();
			roadPosY += 30f;//30
		}
	}
	void landRoadCreated(){
			GameObject roadInstantiate = Instantiate (roadObject, roadObject.transform.position, roadObject.transform.rotation);
			roadInstantiate.transform.position = new Vector3 (0, roadPosY, 2);
			roadArrayList.Add (roadInstantiate);
	}
	/// <summary>
	/// Picks one of five lane x values and re-rolls by recursion until the pick differs from the
	/// previous car lane, so two cars in a row never share a lane. Each roll succeeds with chance
	/// 4/5. prevEnemyCarPos starts at 0, so the first car never takes the middle lane.
	/// </summary>
	float positionCarX(){
		float []posis = {-2.28f, -1.17f, 0.0f, 1.1f, 2.28f};
		float posi = posis[Random.Range(0, posis.Length)];
		if (posi == prevEnemyCarPos) {
			return positionCarX ();
		}
		prevEnemyCarPos = posi;
		return posi;
	}
	float positionRoadBlockX(){
		float []posis = {-3.45f, -2.27f, -1.05f, 0.12f, 1.35f};
		float posi = posis[Random.Range(0, posis.Length)];
		// Re-rolls only when the pick equals both the last block lane and the last car lane. Note
		// that prevEnemyCarPos holds car-lane values, which come from a different table.
		if (posi == prevBlockPosi && posi == prevEnemyCarPos)
		{
			// Falls back to a car lane, which also updates prevEnemyCarPos.
			return positionCarX ();
		}
		prevBlockPosi = posi;
		return posi;
	}

	IEnumerator enemyCarCreated(){
		// At enemyCarSpeed 4 the wait is 1/(4/2) = 0.5 s, so faster cars also spawn more often.
		yield return new WaitForSeconds(1.0f/(GameManager.enemyCarSpeed/2));
		if (!GameManager.isGameOver) {
			// Integer Random.Range excludes the max, so roll is 0..12. A road block has a 1 in 13
			// chance, and only once roadSpeed reaches 5.
			int roll = Random.Range (0, 13);

			if (roll == 3 && GameManager.roadSpeed>=5) {
				// The lane is written onto the prefab itself, and the clone copies it. Road blocks
				// are not added to enemyCarArrayList, so Update neither moves nor destroys them.
				obstructObject.transform.position = new Vector3 (positionRoadBlockX (), 12, 0);
				GameObject enemyInstantiate = Instantiate (obstructObject, obstructObject.transform.position, obstructObject.transform.rotation);
				enemyInstantiate.name = "RoadBlock";
			} else {
				GameObject eachEnemyCar = Instantiate (enemyCarObject, enemyCarObject.transform.position, enemyCarObject.transform.rotation);
				eachEnemyCar.transform.position = new Vector3 (positionCarX (), 12, 0);
				eachEnemyCar.name = "Enemy";

				enemyCarArrayList.Add (eachEnemyCar);

			}

		}
		// Reschedules itself even after game over; it simply spawns nothing then.
		StartCoroutine("enemyCarCreated");
	}

	/// <summary>
	/// Maps the selected gun 0..6 to the shot interval, shorter for higher guns: gun 3 gives 0.1 s,
	/// which is ten shots a second. Any other index keeps 0.075.
	/// </summary>
	public void bulletFireRate()
	{
		bulletRate = 0.075f;
		switch(GameManager.playerSelectedGun)
		{
		case 0:
			bulletRate = 0.16f;
			break;
		case 1:
			bulletRate = 0.14f;
			break;
		case 2:
			bulletRate = 0.12f;
			break;
		case 3:
			bulletRate = 0.1f;
			break;
		case 4:
			bulletRate = 0.08f;
			break;
		case 5:
			bulletRate = 0.06f;
			break;
		case 6:
			bulletRate = 0.04f;
			break;
		}
	}
	IEnumerator waitForbulletFire(){
		// bulletRate is read at every wait, so a call to bulletFireRate takes effect from the next
		// shot.
		yield return new WaitForSeconds (bulletRate);

		// Shots are fired only while the finger is down.
		if (!GameManager.isGameOver && GameManager.isTabToStart) {
			GameObject bulletInstantiate = Instantiate (bulletObject, demoBulletObject.transform.position, bulletObject.transform.rotation);
			bulletArrayList.Add (bulletInstantiate);
			bulletInstantiate.name = "bullet";
			bulletInstantiate.transform.position = demoBulletObject.transform.position;
			// Guns 0 to 5 shrink bullets in pairs; any other gun keeps the prefab's scale.
			if (GameManager.playerSelectedGun == 0 || GameManager.playerSelectedGun == 1) {
				bulletInstantiate.transform.localScale = new Vector3 (1f, 1f, 1f);
			} else if (GameManager.playerSelectedGun == 2 || GameManager.playerSelectedGun == 3) {
				bulletInstantiate.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
			} else if (GameManager.playerSelectedGun == 4 || GameManager.playerSelectedGun == 5) {
				bulletInstantiate.transform.localScale = new Vector3 (0.6f, 0.6f, 0.6f);
			}

			if (gunFireSound && GameManager.isSoundOnOff()) {
				AudioSource.PlayClipAtPoint (gunFireSound , Camera.main.transform.position, 0.15f);
			}
		}
		StartCoroutine("waitForbulletFire");
	}

	IEnumerator waitForDistance() {
		// Distance rises by one unit every 10/roadSpeed seconds plus the 2-second pause below. At
		// roadSpeed 5 that is 2 + 2 = 4 s.
		yield return new WaitForSeconds(10/GameManager.roadSpeed);
		if(!GameManager.isGameOver){
		GameManager.totalDistance++;
		GameManager.moveCar = true;
		}
		// At every multiple of 10, both speeds rise by 0.5. The saved copies rise too, so a speed
		// boost running now restores to the raised values.
		if (GameManager.totalDistance % 10 == 0) {
			GameManager.roadSpeed += 0.5f;
			GameManager.enemyCarSpeed += 0.5f;
			savedEnemySpeed+=0.5f;
			savedRoadSpeed+=0.5f;
	}
		GameManager.SetPerRunDistance(GameManager.totalDistance);
		yield return new WaitForSeconds(2);
		StartCoroutine("waitForDistance");
	}

	IEnumerator waitForMagnetEffect(){
		magnetEffect.SetActive(true);
		// The duration comes from GameManager's magnet value, and the magnet flag on
		// GeneralFunctions is cleared when it ends.
		yield return new WaitForSeconds(GameManager.GetPowerUpValue("magnet"));
		magnetEffect.SetActive(false);
		GeneralFunctions.instance.isMagnetPowerup = false;
	}

	public IEnumerator waitForMissile() {
		// Every 15 seconds, fires one of three volleys chosen at random.
		yield return new WaitForSeconds(15);
		if (!GameManager.isGameOver) {
			int volley = Random.Range (0, 3);
			if (missileSound && GameManager.isSoundOnOff() && !GameManager.isGameOver) {
				AudioSource.PlayClipAtPoint (missileSound , Camera.main.transform.position);
			}
			if (volley == 0) {
				//demao missiles0
				float []posis = {-1.5f, -0.5f,0.0f,0.5f};
				int index = Random.Range (0, posis.Length);
				GameObject missileInstantiate = Instantiate (missileObject, missileObject.transform.position, missileObject.transform.rotation);
				missileInstantiate.transform.position = new Vector3 (posis[index], 0, 0);
				missileInstantiate.name = "Missile";

				GameObject missileInstantiate1 = Instantiate (missileObject, missileObject.transform.position, missileObject.transform.rotation);
				missileInstantiate1.transform.position = new Vector3 (posis[index]+1, 0, 0);
				missileInstantiate1.name = "Missile";
			} else if (volley == 1) {
				//demao missiles1
				float []posis = {-1.5f, -0.5f,0.0f,0.5f,1.5f};
				int index = Random.Range (0, posis.Length);
				GameObject missileInstantiate = Instantiate (missileObject, missileObject.transform.position, missileObject.transform.rotation);
				missileInstantiate.transform.position = new Vector3 (posis[index], 0, 0);
				missileInstantiate.name = "Missile";
			} else if (volley == 2) {
				//demao missiles2
				//left->right
				GameObject missileInstantiate = Instantiate (missileObject, missileObject.transform.position, missileObject.transform.rotation);
				missileInstantiate.transform.position = new Vector3 (-1.5f, 0, 0f);
				missileInstantiate.name = "Missile";

				GameObject missileInstantiate1 = Instantiate (missileObject, missileObject.transform.position, missileObject.transform.rotation);
				missileInstantiate1.transform.position = new Vector3 (-0.5f, 0, 0f);
				missileInstantiate1.name = "Missile";
				// The left pair fires first, then the right pair 2 seconds later, sweeping the
				// road from left to right.
				yield return new WaitForSeconds (2);

				GameObject missileInstantiate2 = Instantiate (missileObject, missileObject.transform.position, missileObject.transform.rotation);
				missileInstantiate2.transform.position = new Vector3 (0.5f, 0, 0);
				missileInstantiate2.name = "Missile";

				GameObject missileInstantiate3 = Instantiate (missileObject, missileObject.transform.position, missileObject.transform.rotation);
				missileInstantiate3.transform.position = new Vector3 (1.5f, 0, 0);
				missileInstantiate3.name = "Missile";
			}
		}
		// Restarted by name; speedx2EffectPowerup stops it by the same name during the boost.
		StartCoroutine("waitForMissile");
	}

	public IEnumerator waitForBumbEffect(){
		bombEffect.SetActive(true);
		yield return new WaitForSeconds(1);
		bombEffect.SetActive(false);
		GeneralFunctions.instance.isBombPowerup = false;
	}

	/// <summary>
	/// Turns the roof gun on and runs its fire loop for the roofGun power-up duration, then stops
	/// the loop, hides the gun and clears the flag.
	/// </summary>
	public IEnumerator waitForRoofGunFire(){
		roofGun.SetActive(true);
		StartCoroutine("waitForGunFire");
		yield return new WaitForSeconds(GameManager.GetPowerUpValue("roofGun"));
		StopCoroutine("waitForGunFire");
		roofGun.SetActive(false);
		GeneralFunctions.instance.isRoofGunPowerup = false;
	}
	IEnumerator waitForGunFire(){
		yield return new WaitForSeconds(0.2f);
		// The loop reschedules only while the roof gun is active, so hiding the gun also ends it.
		if (roofGun.activeSelf) {
			// Fires one roof bullet from each side point every 0.2 s while the finger is down.
			// These bullets are not in bulletArrayList, so Update does not move them.
			if (!GameManager.isGameOver && GameManager.isTabToStart) {
				GameObject leftInstantiate = Instantiate (roofBullet, directionLeft.position, directionLeft.transform.rotation);
				leftInstantiate.name = "Leftbullet";
				leftInstantiate.transform.position = directionLeft.position;
				leftInstantiate.transform.localScale = new Vector3 (1f, 1f, 1f);

				GameObject rightInstantiate = Instantiate (roofBullet, directionRight.position, directionRight.transform.rotation);
				rightInstantiate.name = "Rightbullet";
				rightInstantiate.transform.position = directionRight.position;
				rightInstantiate.transform.localScale = new Vector3 (1f, 1f, 1f);
				if (gunFireSound && GameManager.isSoundOnOff()) {
					AudioSource.PlayClipAtPoint (gunFireSound , Camera.main.transform.position, 0.15f);
					AudioSource.PlayClipAtPoint (gunFireSound, Camera.main.transform.position, 0.15f);
				}
			}
			StartCoroutine ("waitForGunFire");
		}
	}

	/// <summary>
	/// Starts the speed boost: plays the booster clip, shows the effect, stops missiles and forces
	/// the speeds to 20 and 23.
	/// </summary>
	public void speedx2EffectPowerup(){
		GeneralFunctions.instance.extraMusic.clip = busterSound;
		if(GameManager.isMusicOnOff())
			GeneralFunctions.instance.extraMusic.Play ();
		PlayerScript.instance.speedx2CarEffectObject.GetComponent<SpriteRenderer>().sprite = 
			PlayerScript.instance.speedx2CarEffect[GameManager.playerSelectedCar-7];
		speedx2Effect.SetActive (true);
		StopCoroutine ("waitForMissile");
		// The speeds must be saved before they are overwritten; waitForSpeedx2AfterEffect restores
		// them.
		savedEnemySpeed = GameManager.enemyCarSpeed;
		savedRoadSpeed = GameManager.roadSpeed;
		GameManager.enemyCarSpeed = 20;
		GameManager.roadSpeed = 23;
		StartCoroutine ("waitForSpeedx2Effect");
	}
	/// <summary>
	/// Turns GameManager's 2x mode on for the "2x" power-up duration, then hands off to the
	/// after-effect coroutine.
	/// </summary>
	IEnumerator waitForSpeedx2Effect(){

		GameManager.Speed2x (1);

		yield return new WaitForSeconds(GameManager.GetPowerUpValue("2x"));
		StartCoroutine ("waitForSpeedx2AfterEffect");
	
	}
	IEnumerator waitForSpeedx2AfterEffect(){
		// The speeds and missiles are restored at once, but the effect and the booster flag stay
		// one more second.
		GameManager.Speed2x (0);
		StopCoroutine ("waitForSpeedx2Effect");
		StartCoroutine ("waitForMissile");
		GameManager.enemyCarSpeed = savedEnemySpeed;
		GameManager.roadSpeed = savedRoadSpeed;
		yield return new WaitForSeconds (1);
		speedx2Effect.SetActive (false);
		GeneralFunctions.instance.isBoosterPowerup = false;
		if(GameManager.isMusicOnOff())
			GeneralFunctions.instance.extraMusic.Stop ();
	}

	IEnumerator waitForRandomPowerCollect(){
		// Picks one of four power-ups (0..3), shows its icon for a second, then applies it:
		// health, magnet, bomb or roof gun.
		int powerIndex = Random.Range (0, 4);
		randomPowerup [powerIndex].SetActive (true);

		yield return new WaitForSeconds(1);

		randomPowerup [powerIndex].SetActive (false);

		switch(powerIndex){
		case 0 :
			if (GameManager.GetPowerUpValue("health") > 0) {
				PlayerScript.instance.SmoothOutTransition (true, GameManager.GetPowerUpValue("health"));
			} else {
				PlayerScript.instance.SmoothOutTransition (true, GameManager.GetPowerUpValue("health"));
			}
			break;
		case 1 :
			StartCoroutine ("waitForMagnetEffect");
			break;
		case 2 : 
			StartCoroutine ("waitForBumbEffect");
			break;
		case 3 :
			StartCoroutine ("waitForRoofGunFire");
			break;
		}


		GeneralFunctions.instance.isSpeedx1Powerup = false;
	}

	/// <summary>
	/// Every 9 seconds, spawns a bridge at y 9, z -3 if none is present. Update stops and restarts
	/// this loop around each bridge.
	/// </summary>
	public IEnumerator waitForBridgeGenerate() {
		yield return new WaitForSeconds(9);

		if (!GameManager.isGameOver && !tempBridgeObject) {
			GameObject bridgeInstantiate = Instantiate (bridgeObject, roadObject.transform.position, roadObject.transform.rotation);
			bridgeInstantiate.transform.position = new Vector3 (0, 9, -3);
			tempBridgeObject = bridgeInstantiate;
			tempBridgeObject.transform.position = bridgeInstantiate.transform.position;
		}

		StartCoroutine ("waitForBridgeGenerate");
	}

	public void PlayUnlockCarClip(){
		AudioSource.PlayClipAtPoint (carUnlockSound, Camera.main.transform.position, 0.3f);
	}

}
