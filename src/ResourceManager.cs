/*
 * Maps a top-level folder name to an AssetBundle and loads assets by paths of the form "Key/name".
 * For example, "Cards/ace" looks in the bundle registered under "Cards" for "ace". No asset is
 * returned until Add has registered a bundle for that key.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResourceManager 
{
	static Dictionary<string, AssetInfo> assetBunders = new Dictionary<string, AssetInfo>()
	{
		{ "Cards", new AssetInfo(){ bundle = null, ext = "png,jpg"}},
		{ "Sounds", new AssetInfo(){}}
	};

	public static T Load<T>(string path) where T : Object {
		AssetBundle bd = null;
		// A path with no slash makes IndexOf return -1, and Substring(0, -1) then throws.
		int index = path.IndexOf("/");

		string key = path.Substring(0, index);
		string unityPath = path.Substring(index + 1);

		// A key that is not in the dictionary throws KeyNotFoundException, and so does Add.
		bd = assetBunders[key].bundle;
		string ext = assetBunders[key].ext;
		if(bd != null)
			return bd.LoadAsset<T>(unityPath);

		return default(T);
	}

	/// <summary>
	/// Instantiates the loaded asset, and returns null when there is no bundle or no asset.
	/// </summary>
	public static GameObject Load(string path) {
		Object asset = Load<Object>(path);
		if (asset == null)
			return null;
		return Object.Instantiate(asset) as GameObject;
	}

	public static void Add(string key, AssetBundle value) {
		assetBunders[key].bundle = value;
	}
}

public class AssetInfo {
	public AssetBundle bundle;
	public string ext;
}
