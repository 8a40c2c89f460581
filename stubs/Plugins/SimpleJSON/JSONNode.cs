// Stand-in for SimpleJSON's JSONNode (plain, working): handed on to System.Text.Json; values read as raw strings, missing ones as "" (== null).
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public class JSONNode
	{
		readonly JsonNode mNode; // null: a missing key or index (or JSON null)

		JSONNode (JsonNode node) { mNode = node; }

		public static JSONNode Parse (string aJSON)
		{
			return new JSONNode(JsonNode.Parse(aJSON));
		}

		public JSONNode this[string aKey]
		{
			get
			{
				JsonNode v = null;
				if (mNode is JsonObject o) o.TryGetPropertyValue(aKey, out v);
				return new JSONNode(v);
			}
		}

		public JSONNode this[int aIndex]
		{
			get
			{
				JsonArray a = mNode as JsonArray;
				return new JSONNode(a != null && aIndex >= 0 && aIndex < a.Count ? a[aIndex] : null);
			}
		}

		public int Count
		{
			get
			{
				if (mNode is JsonArray a) return a.Count;
				if (mNode is JsonObject o) return o.Count;
				return 0;
			}
		}

		// The raw value: a string without quotes, a number or bool as its text, an object or array as its JSON.
		public string Value
		{
			get
			{
				if (mNode == null) return "";
				if (mNode is JsonValue v && v.GetValueKind() == JsonValueKind.String) return v.GetValue<string>();
				return mNode.ToJsonString();
			}
		}

		public override string ToString () { return Value; }

		public static implicit operator string (JSONNode d)
		{
			return ReferenceEquals(d, null) ? null : d.Value;
		}

		static bool IsNull (object o)
		{
			return ReferenceEquals(o, null) || (o is JSONNode n && n.mNode == null);
		}

		public static bool operator == (JSONNode a, object b)
		{
			if (ReferenceEquals(a, b)) return true;
			return IsNull(a) && IsNull(b);
		}

		public static bool operator != (JSONNode a, object b) { return !(a == b); }

		public override bool Equals (object obj) { return this == obj; }

		public override int GetHashCode () { return base.GetHashCode(); }
	}
}
