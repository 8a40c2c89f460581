// Stand-in for UnityEngine.YieldInstruction (plain): base of what a coroutine may yield to the engine.
namespace UnityEngine
{
	public class YieldInstruction
	{
	}
}
