// Stand-in for Unity Ads (UnityEngine.Advertisements). No video is ever fetched or played: none is
// ready unless a test's own call to MakeReadyForTest readies one and picks the result it reports.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static ShowResult? ready;

		public static bool isSupported => true;

		public static void Initialize(string gameId) => Debug.Log("Unity Ads initialized: " + gameId);

		public static bool IsReady() => ready.HasValue;

		public static void Show(ShowOptions options = null)
		{
			if (ready is not ShowResult result) { Debug.Log("Unity Ads: no video ready"); return; }
			ready = null;
			Debug.Log("Unity Ads video: " + result);
			options?.resultCallback?.Invoke(result);
		}

		/// <summary>For tests only: the next Show plays a video that ends with result.</summary>
		public static void MakeReadyForTest(ShowResult result) => ready = result;

		internal static void Reset() => ready = null;
	}
}
