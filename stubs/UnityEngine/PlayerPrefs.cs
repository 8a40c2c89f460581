// Stand-in for UnityEngine.PlayerPrefs (plain, working): typed values kept in a JSON file in EngineHost.PrefsFolder, written on every change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string[]> values; // key -> { "int" | "string", value }
		static string loadedFrom;

		static string FilePath => Path.Combine (EngineHost.PrefsFolder, "PlayerPrefs.json");

		static Dictionary<string, string[]> Values {
			get {
				if (values == null || loadedFrom != FilePath) {
					loadedFrom = FilePath;
					values = File.Exists (loadedFrom)
						? JsonSerializer.Deserialize<Dictionary<string, string[]>> (File.ReadAllText (loadedFrom))
						: new Dictionary<string, string[]> ();
				}
				return values;
			}
		}

		static void Set (string key, string type, string value)
		{
			Values [key] = new[] { type, value };
			// Each change is written to the file at once, whereas Unity keeps changes in memory
			// until Save is called or the application quits.
			Save ();
		}

		static string Get (string key, string type) => Values.TryGetValue (key, out string[] v) && v [0] == type ? v [1] : null;

		public static void SetInt (string key, int value) { Set (key, "int", value.ToString (CultureInfo.InvariantCulture)); }
		public static void SetString (string key, string value) { Set (key, "string", value); }

		public static int GetInt (string key, int defaultValue = 0) => Get (key, "int") is string s ? int.Parse (s, CultureInfo.InvariantCulture) : defaultValue;
		public static string GetString (string key, string defaultValue = "") => Get (key, "string") ?? defaultValue;

		public static bool HasKey (string key) => Values.ContainsKey (key);

		public static void DeleteKey (string key)
		{
			if (Values.Remove (key))
				Save ();
		}

		public static void Save ()
		{
			Directory.CreateDirectory (EngineHost.PrefsFolder);
			File.WriteAllText (FilePath, JsonSerializer.Serialize (Values));
		}

		internal static void Reset () { values = null; }
	}
}
