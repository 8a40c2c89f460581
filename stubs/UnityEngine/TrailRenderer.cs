// Stand-in for UnityEngine.TrailRenderer (plain): a renderer with an enabled flag.
namespace UnityEngine
{
	public class TrailRenderer : Renderer
	{
	}
}
