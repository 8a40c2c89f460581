// Stand-in for NGUI's UICamera (plain): only the object the last click went to; the host sets it.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static GameObject selectedObject;
}
