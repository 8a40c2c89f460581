// Stand-in for NGUI's UILabel (plain, working): a widget that holds its text and effect colour.
using UnityEngine;

public class UILabel : UIWidget
{
	public string text = "";
	public Color effectColor = Color.white;
}
