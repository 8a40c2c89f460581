// Stand-in helper for the Android Java bridge (plain): one recorded call (class, method or field, arguments).
namespace UnityEngine
{
	public class AndroidJavaCall
	{
		public string ClassName;
		public string Method;
		public object[] Args;

		public override string ToString () { return ClassName + "." + Method + "(" + string.Join(", ", Args) + ")"; }
	}
}
