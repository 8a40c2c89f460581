// Stand-in for UnityEngine.Texture2D (plain): a blank 2D image asset, known by name.
namespace UnityEngine
{
	public class Texture2D : Texture
	{
	}
}
