// Stand-in for SimpleJSON's JSON (plain, working): JSON.Parse is JSONNode.Parse.
namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse (string aJSON)
		{
			return JSONNode.Parse(aJSON);
		}
	}
}
