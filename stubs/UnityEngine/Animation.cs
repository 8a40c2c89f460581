// Stand-in for UnityEngine.Animation (plain): remembers the clip it was told to play.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		/// <summary>The clip last played or cross-faded to; null when stopped.</summary>
		public string clipPlaying { get; private set; }

		public AnimationState this [string name] => states.TryGetValue (name, out AnimationState s) ? s : states [name] = new AnimationState ();

		public bool Play (string animation)
		{
			clipPlaying = animation;
			return true;
		}

		public void CrossFade (string animation) { clipPlaying = animation; }
		public void Stop () { clipPlaying = null; }
	}
}
