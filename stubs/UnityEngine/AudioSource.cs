// Stand-in for UnityEngine.AudioSource (plain): Play sets isPlaying, Stop clears it.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float volume { get; set; } = 1f;

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}
}
