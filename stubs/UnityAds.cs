// Stand-in for the Unity Ads plug-in: ads are not supported here and none is ever ready, so no ad is
// ever shown; each call prints one line. It is not the plug-in's code.
using System;

namespace UnityEngine.Advertisements {

	public static class Advertisement {

		public static bool isSupported { get { return false; } }

		public static void Initialize (string appId, bool testMode) {
			Console.WriteLine ("Unity Ads: not supported here");
		}

		public static bool isReady () {
			return false;
		}

		public static void Show (string zoneId = null) {
			Console.WriteLine ("Unity Ads: no ad is ready");
		}
	}
}
