/*
 * Play direction values: Reverse is -1, Forward is +1, and Toggle is zero.
 */
namespace AnimationOrTween {
public enum Direction
{
  Reverse = -1,
  Toggle = 0,
  Forward = 1,
}
}
