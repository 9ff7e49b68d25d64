/// <summary>
/// Game-wide constants. Card numbers 1 to MAX_HERO are heroes.
/// </summary>
public static class Define
{
	public const int MAX_HERO = 20;
}
