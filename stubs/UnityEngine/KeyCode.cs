// Stand-in for UnityEngine.KeyCode (plain): key names the host can press.
namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Escape = 27, Space = 32,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		LeftShift = 304
	}
}
