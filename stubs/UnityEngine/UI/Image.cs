// Stand-in for UnityEngine.UI.Image (plain): holds its colour.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
	}
}
