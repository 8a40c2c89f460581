// Stand-in for UnityEngine.UI.Text (plain): holds its text.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text { get; set; } = "";
	}
}
