// Stand-in for UnityEngine.Mesh (plain): a blank mesh asset, known by name.
namespace UnityEngine
{
	public sealed class Mesh : Object
	{
	}
}
