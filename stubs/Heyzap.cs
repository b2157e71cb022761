// Stand-in for the Heyzap ad SDK: no ad network. A fetched ad is available; showing one writes a
// line, tells the listener what a fully watched ad tells it, and uses the ad up.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void Start (string publisherId, int options)
		{
		}
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener (string state, string tag);

		static AdDisplayListener listener;
		static bool fetched;

		public static void SetDisplayListener (AdDisplayListener displayListener) { listener = displayListener; }

		public static void Fetch () { fetched = true; }

		public static bool IsAvailable () { return fetched; }

		public static void Show ()
		{
			if (!fetched)
				return;
			fetched = false;
			Debug.Log ("Ad: incentivized video watched to the end");
			if (listener != null)
				listener ("incentivized_result_complete", "");
		}

		internal static void Clear ()
		{
			listener = null;
			fetched = false;
		}
	}

	public static class HZVideoAd
	{
		static bool fetched;

		public static void Fetch () { fetched = true; }

		public static bool IsAvailable () { return fetched; }

		public static void Show ()
		{
			if (!fetched)
				return;
			fetched = false;
			Debug.Log ("Ad: video shown");
		}

		internal static void Clear () { fetched = false; }
	}
}
