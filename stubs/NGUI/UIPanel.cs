// Stand-in for NGUI's UIPanel (plain, working): holds the clip offset (moved by UIScrollView) and alpha.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector2 clipOffset;
	public float alpha = 1f;
}
