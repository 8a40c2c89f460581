// Stand-in for NGUI's UISprite (plain, working): a widget that holds the name of its atlas sprite.
public class UISprite : UIWidget
{
	public string spriteName = "";
}
