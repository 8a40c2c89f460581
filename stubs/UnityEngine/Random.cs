// Stand-in for UnityEngine.Random (plain, working): seeded, so runs repeat; int Range excludes max, float Range includes it.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random (1);

		public static void InitState (int seed) { rng = new System.Random (seed); }
		public static int Range (int min, int max) => max <= min ? min : rng.Next (min, max);
		public static float Range (float min, float max) => min + (max - min) * value;
		public static float value => (float)(rng.Next (0, 1 << 24) / (double)((1 << 24) - 1));
	}
}
