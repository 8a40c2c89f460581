/*
 * Parses the server's XML replies with LINQ to XML. The team file becomes CONTROLLER.TeamList,
 * leaderboard rows fill the weekly, monthly and all-time lists, and a login or register reply with
 * status 1 sets the user's id and name. Each reply handler then passes the root's status by
 * SendMessage to a named method on UnityPHPConnector, so that field must be assigned before any
 * reply is read.
 */
using UnityEngine;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// Reads the XML replies of the game server and reports each result back to the
/// UnityPHPConnector object, and reads the saved team list into CONTROLLER.TeamList.
/// </summary>
public static class XMLReader
{
	public static GameObject UnityPHPConnector;

	public static void ParseXML (string xml)
	{
		// A team without a PlayerDetails element makes Element return null and throws; a missing
		// attribute becomes a null string through the cast.
		CONTROLLER.TeamList = XDocument.Parse (xml).Root.Elements ("team").Select (team => new CONTROLLER.TeamInfo {
			teamName = (string)team.Attribute ("name"),
			abbrevation = (string)team.Attribute ("abbrevation"),
			PlayerList = team.Element ("PlayerDetails").Elements ("player").Select (p => new CONTROLLER.PlayerInfo {
				PlayerName = (string)p.Attribute ("name"),
				ShortName = (string)p.Attribute ("sname"),
				JerseyNumber = (string)p.Attribute ("num"),
				BattingHand = (string)p.Attribute ("batHand"),
				Style = (string)p.Attribute ("batStyle"),
				PlayerType = (string)p.Attribute ("lp"),
				DefaultPlayer = (string)p.Attribute ("dp")
			}).ToArray ()
		}).ToArray ();
	}

	public static void EmailLoginXML (string xml)
	{
		UnityPHPConnector.SendMessage ("LoginResponse", ReadUser (xml));
	}

	public static void EmailRegisterXML (string xml)
	{
		UnityPHPConnector.SendMessage ("RegisterResponse", ReadUser (xml));
	}

	public static void ForgotPassWordXML (string xml)
	{
		// Casting a missing status attribute to int throws, so no response is sent in that case.
		UnityPHPConnector.SendMessage ("ForgotPassWordResponse", (int)XDocument.Parse (xml).Root.Attribute ("status"));
	}

	public static void SendPointsXML (string xml)
	{
		UnityPHPConnector.SendMessage ("SendPointsResponse", (int)XDocument.Parse (xml).Root.Attribute ("status"));
	}

	public static void LeaderBoardXML (string xml)
	{
		XElement root = XDocument.Parse (xml).Root;
		CONTROLLER.WeeklyList = Rows (root.Element ("weekly"));
		CONTROLLER.MonthlyList = Rows (root.Element ("monthly"));
		CONTROLLER.AllTimeList = Rows (root.Element ("alltime"));
		// The lists are replaced before the response is sent, so the receiver reads the new rows;
		// a missing board element throws inside Rows.
		UnityPHPConnector.SendMessage ("LeaderBoardResponse", (int)root.Attribute ("status"));
	}

	/// <summary>
	/// A reply with status 1 names the signed-in user.
	/// </summary>
	static int ReadUser (string xml)
	{
		XElement root = XDocument.Parse (xml).Root;
		if ((int)root.Attribute ("status") == 1) {
			CONTROLLER.UserID = (string)root.Attribute ("userid");
			CONTROLLER.UserName = (string)root.Attribute ("username");
		}
		// Any other status leaves UserID and UserName as they were.
		return (int)root.Attribute ("status");
	}

	static CONTROLLER.LeaderBoardUser[] Rows (XElement board)
	{
		return board.Elements ("user").Select (u => new CONTROLLER.LeaderBoardUser {
			UserId = (string)u.Attribute ("id"),
			UserName = (string)u.Attribute ("name"),
			UserPoints = (string)u.Attribute ("points")
		}).ToArray ();
	}
}
