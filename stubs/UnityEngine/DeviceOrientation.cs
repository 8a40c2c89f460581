// Stand-in for UnityEngine.DeviceOrientation (plain): the device's physical orientation.
namespace UnityEngine
{
	public enum DeviceOrientation
	{
		Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown
	}
}
