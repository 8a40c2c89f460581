// Stand-in for Unity Ads' Advertisement (plain): no ad is ready unless a test sets TestReady; Show answers with TestResult.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		// Test-only: whether an ad is ready, and the result Show reports.
		public static bool TestReady;
		public static ShowResult TestResult = ShowResult.Skipped;

		public static bool isSupported => true;

		public static void Initialize (string gameId)
		{
		}

		public static bool IsReady (string placementId)
		{
			return TestReady;
		}

		public static void Show (string placementId, ShowOptions options)
		{
			if (options != null && options.resultCallback != null) options.resultCallback(TestResult);
		}
	}
}
