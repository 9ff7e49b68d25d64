// Stand-in for UnityEngine's platform services: Application, Screen, SystemInfo, Time, Random, Debug,
// PlayerPrefs, Resources, SceneManager and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

	public static class Application
	{
		public static RuntimePlatform platform
		{
			get
			{
				if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return isEditor ? RuntimePlatform.WindowsEditor : RuntimePlatform.WindowsPlayer;
				if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX)) return isEditor ? RuntimePlatform.OSXEditor : RuntimePlatform.OSXPlayer;
				return isEditor ? RuntimePlatform.LinuxEditor : RuntimePlatform.LinuxPlayer;
			}
		}
		public static bool isEditor { get { return Host.isEditor; } }
		public static string loadedLevelName { get { return Host.sceneName; } }
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
		public static int targetFrameRate = -1;
		/// <summary>
		/// Always true here, unlike Unity, which gives false for a level that is not in the build.
		/// </summary>
		public static bool CanStreamedLevelBeLoaded(string levelName) { return true; }
		public static float GetStreamProgressForLevel(string levelName) { return 1; }
		public static readonly List<string> openedUrls = new List<string>();
		/// <summary>
		/// The link is recorded and logged instead of being opened, as Unity would open it.
		/// </summary>
		public static void OpenURL(string url) { openedUrls.Add(url); Debug.Log("OpenURL " + url); }
		public static bool quitRequested { get; private set; }
		/// <summary>
		/// This only raises a flag for the host to read; Unity shuts the player down.
		/// </summary>
		public static void Quit() { quitRequested = true; }
		internal static void Reset() { quitRequested = false; openedUrls.Clear(); }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public static class SystemInfo
	{
		/// <summary>This machine's id; a second run on the same machine sets its own (as a second phone has).</summary>
		public static string deviceUniqueIdentifier = System.Environment.GetEnvironmentVariable("DEVICE_ID") ?? System.Environment.MachineName + "-" + System.Environment.UserName;
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount { get; private set; }
		internal static void Advance(float step)
		{
			frameCount++;
			deltaTime = step * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { time = 0; deltaTime = 0; timeScale = 1; fixedDeltaTime = 0.02f; frameCount = 0; }
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		static int _seed;
		public static int seed { get { return _seed; } set { _seed = value; rng = new System.Random(value); } }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
		public static float value { get { return (float)rng.NextDouble(); } }
	}

	public static class Debug
	{
		public static bool quiet = System.Environment.GetEnvironmentVariable("UNITY_LOG") == "0";
		public static void Log(object message) { if (!quiet) Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		/// <summary>Where Save writes, if the host asks for a file; null keeps the prefs in memory only.</summary>
		public static string file;
		public static void SetString(string key, string value) { prefs[key] = value ?? ""; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { prefs.Remove(key); }
		public static void DeleteAll() { prefs.Clear(); }
		public static void Save()
		{
			if (file == null) return;
			File.WriteAllLines(file, prefs.Select(p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + p.Key + "\t" +
				Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture).Replace("\\", "\\\\").Replace("\n", "\\n")));
		}
		/// <summary>Reads back what Save wrote.</summary>
		public static void Load(string path)
		{
			file = path;
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length < 3) continue;
				string v = string.Join("\t", p.Skip(2)).Replace("\\n", "\n").Replace("\\\\", "\\");
				prefs[p[1]] = p[0] == "i" ? int.Parse(v) : p[0] == "f" ? (object)float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : v;
			}
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
		public byte[] bytes { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>The folder the game's data ships in: src/Resources, copied next to the build output.</summary>
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			if (type == typeof(Object) || type == typeof(GameObject))
			{
				Object prefab = Host.PrefabLoader?.Invoke(path);
				if (prefab != null) return prefab;
			}
			string dir = Path.GetDirectoryName(Path.Combine(root, path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file != null && (type == typeof(Object) || type == typeof(TextAsset)))
				return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file), bytes = File.ReadAllBytes(file) };
			if (type == typeof(TextAsset)) return null;
			if (type == typeof(GameObject))
			{
				using (Host.Asset()) return new GameObject(Path.GetFileName(path));
			}
			// What is neither a prefab nor a data file is art: a blank picture.
			Object blank = (Object)Activator.CreateInstance(type == typeof(Texture) || type == typeof(Object) ? typeof(Texture2D) : type, true);
			blank.name = Path.GetFileName(path);
			return blank;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	/// <summary>
	/// The type argument is ignored and AddComponent never reads this attribute, so nothing is
	/// added, unlike Unity, which adds the required component.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = Host.sceneName }; }
		public static void LoadScene(string sceneName) { Host.LoadScene(sceneName); }
	}
}
