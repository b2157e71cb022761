using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test launches the example's scene on empty PlayerPrefs, seeds Random, and plays it with
/// the example's commands; no script may throw.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest ()
	{
		Engine.Output = null;
		Launch (false);
	}

	public void Dispose ()
	{
		Assert.Empty (Engine.Errors);
	}

	protected static void Play (params string[] lines)
	{
		foreach (string line in lines)
			Commands.Run (line);
	}

	// Each launch draws the same numbers.
	static void Launch (bool keepPrefs)
	{
		Scene.Launch (keepPrefs);
		UnityEngine.Random.InitState (11);
	}

	// A new scene on the same PlayerPrefs.
	protected static void Relaunch ()
	{
		Launch (true);
	}

	// An object by path from a scene object's name, such as "CAR2/Button/ButtonText".
	protected static GameObject Obj (string path)
	{
		string[] names = path.Split ('/');
		Transform t = Scene.Find (names [0]).transform;
		for (int i = 1; i < names.Length; i++)
			for (int c = 0; c < t.childCount; c++)
				if (t.GetChild (c).gameObject.name == names [i]) {
					t = t.GetChild (c);
					break;
				}
		return t.gameObject;
	}

	protected static string Text (string path)
	{
		return Obj (path).GetComponent<Text> ().text;
	}

	protected static bool Active (string path)
	{
		return Obj (path).activeSelf;
	}

	protected static int Lines (string start)
	{
		return Engine.Lines.FindAll (l => l.StartsWith (start)).Count;
	}

	protected static GameObject[] All (string name)
	{
		return Array.FindAll (Engine.SceneObjects (), g => g.name == name);
	}

	protected static Vector3 CarPosition ()
	{
		return Obj ("PlayerCar").transform.position;
	}

	// Plays on until the condition holds, at most the given seconds of frames.
	protected static void WaitUntil (Func<bool> condition, float seconds)
	{
		for (float t = 0; t < seconds && !condition (); t += 0.1f)
			Play ("wait 0.1");
		Assert.True (condition (), Commands.Show ());
	}

	// A power-up icon as EnemyScript drops it, on the player's car.
	protected static GameObject Drop (int powerup, string name)
	{
		GameObject icon = UnityEngine.Object.Instantiate (GamePlayManager.instance.powerupObject [powerup], CarPosition () + new Vector3 (0, 0.5f, 0), Quaternion.identity);
		icon.name = name;
		return icon;
	}

	// A returning player's saved value, then a new launch on it.
	protected static void RelaunchWith (string key, int value)
	{
		PlayerPrefs.SetInt (key, value);
		Relaunch ();
	}

	// Loading, then the tutorial: buy and select CAR1 and GUN1, and the first run begins.
	protected static void FirstLaunchIntoRun (Action beforeRun = null)
	{
		Play ("wait 10.5");
		if (beforeRun != null)
			beforeRun ();
		Play ("click TutorialScript.tutorialBtnClicked Intro",
			"click TutorialScript.tutorialBtnClicked purchaseCar",
			"click TutorialScript.tutorialBtnClicked purchaseGun",
			"click TutorialScript.tutorialBtnClicked letsGo");
	}

	// The finger goes down and drags the car into the right lane, which no road block or missile
	// reaches.
	// Steers the car, finger down, under the first falling object of that name within its reach.
	protected static void SteerUnder (string name)
	{
		Func<GameObject> target = () => Array.Find (All (name), g => Math.Abs (g.transform.position.x) < 2.28f && g.transform.position.y > 3);
		WaitUntil (() => target () != null, 120);
		Play ("down " + CarPosition ().x + " 0", "move " + target ().transform.position.x + " 0");
	}

	protected static void HoldRightLane ()
	{
		Play ("down 0 0", "move 2.2 0");
	}
}
