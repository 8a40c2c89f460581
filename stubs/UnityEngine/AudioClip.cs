// Stand-in for UnityEngine.AudioClip (plain): a blank sound asset, known by name.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
	}
}
