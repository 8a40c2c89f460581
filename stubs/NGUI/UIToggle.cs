// Stand-in for NGUI's UIToggle (plain, working): a checkbox holding its checked state.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public bool value;
}
