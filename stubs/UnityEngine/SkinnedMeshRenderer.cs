// Stand-in for UnityEngine.SkinnedMeshRenderer (plain): holds its mesh.
namespace UnityEngine
{
	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
	}
}
