// Stand-in for UnityEngine.Camera (plain): an enabled flag; ScreenToWorldPoint hands its point back.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Vector3 ScreenToWorldPoint (Vector3 position) => position;
	}
}
