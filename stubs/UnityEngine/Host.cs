// Stand-in for the Unity engine's player loop. The host program (example/, the test runner) drives it:
// it builds scenes and prefabs, runs frames at a fixed step, and queues clicks, keys and taps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		public static bool isEditor;
		public static float step = 1f / 30f;
		/// <summary>Builds the named scene's objects; false when the host has no such scene.</summary>
		public static Func<string, bool> SceneBuilder;
		/// <summary>Returns the prefab (an asset, see Asset()) for a Resources path, or null.</summary>
		public static Func<string, Object> PrefabLoader;
		/// <summary>Exceptions thrown by scripts' messages and coroutines, logged as Unity does.</summary>
		public static readonly List<Exception> errors = new List<Exception>();
		public static string sceneName = "";

		internal static bool buildingAsset;
		static int deferAwake;
		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingScene;
		internal static readonly List<string> screen = new List<string>();
		internal static readonly List<string> clicks = new List<string>(), clicking = new List<string>();

		public static void Reset()
		{
			foreach (GameObject g in roots.ToArray()) DestroyNow(g);
			roots.Clear(); behaviours.Clear(); coroutines.Clear(); doomed.Clear(); errors.Clear();
			clicks.Clear(); clicking.Clear(); screen.Clear(); Input.Reset();
			pendingScene = null; sceneName = "";
			Time.Reset(); PlayerPrefs.DeleteAll(); Application.Reset(); FingerGestures.Reset();
		}

		/// <summary>A fresh scene holding a main camera, as every new Unity scene has.</summary>
		public static void NewScene()
		{
			Reset();
			Build(() => { GameObject cam = new GameObject("Main Camera"); cam.tag = "MainCamera"; cam.AddComponent<Camera>(); });
		}

		/// <summary>Builds objects as a scene does: Awake and OnEnable run once all of them exist.</summary>
		public static void Build(Action build)
		{
			deferAwake++;
			try { build(); }
			finally { deferAwake--; }
			if (deferAwake == 0) foreach (GameObject g in roots.ToArray()) Awaken(g);
		}

		/// <summary>Objects made inside the returned scope are assets (prefabs): out of the scene, never updated.</summary>
		public static IDisposable Asset() { buildingAsset = true; return new Scope(); }
		sealed class Scope : IDisposable { public void Dispose() { buildingAsset = false; } }

		public static void Run(float seconds) { for (float t = 0; t < seconds; t += step) Frame(); }

		public static void Frame()
		{
			Time.Advance(step);
			WWW.WaitInFlight();
			Input.BeginFrame();
			clicking.Clear(); clicking.AddRange(clicks); clicks.Clear();
			foreach (MonoBehaviour m in Live()) if (!m.started) { m.started = true; Call(m, "Start", null, false); }
			// FixedUpdate runs exactly once a frame, before Update, whereas Unity runs it zero or
			// more times a frame, once for each fixed step that has passed.
			foreach (MonoBehaviour m in Live()) Call(m, "FixedUpdate", null, false);
			foreach (MonoBehaviour m in Live()) Call(m, "Update", null, false);
			foreach (Coroutine c in coroutines.ToArray()) Step(c);
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour m in Live()) Call(m, "LateUpdate", null, false);
			screen.Clear();
			GUI.NewFrame();
			// OnGUI runs once a frame here, whereas Unity calls it several times a frame, once for
			// each GUI event such as layout and repaint.
			foreach (MonoBehaviour m in Live()) Call(m, "OnGUI", null, false);
			foreach (KeyValuePair<Object, float> d in doomed.ToArray())
				if (d.Value <= Time.time) { doomed.Remove(d); DestroyNow(d.Key); }
			if (pendingScene != null) LoadNow();
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return behaviours.Where(m => !m.destroyed && m.awoken && m._enabled && m.go.activeInHierarchy).ToArray();
		}

		internal static void Register(GameObject g) { roots.Add(g); }
		internal static void Root(GameObject g) { if (!g.asset && !roots.Contains(g)) roots.Add(g); }
		internal static void Unroot(GameObject g) { roots.Remove(g); }
		internal static IEnumerable<GameObject> Roots() { return roots.Where(g => !g.destroyed).ToArray(); }
		/// <summary>Every object of the scene, the roots and their children.</summary>
		public static IEnumerable<GameObject> Objects() { return AllObjects(); }
		internal static IEnumerable<GameObject> AllObjects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject g in Roots()) Walk(g.transform, all);
			return all;
		}
		static void Walk(Transform t, List<GameObject> all)
		{
			all.Add(t.gameObject);
			foreach (Transform c in t.children.ToArray()) Walk(c, all);
		}

		internal static void Added(Component c)
		{
			if (!(c is MonoBehaviour m)) return;
			behaviours.Add(m);
			if (deferAwake == 0 && !c.go.asset && c.go.activeInHierarchy) Wake(m);
		}
		static void Wake(MonoBehaviour m)
		{
			if (!m.awoken) { m.awoken = true; Call(m, "Awake", null, false); }
			if (m._enabled && !m.destroyed && m.go.activeInHierarchy) Call(m, "OnEnable", null, false);
		}
		static void Awaken(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour m && !m.awoken) Wake(m);
			foreach (Transform t in g.transform.children.ToArray()) Awaken(t.gameObject);
		}

		internal static void ActiveChanged(GameObject g, bool nowActive)
		{
			if (g.asset || deferAwake > 0) return;
			foreach (Component c in g.GetComponentsInChildren(typeof(MonoBehaviour), true))
			{
				MonoBehaviour m = (MonoBehaviour)c;
				if (!m.go.activeInHierarchy && nowActive) continue;
				if (nowActive) { if (!m.awoken) { m.awoken = true; Call(m, "Awake", null, false); } if (m._enabled) Call(m, "OnEnable", null, false); }
				else if (m.awoken && m._enabled) { Call(m, "OnDisable", null, false); StopCoroutines(m); }
			}
		}
		internal static void EnabledChanged(MonoBehaviour m, bool enabled)
		{
			if (m.go.asset || !m.awoken) return;
			Call(m, enabled ? "OnEnable" : "OnDisable", null, false);
		}

		internal static MethodInfo Method(Type type, string name, int args)
		{
			string key = type.FullName + "." + name + "/" + args;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == args);
			return methods[key] = found;
		}

		/// <summary>Calls a message on a script as Unity does: an exception is logged, an IEnumerator runs as a coroutine.</summary>
		internal static bool Call(MonoBehaviour m, string name, object value, bool withArg)
		{
			MethodInfo mi = withArg ? Method(m.GetType(), name, 1) : null;
			object[] args = mi == null ? null : new[] { value };
			if (mi == null) mi = Method(m.GetType(), name, 0);
			if (mi == null) return false;
			try
			{
				// Any message that returns an IEnumerator runs as a coroutine, Update included,
				// whereas Unity reports an error for an Update written as a coroutine.
				if (mi.Invoke(m, args) is IEnumerator e) StartCoroutine(m, e);
			}
			catch (TargetInvocationException ex) { Fail(ex.InnerException); }
			return true;
		}
		static string lastError;
		internal static void Fail(Exception ex)
		{
			errors.Add(ex);
			string report = ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace;
			// A report equal to the previous one is kept in errors but not logged again, whereas
			// Unity logs every exception.
			if (report != lastError) Debug.LogError(report);
			lastError = report;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner };
			if (routine == null) { c.done = true; return c; }
			c.stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}
		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines) if (c.owner == (object)owner) c.done = true;
		}
		static void Step(Coroutine c)
		{
			if (c.done || c.frame == Time.frameCount) return;
			if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; return; }
			object w = c.waitFor;
			bool ready = w == null || (w is WaitForSeconds ? Time.time >= c.wakeAt : w is WWW www ? www.isDone : w is Coroutine cr ? cr.done : true);
			if (ready) Advance(c);
		}
		static void Advance(Coroutine c)
		{
			c.frame = Time.frameCount;
			c.waitFor = null;
			while (c.stack.Count > 0)
			{
				IEnumerator e = c.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Fail(ex); c.done = true; return; }
				if (!more) { c.stack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator inner) { c.stack.Push(inner); continue; }
				if (y is Coroutine cr && cr.done) continue;
				if (y is WaitForSeconds ws) c.wakeAt = Time.time + ws.seconds;
				// Any other yielded value, WaitForEndOfFrame included, resumes in the next frame's
				// coroutine pass, whereas Unity resumes WaitForEndOfFrame at the end of the same
				// frame.
				c.waitFor = y is WaitForSeconds || y is WWW || y is Coroutine ? y : null;
				return;
			}
			c.done = true;
		}

		internal static Object Clone(Object original, Transform parent)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) return (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = null;
			deferAwake++;
			try
			{
				copy = CloneTree(src, null, map);
				foreach (KeyValuePair<object, object> p in map) if (p.Key is Component c) CopyFields(c, (Component)p.Value, map);
				copy.name = src.name + "(Clone)";
				if (parent != null) copy.transform.SetParent(parent, false);
			}
			finally { deferAwake--; }
			if (deferAwake == 0) Awaken(copy);
			return (Object)map[original];
		}
		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			bool asset = buildingAsset;
			buildingAsset = false;
			GameObject g = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
			buildingAsset = asset;
			map[src] = g;
			map[src.transform] = g.transform;
			if (parent != null) g.transform.SetParent(parent, false);
			foreach (Component c in src.Live()) if (!(c is Transform)) map[c] = g.AddComponent(c.GetType());
			foreach (Transform t in src.transform.children) CloneTree(t.gameObject, g.transform, map);
			return g;
		}
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			if (from is Transform tf) { Transform tt = (Transform)to; tt.localPosition = tf.localPosition; tt.localRotation = tf.localRotation; tt.localScale = tf.localScale; return; }
			// Every field is copied, private unserialized ones too, and nested objects and
			// value-type arrays stay shared, whereas Unity's Instantiate copies only serialized
			// fields and duplicates their contents.
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (t == typeof(MonoBehaviour)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}
		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (map.TryGetValue(v, out object m)) return m;
			if (v is Array a && !a.GetType().GetElementType().IsValueType)
			{
				Array r = (Array)a.Clone();
				for (int i = 0; i < r.Length; i++) r.SetValue(Remap(r.GetValue(i), map), i);
				return r;
			}
			if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList r = (IList)Activator.CreateInstance(v.GetType());
				foreach (object o in l) r.Add(Remap(o, map));
				return r;
			}
			return v;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj != null) doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject g)
			{
				if (g.activeInHierarchy) ActiveChanged(g, false);
				foreach (Transform c in g.transform.children.ToArray()) DestroyNow(c.gameObject);
				foreach (Component c in g.components.ToArray()) Gone(c);
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				roots.Remove(g);
			}
			else if (obj is Component c && !(c is Transform))
			{
				if (c is MonoBehaviour m && m.awoken && m._enabled && m.go.activeInHierarchy) Call(m, "OnDisable", null, false);
				Gone(c);
				c.go.components.Remove(c);
			}
			obj.destroyed = true;
		}
		static void Gone(Component c)
		{
			if (c is MonoBehaviour m)
			{
				if (m.awoken) Call(m, "OnDestroy", null, false);
				StopCoroutines(m);
				behaviours.Remove(m);
			}
			c.destroyed = true;
		}

		internal static void LoadScene(string name) { pendingScene = name; }
		static void LoadNow()
		{
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject g in Roots()) if (!g.keep) DestroyNow(g);
			sceneName = name;
			GUI.focus = 0;
			bool known = false;
			Build(() => known = SceneBuilder != null && SceneBuilder(name));
			if (!known) Debug.LogError("Scene '" + name + "' couldn't be loaded: the host has no such scene");
			// The level argument is always 0, whereas Unity passes the loaded scene's build index.
			foreach (MonoBehaviour m in Live()) Call(m, "OnLevelWasLoaded", 0, true);
		}

		/// <summary>The text of the current screen: what OnGUI drew in the last frame, and the active labels.</summary>
		public static List<string> Look()
		{
			List<string> lines = new List<string>(screen);
			Dictionary<string, int> seen = new Dictionary<string, int>();
			foreach (GameObject g in AllObjects())
				if (g.activeInHierarchy)
					foreach (Component c in g.Live())
					{
						if (c.GetType().Name.Contains("Button") && c == g.Live().First(o => o.GetType().Name.Contains("Button"))) lines.Add("[" + Numbered(g, seen) + "]");
						else if (c is Collider && Picture(g) != null && !g.Live().Any(o => o.GetType().Name.Contains("Button")))
						{
							string n = Numbered(g, seen);
							if (Facing(g.transform)) lines.Add("(" + n + ": " + Picture(g) + ")");
						}
						PropertyInfo p = c.GetType().GetProperty("text", typeof(string));
						if (p != null && !(c is Behaviour b && !b._enabled) && !(c is MonoBehaviour mb && !mb.awoken) && Facing(c))
						{
							string s = p.GetValue(c) as string;
							if (!string.IsNullOrEmpty(s)) lines.Add(s);
						}
					}
			return lines;
		}

		// 3D text shows on the side of its surface that faces the camera: a card lying face down hides its text.
		static bool Facing(Component c)
		{
			Camera cam = Camera.main;
			return !(c is Transform || c.GetType().Name.Contains("TextMesh")) || cam == null || Vector3.Dot(c.transform.up, cam.transform.position - c.transform.position) > 0;
		}
		static string Numbered(GameObject g, Dictionary<string, int> seen)
		{
			seen[g.name] = seen.TryGetValue(g.name, out int k) ? k + 1 : 1;
			return g.name + (seen[g.name] > 1 ? "#" + seen[g.name] : "");
		}
		/// <summary>The pictures a tappable object shows: the textures of its active renderers.</summary>
		static string Picture(GameObject g)
		{
			string[] p = g.GetComponentsInChildren<Renderer>().Where(x => x.enabled && x.sharedMaterial != null && x.sharedMaterial.mainTexture != null)
				.Select(x => x.sharedMaterial.mainTexture.name).Distinct().ToArray();
			return p.Length == 0 ? null : string.Join(", ", p);
		}

		/// <summary>Clicks what shows the text: a GUI button drawn with that caption (true in the next frame),
		/// or the active GameObject of that name (OnClick and the mouse messages).</summary>
		public static bool Click(string text)
		{
			GameObject g = Find(text);
			// A caption drawn with spaces around it is clicked by its words.
			if (g == null && !screen.Contains(text)) text = screen.FirstOrDefault(s => s.Trim() == text) ?? text;
			if (g == null && screen.Contains(text)) { clicks.Add(text); return true; }
			if (g == null) return false;
			foreach (string msg in new[] { "OnPress", "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton", "OnClick" })
				g.SendMessage(msg, msg == "OnPress" ? (object)true : null, SendMessageOptions.DontRequireReceiver);
			return true;
		}
		/// <summary>A tap on the named object: the pointer stands at its screen point for a press (one frame) and a release.</summary>
		public static bool Tap(string name) { return Drag(name, name); }

		/// <summary>Presses on one object, moves the pointer over to the other in a few frames, and releases there.</summary>
		public static bool Drag(string from, string to)
		{
			GameObject a = Find(from), b = Find(to);
			if (a == null || b == null) return false;
			Vector3 p = Point(a), q = Point(b);
			Input.mousePosition = p; Input.pointed = a;
			Input.QueueTouch(TouchPhase.Began);
			Safe(() => FingerGestures.FingerDown(0, p));
			Mouse(a, "OnMouseDown"); a.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			Frame();
			int steps = a == b ? 0 : 5;
			for (int i = 1; i <= steps; i++)
			{
				Vector3 last = Input.mousePosition;
				Input.mousePosition = Vector3.Lerp(p, q, i / (float)steps);
				Input.QueueTouch(TouchPhase.Moved);
				Safe(() => FingerGestures.FingerMove(0, Input.mousePosition));
				Mouse(a, "OnMouseDrag"); a.SendMessage("OnDrag", (Vector2)(Input.mousePosition - last), SendMessageOptions.DontRequireReceiver);
				Frame();
			}
			Input.pointed = b;
			Input.QueueTouch(TouchPhase.Ended);
			Safe(() => FingerGestures.FingerUp(0, q));
			Mouse(a, "OnMouseUp"); a.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			if (a == b) { Mouse(a, "OnMouseUpAsButton"); a.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver); }
			else b.SendMessage("OnDrop", a, SendMessageOptions.DontRequireReceiver);
			Frame();
			return true;
		}
		/// <summary>The active object of that name; "name#2" is the second of several (as Look lists them).</summary>
		// An exception in a gesture handler is logged, as the engine logs one from any script.
		static void Safe(Action raise) { try { raise(); } catch (Exception ex) { Fail(ex); } }
		static GameObject Find(string name)
		{
			int hash = name.LastIndexOf('#'), k = 1;
			if (hash > 0 && int.TryParse(name.Substring(hash + 1), out k)) name = name.Substring(0, hash); else k = 1;
			return AllObjects().Where(o => o.name == name && o.activeInHierarchy).Skip(k - 1).FirstOrDefault();
		}
		static Vector3 Point(GameObject g) { Camera c = Camera.main; return c == null ? Vector3.zero : c.WorldToScreenPoint(g.transform.position); }
		// Unity sends the mouse messages only to an object with a collider.
		static void Mouse(GameObject g, string msg) { if (g.GetComponent<Collider>() != null) g.SendMessage(msg, SendMessageOptions.DontRequireReceiver); }

		/// <summary>Typed text goes into the focused text field, then the focus moves to the next one.</summary>
		public static void Type(string text) { GUI.typed.Add(text); }
		public static void Key(KeyCode key) { Input.QueueKey(key); }
		public static void Wheel(float amount) { Input.QueueWheel(amount); }

		internal static bool Clicked(string caption)
		{
			screen.Add(caption);
			return caption != null && clicking.Remove(caption);
		}
	}
}
