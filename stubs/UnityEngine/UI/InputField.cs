// Stand-in for UnityEngine.UI.InputField (plain): holds its text.
namespace UnityEngine.UI
{
	public class InputField : MonoBehaviour
	{
		public string text { get; set; } = "";
	}
}
