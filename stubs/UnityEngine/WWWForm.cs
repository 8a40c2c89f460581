// Stand-in for UnityEngine.WWWForm (plain, working): form fields posted by WWW as application/x-www-form-urlencoded.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>> ();

		public void AddField (string fieldName, string value) { fields.Add (new KeyValuePair<string, string> (fieldName, value ?? "")); }
		public void AddField (string fieldName, int i) { AddField (fieldName, i.ToString (CultureInfo.InvariantCulture)); }
	}
}
