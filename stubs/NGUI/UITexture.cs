// Stand-in for NGUI's UITexture (plain, working): a widget showing mainTexture (held by UIWidget).
public class UITexture : UIWidget
{
}
