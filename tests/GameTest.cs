using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test launches the example's scene on empty PlayerPrefs and plays it with the example's
/// commands; no script may throw.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest ()
	{
		Engine.Output = null;
		Scene.Launch (false);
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

	// A new scene on the same PlayerPrefs.
	protected static void Relaunch ()
	{
		Scene.Launch (true);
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
		return Obj (path).activeInHierarchy;
	}

	protected static int Lines (string start)
	{
		return Engine.Lines.FindAll (l => l.StartsWith (start)).Count;
	}

	// Loading, then the tutorial: buy and select CAR1 and GUN1, and the first run begins.
	protected static void FirstLaunchIntoRun ()
	{
		Play ("wait 10.5",
			"click TutorialScript.tutorialBtnClicked Intro",
			"click TutorialScript.tutorialBtnClicked purchaseCar",
			"click TutorialScript.tutorialBtnClicked purchaseGun",
			"click TutorialScript.tutorialBtnClicked letsGo");
	}
}
