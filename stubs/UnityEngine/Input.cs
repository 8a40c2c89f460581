// Stand-in for UnityEngine.Input (plain, working): keys pressed by the host for one frame, a settable device orientation.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> next = new HashSet<KeyCode> (), down = new HashSet<KeyCode> ();

		public static DeviceOrientation deviceOrientation { get; set; } = DeviceOrientation.LandscapeLeft;
		public static bool GetKeyDown (KeyCode key) => down.Contains (key);

		internal static void Press (KeyCode key) { next.Add (key); }

		internal static void BeginFrame ()
		{
			down.UnionWith (next);
			next.Clear ();
		}

		internal static void EndFrame () { down.Clear (); }

		internal static void Reset ()
		{
			next.Clear ();
			down.Clear ();
			deviceOrientation = DeviceOrientation.LandscapeLeft;
		}
	}
}
