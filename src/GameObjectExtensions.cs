using UnityEngine;

/// <summary>
/// gameObject.SetLayer(layer): the object and all of its children go to the layer.
/// </summary>
public static class GameObjectExtensions
{
	public static void SetLayer(this GameObject go, int layer)
	{
		go.layer = layer;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; i++)
			t.GetChild(i).gameObject.SetLayer(layer);
	}
}
