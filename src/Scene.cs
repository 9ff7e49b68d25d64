/// <summary>
/// Names of the scenes that GameManager.LoadScene is given.
/// </summary>
public static class Scene
{
	public const string World = "WorldMap";
	public const string Deck = "DeckBuilder";
	public const string Merchant = "Merchant";
	public const string Lobby = "Lobby";
	public const string Login = "Login";
	public const string Gameplay = "Gameplay";
}
