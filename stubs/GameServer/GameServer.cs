// Stand-in for the game's PHP server (plain, working): an HTTP listener on 127.0.0.1 (a free port) that answers every
// action the game posts from an in-memory store: JSON for PHPManager's and ServerSettings' actions, XML for
// UnityPHPConnector's. A GET (the connection check, an ad image) answers "OK"; a request it can't read (an
// unknown player, a missing field) gets a 500.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Xml.Linq;

public class GameServer
{
	/// <summary>The game's points code (Encryption), handed in by the host: (cipher, key) -> value and (value, key) -> cipher.</summary>
	public static Func<string, int, string> Decrypt;
	public static Func<int, int, string> Encrypt;
	/// <summary>Settings of the server: the latest version code on offer, and maintenance.</summary>
	public static int LatestVersion = 1;
	public static bool Maintenance;

	class User
	{
		public int Id, Coins, Best;
		public string Name, Email, Password, Passcode;
		public List<KeyValuePair<DateTime, int>> Points = new List<KeyValuePair<DateTime, int>> ();
	}

	readonly List<User> users = new List<User> ();
	/// <summary>Push registrations: device id -> registration id.</summary>
	public readonly Dictionary<string, string> Devices = new Dictionary<string, string> ();
	/// <summary>The last mail sent to each address: a passcode or a new password.</summary>
	public readonly Dictionary<string, string> Mailbox = new Dictionary<string, string> ();
	readonly HttpListener listener = new HttpListener ();
	readonly Random random = new Random ();
	public string Url { get; }

	public GameServer ()
	{
		TcpListener probe = new TcpListener (IPAddress.Loopback, 0);
		probe.Start ();
		Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop ();
		listener.Prefixes.Add (Url);
		listener.Start ();
		Task.Run (Serve);
	}

	public void Stop () { listener.Close (); }

	async Task Serve ()
	{
		while (true) {
			HttpListenerContext context;
			try {
				context = await listener.GetContextAsync ();
			} catch (Exception) {
				return;
			}
			string body = new System.IO.StreamReader (context.Request.InputStream).ReadToEnd ();
			Dictionary<string, string> form = body.Split ('&', StringSplitOptions.RemoveEmptyEntries).Select (p => p.Split ('='))
				.ToDictionary (p => WebUtility.UrlDecode (p [0]), p => WebUtility.UrlDecode (p.Length > 1 ? p [1] : ""));
			string answer = "OK";
			try {
				if (form.ContainsKey ("action"))
					answer = Answer (form ["action"], form);
			} catch (Exception) {
				context.Response.StatusCode = 500;
				answer = "";
			}
			byte[] reply = Encoding.UTF8.GetBytes (answer);
			context.Response.OutputStream.Write (reply, 0, reply.Length);
			context.Response.Close ();
		}
	}

	void Mail (string to, string text)
	{
		Mailbox [to] = text;
		UnityEngine.Debug.Log ("GameServer: mail to " + to + ": " + text);
	}

	User ByEmail (string email) { return users.FirstOrDefault (u => u.Email == email); }
	User ById (string id) { return users.FirstOrDefault (u => u.Id.ToString () == id); }

	User Add (string name, string email, string password)
	{
		User user = new User { Id = users.Count + 1, Name = name, Email = email, Password = password };
		users.Add (user);
		return user;
	}

	static string Json (string action, object answer)
	{
		return JsonSerializer.Serialize (new Dictionary<string, object> { { action, answer } });
	}

	static object Typed (int type, User user = null)
	{
		return new { status = "1", response = user == null ? (object)new { type } : new { type, userid = user.Id, username = user.Name } };
	}

