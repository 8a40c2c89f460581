// Stand-in for UnityEngine.Time (plain, working): simulated time, advanced by the frame loop only.
namespace UnityEngine
{
	public static class Time
	{
		internal static double now, real;

		public static float time => (float)now;
		public static float deltaTime { get; internal set; } = EngineHost.FrameTime;
		public static float unscaledDeltaTime => EngineHost.FrameTime;
		public static float realtimeSinceStartup => (float)real;
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }

		internal static void Reset ()
		{
			now = real = 0;
			timeScale = 1f;
			deltaTime = EngineHost.FrameTime;
			frameCount = 0;
		}
	}
}
