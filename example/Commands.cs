using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's input typed as commands, one a line; see README.md.
/// </summary>
public static class Commands
{
	public static void Run (string line)
	{
		string[] w = line.Trim ().Split (new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w [0].StartsWith ("#"))
			return;
		string arg = w.Length > 1 ? w [1] : null;
		switch (w [0]) {
		case "wait":
			Engine.Run (Number (arg));
			break;
		case "down":
		case "move":
			Input.SetMouse (true, Number (arg), Number (w [2]));
			Engine.Frame ();
			break;
		case "up":
			Input.SetMouse (false, Input.mousePosition.x, Input.mousePosition.y);
			Engine.Frame ();
			break;
		case "key":
			Input.PressKey ((KeyCode)Enum.Parse (typeof(KeyCode), arg));
			Engine.Frame ();
			break;
		case "click":
			Scene.Click (arg, w.Length > 2 ? w [2] : null);
			break;
		case "open":
		case "close":
			Scene.Find (arg + (w.Length > 2 ? " " + w [2] : "")).SetActive (w [0] == "open");
			break;
		case "show":
			Engine.Write (Show ());
			break;
		default:
			Engine.Write ("unknown command: " + line);
			break;
		}
	}

	static float Number (string s)
	{
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	// The screen: the active panels, each active Text, and the fill of each active bar.
	public static string Show ()
	{
		StringBuilder s = new StringBuilder ("panels:");
		Transform canvas = Scene.Find ("Canvas").transform;
		for (int i = 0; i < canvas.childCount; i++)
			if (canvas.GetChild (i).gameObject.activeSelf && canvas.GetChild (i).gameObject.name.EndsWith ("Panel"))
				s.Append (" " + canvas.GetChild (i).gameObject.name);
		foreach (GameObject g in Engine.SceneObjects ()) {
			if (!g.activeInHierarchy)
				continue;
			Text text = g.GetComponent<Text> ();
			if (text != null)
				s.Append ("\n  " + g.name + ": " + text.text.Replace ("\n", " "));
			Image image = g.GetComponent<Image> ();
			if (image != null && g.name.EndsWith ("Bar"))
				s.Append ("\n  " + g.name + ": " + image.fillAmount.ToString ("0.00", CultureInfo.InvariantCulture));
		}
		return s.ToString ();
	}
}
