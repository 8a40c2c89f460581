// Stand-in for UnityEngine.MeshCollider (plain): a type only.
namespace UnityEngine
{
	public class MeshCollider : Component
	{
	}
}
