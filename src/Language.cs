/// <summary>
/// Captions in the chosen language. selectedLanguage is the code sent with the card list request;
/// Init takes the language chosen in the list.
/// </summary>
public static class Language
{
	public static string selectedLanguage = "en";

	public static string Start, Login, OK, Accept, Cancel, Skip, EndTurn, Cast, Attack, Ability, Done, Target;

	static Language()
	{
		Init("en");
	}

	/// <summary>
	/// Only English is released so far (HeaderMenu's help text), so every choice gives English.
	/// </summary>
	public static void Init(string language)
	{
		selectedLanguage = "en";
		Set("Start", "Login", "OK", "Accept", "Cancel", "Skip", "End Turn", "Cast", "Attack", "Ability", "Done", "Target");
	}

	static void Set(params string[] s)
	{
		Start = s[0]; Login = s[1]; OK = s[2]; Accept = s[3]; Cancel = s[4]; Skip = s[5];
		EndTurn = s[6]; Cast = s[7]; Attack = s[8]; Ability = s[9]; Done = s[10]; Target = s[11];
	}
}
