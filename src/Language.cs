/// <summary>
/// Captions in the chosen language. selectedLanguage is the code sent with the card list request;
/// Init takes a code or a language name, and anything unknown gives English.
/// </summary>
public static class Language
{
	public static string selectedLanguage = "en";

	public static string Start, Login, OK, Accept, Cancel, Skip, EndTurn, Cast, Attack, Ability, Done, Target;

	static Language()
	{
		Init("en");
	}

	public static void Init(string language)
	{
		string lang = (language ?? string.Empty).Trim().ToLower();
		if (lang == "vi" || lang == "vietnamese" || lang == "tiếng việt")
		{
			selectedLanguage = "vi";
			Set("Bắt đầu", "Đăng nhập", "Đồng ý", "Chấp nhận", "Hủy", "Bỏ qua", "Kết thúc lượt", "Dùng bài", "Tấn công", "Kỹ năng", "Xong", "Chọn mục tiêu");
		}
		else
		{
			selectedLanguage = "en";
			Set("Start", "Login", "OK", "Accept", "Cancel", "Skip", "End Turn", "Cast", "Attack", "Ability", "Done", "Target");
		}
	}

	static void Set(params string[] s)
	{
		Start = s[0]; Login = s[1]; OK = s[2]; Accept = s[3]; Cancel = s[4]; Skip = s[5];
		EndTurn = s[6]; Cast = s[7]; Attack = s[8]; Ability = s[9]; Done = s[10]; Target = s[11];
	}
}
