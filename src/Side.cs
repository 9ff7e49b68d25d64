/// <summary>
/// The two sides of a game, as the int values GameModel and the cards use.
/// </summary>
public static class Side
{
	public const int SELF = 0;
	public const int ENEMY = 1;
}
