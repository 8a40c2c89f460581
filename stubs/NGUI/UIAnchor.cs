// Stand-in for NGUI's UIAnchor (plain): holds the offset relative to the screen; no layout.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public Vector2 relativeOffset;
}
