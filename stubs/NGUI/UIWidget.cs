// Stand-in for NGUI's UIWidget (plain, working): holds a widget's colour, alpha and texture as given.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	Texture mTexture;

	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }

	public float alpha { get { return color.a; } set { color.a = value; } }
}
