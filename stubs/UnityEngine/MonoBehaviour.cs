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
		public void StopCoroutine (IEnumerator routine) { Runtime.StopCoroutines (this, c => ReferenceEquals (c.routine, routine)); }
		public void StopCoroutine (Coroutine routine) { Runtime.StopCoroutines (this, c => ReferenceEquals (c, routine)); }
		public void StopAllCoroutines () { Runtime.StopCoroutines (this, c => true); }

		public void Invoke (string methodName, float time) { Runtime.AddInvoke (this, methodName, time); }
		public void CancelInvoke () { Runtime.invokes.RemoveAll (i => ReferenceEquals (i.target, this)); }
		public void CancelInvoke (string methodName) { Runtime.invokes.RemoveAll (i => ReferenceEquals (i.target, this) && i.method == methodName); }
		public bool IsInvoking (string methodName) => Runtime.invokes.Exists (i => ReferenceEquals (i.target, this) && i.method == methodName);

		public static void print (object message) { Debug.Log (message); }
	}
}
