/// <summary>
/// The update notice the server sends: the latest version code, whether this version may still
/// be played, and the popup's text and link.
/// </summary>
public static class AppUpdate
{
	public static bool CanUserPlay = true;
	public static int LatestVersion = 0;
	public static string AppUpdateTitle = string.Empty;
	public static string AppUpdateContent = string.Empty;
	public static string AppUpdateUri = string.Empty;
	public static int AppUpdatePopupCount = 0;
}
