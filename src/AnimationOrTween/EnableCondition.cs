/*
 * Chooses how a disabled target is treated before playing; the zero default does nothing.
 */
namespace AnimationOrTween {
public enum EnableCondition
{
  DoNothing = 0,
  EnableThenPlay = 1,
  IgnoreDisabledState = 2,
}
}
