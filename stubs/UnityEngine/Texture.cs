// Stand-in for UnityEngine.Texture (plain): a blank image asset, known by name.
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}
