/// <summary>
/// Stages of touch input handling: waiting for touches, moving the character, zooming or rotating
/// the camera, and waiting for fingers to lift.
/// </summary>
public enum ControlState
{
  WaitingForFirstTouch,
  WaitingForSecondTouch,
  MovingCharacter,
  WaitingForMovement,
  ZoomingCamera,
  RotatingCamera,
  WaitingForNoFingers,
}
