using UnityEngine;

/// <summary>
/// Sound settings kept in PlayerPrefs: music and effects on or off, volumes 0 to 100.
/// DispatchChangeSoundSetting applies the music settings to the playing music.
/// </summary>
public static class SaveGameSetting
{
	public static bool EnableSE
	{
		get { return PlayerPrefs.GetInt("enable_se", 1) == 1; }
		set { PlayerPrefs.SetInt("enable_se", value ? 1 : 0); }
	}

	public static bool EnableBGM
	{
		get { return PlayerPrefs.GetInt("enable_bgm", 1) == 1; }
		set { PlayerPrefs.SetInt("enable_bgm", value ? 1 : 0); }
	}

	public static int ValueSE
	{
		get { return PlayerPrefs.GetInt("value_se", 100); }
		set { PlayerPrefs.SetInt("value_se", Mathf.Clamp(value, 0, 100)); }
	}

	public static int ValueBGM
	{
		get { return PlayerPrefs.GetInt("value_bgm", 100); }
		set { PlayerPrefs.SetInt("value_bgm", Mathf.Clamp(value, 0, 100)); }
	}

	public static void DispatchChangeSoundSetting()
	{
		GameObject music = GameObject.Find("AudioManager");
		AudioSource source = music != null ? music.GetComponent<AudioSource>() : null;
		if (source != null)
			source.volume = EnableBGM ? ValueBGM / 100f : 0f;
	}
}
