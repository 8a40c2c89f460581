// Stand-in for UnityEngine.AsyncOperation (plain, working): a scene load, 0.9 done while waiting, 1 when loaded; a coroutine yielding it waits until done.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress => isDone ? 1f : 0.9f;
	}
}
