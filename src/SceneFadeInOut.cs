using UnityEngine;

/// <summary>
/// Full-screen black cover for scene changes. FadeToBlack darkens the screen over fadeTime; once
/// the next scene is loaded, or after holdTime without one, it clears again.
/// </summary>
public class SceneFadeInOut : MonoBehaviour
{
	static SceneFadeInOut instance;

	public float fadeTime = 1f;
	public float holdTime = 3f;
	public float alpha;

	bool toBlack;
	float blackTime;
	Texture2D texture;

	public static SceneFadeInOut Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("SceneFadeInOut");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<SceneFadeInOut>();
			}
			return instance;
		}
	}

	public void FadeToBlack()
	{
		toBlack = true;
		blackTime = 0;
	}

	void OnLevelWasLoaded(int level)
	{
		toBlack = false;
	}

	void Update()
	{
		float step = fadeTime > 0 ? Time.deltaTime / fadeTime : 1f;
		if (toBlack)
		{
			alpha = Mathf.Min(1f, alpha + step);
			if (alpha >= 1f)
			{
				blackTime += Time.deltaTime;
				if (blackTime >= holdTime)
					toBlack = false;
			}
		}
		else
			alpha = Mathf.Max(0f, alpha - step);
	}

	void OnGUI()
	{
		if (alpha <= 0)
			return;
		if (texture == null)
			texture = new Texture2D(1, 1);
		GUI.depth = -100;
		Color old = GUI.color;
		GUI.color = new Color(0, 0, 0, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture);
		GUI.color = old;
	}
}
