// Stand-in for Unity's rendering, audio and physics components and assets. Nothing is rendered or played:
// these hold the values the scripts set and read (textures, materials, colours, clips, volumes).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get { return 64; } }
		public virtual int height { get { return 64; } }
	}
	public class Texture2D : Texture
	{
		public Texture2D() { }
		/// <summary>
		/// The size given is ignored and width and height stay 64, where Unity's texture has the
		/// size passed.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class Shader : Object
	{
		/// <summary>
		/// This always gives a shader, where Unity returns null for a name it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Material() { }
		public Material(Material source) { name = source.name; shader = source.shader; color = source.color; mainTexture = source.mainTexture; mainTextureOffset = source.mainTextureOffset; foreach (var p in source.props) props[p.Key] = p.Value; }
		public void SetColor(string name, Color value) { props[name] = value; }
		public void SetFloat(string name, float value) { props[name] = value; }
		public float GetFloat(string name) { return props.TryGetValue(name, out object v) && v is float f ? f : 0; }
		public void SetTextureOffset(string name, Vector2 offset) { if (name == "_MainTex") mainTextureOffset = offset; props[name + "_ST"] = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared = new Material(), own;
		public Material sharedMaterial { get { return own ?? shared; } set { shared = value; own = null; } }
		/// <summary>As Unity: the first read makes this renderer's own copy of the shared material.</summary>
		public Material material
		{
			get { if (own == null && shared != null) own = new Material(shared) { name = shared.name + " (Instance)" }; return own; }
			set { own = value; }
		}
		/// <summary>
		/// Only one material is read and set, where Unity uses all of the renderer's materials.
		/// </summary>
		public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) material = value[0]; } }
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Color color = Color.white; }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[4];
		public Vector2[] uv = new Vector2[4];
	}
	public class MeshFilter : Component { public Mesh mesh = new Mesh(); }

	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { public Vector3 size = Vector3.one; }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, depth;
		/// <summary>Orthographic: a world unit is the same number of pixels at every depth, orthographicSize being half the screen's height.</summary>
		public bool orthographic;
		public float orthographicSize = 5;
		public static Camera main { get { GameObject g = Host.AllObjects().FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy); return g == null ? null : g.GetComponent<Camera>(); } }
		float Focal { get { return Screen.height / 2f / Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) * Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2); } }
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			// Pixels per world unit.
			float k = orthographic ? Screen.height / 2f / orthographicSize : Focal / (l.z == 0 ? 1e-5f : l.z);
			return new Vector3(Screen.width / 2f + l.x * k, Screen.height / 2f + l.y * k, l.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			// World units per pixel.
			float k = orthographic ? 2 * orthographicSize / Screen.height : p.z / Focal;
			Vector3 l = new Vector3((p.x - Screen.width / 2f) * k, (p.y - Screen.height / 2f) * k, p.z);
			return transform.position + transform.rotation * l;
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			if (orthographic) return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.rotation * Vector3.forward);
			return new Ray(transform.position, ScreenToWorldPoint(new Vector3(p.x, p.y, 1)) - transform.position);
		}
	}

	public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }
	public class AudioClip : Object
	{
		public AudioDataLoadState loadState = AudioDataLoadState.Loaded;
	}
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, spatialBlend;
		public bool loop, playOnAwake = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
	}
	public static class AudioListener { public static float volume = 1; }

	public class Animator : Behaviour { }
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}
	public class TextMesh : Component { public string text { get; set; } }
}
