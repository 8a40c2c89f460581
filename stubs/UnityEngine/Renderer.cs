// Stand-in for UnityEngine.Renderer (plain): an enabled flag and its materials.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material[] materials { get; set; } = { new Material () };
		public Material material { get { return materials [0]; } set { materials [0] = value; } }
	}
}
