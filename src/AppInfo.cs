/// <summary>
/// This build's version and platform, and the device ids used for push registration.
/// </summary>
public static class AppInfo
{
	public static string Version = "1.0";
	public static int VersionCode = 1;
	public static string Platform = "android";
	public static string DeviceID = string.Empty;
	public static string deviceRegistrationID = string.Empty;
	public static string senderID = "000000000000";
}
