// Stand-in for UnityEngine.AnimationState (plain): a clip's playback settings.
namespace UnityEngine
{
	public sealed class AnimationState
	{
		public float speed = 1f;
	}
}
