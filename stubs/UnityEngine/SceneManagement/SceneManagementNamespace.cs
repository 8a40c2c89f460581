// Stand-in for the UnityEngine.SceneManagement namespace (plain): src only imports it, so it holds nothing used.
namespace UnityEngine.SceneManagement
{
	internal static class SceneManagementNamespace
	{
	}
}
