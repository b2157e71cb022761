// Stand-in for the device's vibrator: it writes a line instead of vibrating.
using UnityEngine;

public static class Vibrations
{
	public static void Vibrate (long milliseconds)
	{
		Debug.Log ("Vibrate " + milliseconds + " ms");
	}
}
