// Stand-in for UnityEngine.Screen (plain): the screen size, settable by the host.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static bool fullScreen { get; set; } = true;
	}
}
