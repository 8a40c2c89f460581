// Stand-in for UnityEngine.MonoBehaviour (plain, working): a script with coroutines and Invoke; the engine calls its messages.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enableSent, pending;

		public Coroutine StartCoroutine (IEnumerator routine) => Runtime.StartCoroutine (this, routine, null);
		public Coroutine StartCoroutine (string methodName) => StartCoroutine (methodName, null);

		public Coroutine StartCoroutine (string methodName, object value)
		{
			IEnumerator routine = Runtime.Call (this, methodName, value == null ? new object[0] : new[] { value }) as IEnumerator;
			return routine == null ? null : Runtime.StartCoroutine (this, routine, methodName);
		}

		public void StopCoroutine (string methodName) { Runtime.StopCoroutines (this, c => c.method == methodName); }

		public void Invoke (string methodName, float time) { Runtime.AddInvoke (this, methodName, time); }

		public static void print (object message) { Debug.Log (message); }
	}
}
