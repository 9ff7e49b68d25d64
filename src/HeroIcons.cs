/*
 * Lazily instantiates the HeroIcons resource prefab on first access and exposes its hero icon
 * textures and classOn texture.
 */
using UnityEngine;

public class HeroIcons : MonoBehaviour
{
	private static HeroIcons instance;
	public static HeroIcons Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = Instantiate(Resources.Load("HeroIcons") as GameObject) as GameObject;
				instance = go.GetComponent<HeroIcons>();
			}
			return instance;
		}
	}

	public Texture2D[] heroIcons;
	public Texture2D classOn;

	public void Awake()
	{
	}
}
