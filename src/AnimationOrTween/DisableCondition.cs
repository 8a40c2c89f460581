/*
 * Chooses when to disable after playing: after reverse (-1), after forward (+1), or never (zero).
 */
namespace AnimationOrTween {
public enum DisableCondition
{
  DisableAfterReverse = -1,
  DoNotDisable = 0,
  DisableAfterForward = 1,
}
}
