// Stand-in for UnityEngine.Material (plain): holds its texture and colour.
namespace UnityEngine
{
	public class Material : Object
	{
		public Texture mainTexture { get; set; }
		public Color color { get; set; } = Color.white;
	}
}