	string Answer (string action, Dictionary<string, string> f)
	{
		User user;
		switch (action) {
		case "CreateUser":
			return Json (action, ByEmail (f ["emailid"]) != null ? Typed (1) : Typed (0, Add (f ["username"], f ["emailid"], null)));
		case "SendPasscode":
			user = ByEmail (f ["emailid"]);
			if (user != null)
				Mail (user.Email, user.Passcode = random.Next (1000, 10000).ToString ());
			return Json (action, Typed (user == null ? 1 : 0));
		case "FetchUser":
			user = ByEmail (f ["emailid"]);
			return Json (action, user == null ? Typed (2) : user.Passcode != f ["passcode"] ? Typed (1) : Typed (0, user));
		case "UserSync":
			user = ById (f ["userid"]);
			user.Coins += int.Parse (Decrypt (f ["earnedcoins"], int.Parse (f ["earnedcoinskey"]))) - int.Parse (Decrypt (f ["spentcoins"], int.Parse (f ["spentcoinskey"])));
			int key = random.Next (1, 11);
			return Json (action, new { status = "1", coins = Encrypt (user.Coins, key), coinskey = key });
		case "SetLBScore":
			user = ById (f ["userid"]);
			user.Best = Math.Max (user.Best, int.Parse (f ["score"]));
			return Json (action, new { status = "1", highscore = user.Best });
		case "GetLBScore":
			List<User> ranked = users.Where (u => u.Best > 0).OrderByDescending (u => u.Best).ToList ();
			user = ById (f ["userid"]) ?? new User { Name = "" };
			return Json (action, new { status = "1",
				scores = ranked.Select (u => new { playerid = u.Id, username = u.Name, score = u.Best }),
				myscore = new { rank = ranked.IndexOf (user) + 1, username = user.Name, score = user.Best } });
		case "PushNotificationRegister":
			Devices [f ["deviceid"]] = f ["deviceregistrationid"];
			return Json (action, new { status = "1" });
		case "ServerSettings":
			var ads = new[] { 1, 2 }.Select (n => new { code = "IH" + n, name = "Ad " + n, url = Url + "ads/" + n, image = Url + "ads/" + n + ".png" });
			return Json (action, new { status = "1", maintenance = Maintenance ? 1 : 0, admenu = 3, adground = 3, gameoverground = 1,
				menuadtype = new[] { "0", "0" }, groundadtype = new[] { "0", "0", "0" }, freecoinsreward = 250, missions = 20,
				inhouseads = ads, groundads = ads });
		case "AppUpdate":
			return Json (action, new { status = "1", version = LatestVersion, title = "Update available",
				content = "Version " + LatestVersion + " is out: update to keep playing.", url = Url + "store" });
		case "login":
			user = ByEmail (f ["email"]);
			return Xml (action, user == null ? 0 : user.Password != f ["password"] ? 2 : 1, user);
		case "register":
			return ByEmail (f ["email"]) != null ? Xml (action, 2) : Xml (action, 1, Add (f ["username"], f ["email"], f ["password"]));
		case "forgot":
			user = ByEmail (f ["email"]);
			if (user != null)
				Mail (user.Email, user.Password = random.Next (100000, 1000000).ToString ());
			return Xml (action, user == null ? 2 : 1);
		case "result":
			user = ById (f ["uid"]);
			bool stored = user != null && Decrypt (f ["epoint"], int.Parse (f ["keyvalue"])) == f ["points"];
			if (stored)
				user.Points.Add (new KeyValuePair<DateTime, int> (DateTime.UtcNow, int.Parse (f ["points"])));
			return Xml (action, stored ? 1 : 2);
		case "leaderboard":
			user = ById (f ["userid"]);
			return new XElement (action, new XAttribute ("status", 1), Board ("weekly", 7, user), Board ("monthly", 30, user),
				Board ("alltime", 36500, user)).ToString ();
		}
		return Json (action, new { status = "0" });
	}

	static string Xml (string action, int status, User user = null)
	{
		XElement reply = new XElement (action, new XAttribute ("status", status));
		if (status == 1 && user != null)
			reply.Add (new XAttribute ("userid", user.Id), new XAttribute ("username", user.Name));
		return reply.ToString ();
	}

	/// <summary>The top ten by points of the last days, then the asking player's own row.</summary>
	XElement Board (string name, int days, User me)
	{
		Func<User, int> points = u => u == null ? 0 : u.Points.Where (p => p.Key > DateTime.UtcNow.AddDays (-days)).Sum (p => p.Value);
		Func<User, XElement> row = u => new XElement ("user", new XAttribute ("id", u == null ? 0 : u.Id),
			new XAttribute ("name", u == null ? "" : u.Name), new XAttribute ("points", points (u)));
		return new XElement (name, users.Where (u => points (u) > 0).OrderByDescending (points).Take (10).Select (row), row (me));
	}
}
