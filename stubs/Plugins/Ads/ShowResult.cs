// Stand-in for Unity Ads' ShowResult (plain): how an ad ended.
namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished, Skipped, Failed }
}
