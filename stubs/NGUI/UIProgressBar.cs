// Stand-in for NGUI's UIProgressBar (plain, working): holds the bar's value, 0 to 1.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public float value;
}
