using UnityEngine;

/// <summary>
/// Reads the XML replies of the game server and reports each result back to the
/// UnityPHPConnector object, and reads the saved team list into CONTROLLER.TeamList.
/// </summary>
public static class XMLReader
{
	public static GameObject UnityPHPConnector;

	public static void ParseXML (string xml)
	{
	}

	public static void EmailLoginXML (string xml)
	{
	}

	public static void EmailRegisterXML (string xml)
	{
	}

	public static void ForgotPassWordXML (string xml)
	{
	}

	public static void SendPointsXML (string xml)
	{
	}

	public static void LeaderBoardXML (string xml)
	{
	}
}
