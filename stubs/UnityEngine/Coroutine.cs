// Stand-in for UnityEngine.Coroutine (plain, working): a running coroutine; the engine steps it, nested IEnumerators on a stack.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string method;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal object wait;       // what it last yielded
		internal double due;        // for WaitForSeconds
		internal int frame;         // the frame it last yielded in
		internal bool done;
	}
}
