// Stand-in for UnityEngine.Material (plain): holds its texture.
namespace UnityEngine
{
	public class Material : Object
	{
		public Texture mainTexture { get; set; }
	}
}
