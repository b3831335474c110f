// Stand-in for the Unity Ads SDK (ad service, plain): an ad is ready and finishes unless the host says otherwise; shown placements are recorded.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement {
		// Host settings: whether an ad is ready, and how a shown ad ends.
		public static bool Ready = true;
		public static ShowResult Result = ShowResult.Finished;
		// Placements shown, in order (null for the default placement).
		public static List<string> Shown = new List<string>();

		public static bool IsReady(string placementId = null) { return Ready; }

		// An ad that is not ready is not shown and ends Failed, as the SDK reports it.
		public static void Show(string placementId = null, ShowOptions options = null) {
			ShowResult result = ShowResult.Failed;
			if (Ready) {
				Shown.Add(placementId);
				result = Result;
			}
			if (options != null && options.resultCallback != null) options.resultCallback(result);
		}
	}
}
