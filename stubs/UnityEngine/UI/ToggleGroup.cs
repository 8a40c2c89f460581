// Stand-in for UnityEngine.UI.ToggleGroup (plain): a type only.
namespace UnityEngine.UI
{
	public class ToggleGroup : MonoBehaviour
	{
	}
}
