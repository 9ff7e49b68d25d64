// Stand-in for UnityEngine.WWW: a real HTTP GET with HttpClient. The frame loop waits for requests in flight
// (Host.Frame), so a coroutine's `yield return www` resumes in the next frame with the answer.
// LoadFromCacheOrDownload hands back a blank asset bundle: the art is not here.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum ThreadPriority { Low, BelowNormal, Normal, High }

	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		static readonly List<WWW> inFlight = new List<WWW>();
		readonly Task task;
		volatile bool done;
		public string url { get; private set; }
		public string text { get; private set; } = "";
		public byte[] bytes { get; private set; } = new byte[0];
		public string error { get; private set; }
		public AssetBundle assetBundle { get; private set; }
		public ThreadPriority threadPriority;

		public WWW(string url)
		{
			this.url = url;
			lock (inFlight) inFlight.Add(this);
			task = Task.Run(async () =>
			{
				try
				{
					HttpResponseMessage r = await client.GetAsync(url);
					bytes = await r.Content.ReadAsByteArrayAsync();
					text = System.Text.Encoding.UTF8.GetString(bytes);
					if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				catch (Exception e) { error = e.InnerException?.Message ?? e.Message; }
				done = true;
			});
		}
		WWW() { done = true; }

		public bool isDone { get { return done; } }
		public float progress { get { return done ? 1 : 0; } }
		public AudioClip GetAudioClip() { return new AudioClip { name = url }; }
		/// <summary>A blank texture when the answer came, as the art is not decoded here.</summary>
		public Texture2D texture { get { return error == null && bytes.Length > 0 ? new Texture2D { name = url } : null; } }
		public void Dispose() { }

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? "").Replace("%20", "+"); }
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			return new WWW { url = url, assetBundle = new AssetBundle { name = url } };
		}

		/// <summary>Waits (in real time, a bounded while) for the requests in flight, so the frame after sees them done.</summary>
		internal static void WaitInFlight()
		{
			Task[] tasks;
			lock (inFlight) { inFlight.RemoveAll(w => w.done); tasks = inFlight.ConvertAll(w => w.task).ToArray(); }
			if (tasks.Length > 0) Task.WaitAll(tasks, TimeSpan.FromSeconds(35));
		}
	}

	public class AssetBundle : Object
	{
		public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
		public Object LoadAsset(string name, Type type)
		{
			Type t = type == typeof(Object) || type == typeof(Texture) ? typeof(Texture2D) : type;
			Object blank = (Object)Activator.CreateInstance(t, true);
			blank.name = name;
			return blank;
		}
	}
}
