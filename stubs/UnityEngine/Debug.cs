// Stand-in for UnityEngine.Debug (plain, working): log lines go to EngineHost.Log.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log (object message) { EngineHost.Log?.Invoke (message == null ? "Null" : message.ToString ()); }
		public static void LogWarning (object message) { Log ("Warning: " + message); }
		public static void LogError (object message) { Log ("Error: " + message); }
		public static void LogException (Exception exception) { Log ("Exception: " + exception); }
	}
}
