// Stand-in for the ad service (no ad is fetched or shown): an ad is always ready, and Show prints
// that it was shown and reports Finished (or what a test sets in result) to the options'
// resultCallback at once.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		internal static ShowResult result = ShowResult.Finished;

		public static bool IsReady()
		{
			return true;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("Advertisement: an ad was shown");
			if(options != null && options.resultCallback != null)
				options.resultCallback(result);
		}
	}
}
