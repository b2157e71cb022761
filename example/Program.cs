using System;
using UnityEngine;

// Loads the game's scene and runs it with the player's input read from standard input:
// dotnet run --project example [-- PREFS_FILE]
if (args.Length > 0)
	PlayerPrefs.Load (args [0]);
Scene.Launch (args.Length > 0);
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null)
	Commands.Run (line);
PlayerPrefs.Save ();
