// Stand-in for UnityEngine.AndroidJavaClass (plain, working): a Java class whose static calls are recorded like AndroidJavaObject's.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base(className, false)
		{
		}
	}
}
