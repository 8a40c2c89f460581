// Stand-in for UnityEngine.UI.GridLayoutGroup (plain): a type only.
namespace UnityEngine.UI
{
	public class GridLayoutGroup : MonoBehaviour
	{
	}
}
