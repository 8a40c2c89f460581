// Stand-in for the UnityEngine.Networking namespace (plain): src only imports it, so it holds nothing used.
namespace UnityEngine.Networking
{
	internal static class NetworkingNamespace
	{
	}
}
