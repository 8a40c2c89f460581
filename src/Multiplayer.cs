/// <summary>
/// Multiplayer room state kept across scenes; roomType 2 opens the lobby for a rematch.
/// </summary>
public static class Multiplayer
{
	public static int roomType = -1;
}
