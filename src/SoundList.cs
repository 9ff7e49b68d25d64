using UnityEngine;

/// <summary>
/// Sound effects by name. playSe plays one on a shared AudioSource at the SE volume of
/// SaveGameSetting, and not at all while SE is off.
/// </summary>
public class SoundList
{
	public enum SeFile
	{
		Click
	}

	static AudioSource source;

	public static void playSe(SeFile file)
	{
		if (!SaveGameSetting.EnableSE)
			return;
		if (source == null)
		{
			GameObject go = new GameObject("SoundList");
			Object.DontDestroyOnLoad(go);
			source = go.AddComponent<AudioSource>();
			source.playOnAwake = false;
		}
		string path = "Sounds/" + file;
		AudioClip clip = ResourceManager.Load<AudioClip>(path);
		source.clip = clip != null ? clip : Resources.Load<AudioClip>(path);
		source.volume = SaveGameSetting.ValueSE / 100f;
		source.Play();
	}
}
