// Stand-in for UnityEngine.Rigidbody (plain): holds its flags; no physics runs.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool freezeRotation { get; set; }
		public void WakeUp () { }
	}
}
