// The engine's part that Unity's editor data plays: the scene table (the root objects of each scene and
// their components, named as the code finds them), the prefab table (Resources.Load paths the code
// instantiates), and the inspector references, filled by name or with a blank placeholder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>
	{
		["Splash"] = () =>
		{
			Obj("GuiSkin", null, typeof(GuiSkin));
			GameObject s = Obj("SplashManager", null, typeof(SplashManager));
			Button("btStart", s, "Start");
			Button("btLogin", s, "Login");
			GameObject list = Obj("cmbLanguage", s, typeof(UIPopupList));
			list.GetComponent<UIPopupList>().items = new List<string> { "English" };
		},
		["Choose"] = () => Obj("Choose", null, typeof(ChooseScreen)),
		["Login"] = () => Obj("LoginScreen", null, typeof(LoginScreen)),
		["Loading"] = () => Obj("Loading", null, typeof(Loading)),
		["WorldMap"] = () =>
		{
			GameObject w = Obj("WorldMap", null, typeof(WorldMap));
			Obj("originButton", w, typeof(UITexture), typeof(GUIButtonImage), typeof(BoxCollider)).SetActive(false);
		},
		["DeckBuilder"] = () =>
		{
			GameObject d = Obj("DeckBuilder", GameObject.Find("UI Root"), typeof(DeckBuilder));
			Strip(d, "lib", -150);
			Strip(d, "deck", 150);
		},
		["Gameplay"] = () =>
		{
			GameObject g = Obj("Gameplay", null, typeof(Gameplay));
			Obj("environment", g, typeof(Environment), typeof(BoxCollider));
			Obj("Playmat", null, typeof(Playmat), typeof(BoxCollider));
			Obj("GraveyardDisplay", null, typeof(GraveyardListDisplay));
			Obj("EnemyGraveyardDisplay", null, typeof(GraveyardListDisplay));
			// The chat window of an online match, with the UI camera it is placed by.
			GameObject chat = Obj("Chat", null, typeof(ChatManager));
			Obj("UICamera", chat, typeof(Camera));
			Obj("textList", chat, typeof(UITextList), typeof(UILabel));
		},
		["Lobby"] = () =>
		{
			GameObject l = Obj("Lobby", GameObject.Find("UI Root"), typeof(Lobby));
			GameObject view = Obj("ScrollMatch", l, typeof(UIPanel), typeof(UIScrollView));
			view.GetComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;
			GameObject table = Obj("lstMatch", view, typeof(TableCard));
			view.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, -150, 400, 400);
			// The list's slots, each an ItemMatch with its own labels and btViewGame.
			for (int i = 0; i < 4; i++)
				Own(Obj("ItemMatch", null, typeof(ItemMatch), typeof(BoxCollider)), table).transform.localPosition = new Vector3(0, -100 * i, 0);
			Own(Obj("optRated", null, typeof(UIButton), typeof(OptionControl), typeof(BoxCollider)), l);
			Own(Obj("optUnRated", null, typeof(UIButton), typeof(OptionControl), typeof(BoxCollider)), l);
		},
		["Victory"] = () => Obj("EndGame", null, typeof(EndGame)),
		["Defeat"] = () => Obj("EndGame", null, typeof(EndGame)),
		["Draw"] = () => Obj("EndGame", null, typeof(EndGame)),
	};

	static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>
	{
		["card"] = () =>
		{
			GameObject c = Obj("card", null, typeof(CardObject), typeof(BoxCollider));
			foreach (string part in new[] { "Card Front", "Card Back", "Card Frame", "Highlight", "health", "attack", "AbilityExhausted", "AbilityExhaustedFull" })
				Obj(part, c, typeof(MeshRenderer), typeof(MeshFilter));
			// The glow of a card the player can use now: off until the game lights it.
			Transform glow = c.transform.Find("Highlight");
			glow.GetComponent<Renderer>().sharedMaterial.mainTexture = new Texture2D { name = "highlight" };
			glow.gameObject.SetActive(false);
			Obj("Description", c, typeof(TextMesh), typeof(MeshRenderer));
			return c;
		},
		["GUI/Menu"] = () =>
		{
			GameObject m = Obj("Menu", null, typeof(MenuManager));
			foreach (string b in new[] { "btMenu", "btWorld", "btDeck", "btMerchant", "btSetting", "btStatus", "btChallenger", "btHelp", "btAddCoin", "btAddDiamond" })
				Button(b, m, null);
			Obj("lblCoin", m, typeof(UILabel)).GetComponent<UILabel>().text = "0";
			Obj("lblDiamond", m, typeof(UILabel)).GetComponent<UILabel>().text = "0";
			return m;
		},
		["Prefabs/DragItem"] = () => Slot("DragItem"),
		["GUI/HeaderMenu"] = () => Obj("HeaderMenu", null, typeof(HeaderMenu)),
		["HeroIcons"] = () => Obj("HeroIcons", null, typeof(HeroIcons)),
		["BasicCard"] = () => Obj("BasicCard", null, typeof(BasicCard), typeof(BoxCollider), typeof(MeshRenderer)),
		["HealNumber"] = () => Obj("HealNumber", null, typeof(MeshRenderer), typeof(MeshFilter)),
		["Popup/Root"] = () => Obj("Root", null, typeof(RootManager)),
		["Popup/BlockInput"] = () => Obj("BlockInput", null, typeof(BlockInput)),
		["Popup/MessageBox"] = () => Obj("MessageBox", null, typeof(MessageBox)),
		["Popup/MessageBuyConfirm"] = () => Obj("MessageBuyConfirm", null, typeof(MessageBuyConfirm)),
		["Popup/MessageAttackConfirm"] = () => Obj("MessageAttackConfirm", null, typeof(MessageAttackConfirm)),
		["Popup/HelpManager"] = () => Obj("HelpManager", null, typeof(HelpManager)),
		["Popup/OptionSetting"] = () => Obj("OptionSetting", null, typeof(OptionSettingManager)),
		["Popup/News"] = () => Obj("NewsManager", null, typeof(NewsManager)),
		["Popup/EventTower"] = () => Obj("EventTower", null, typeof(EventManager)),
		["Popup/PopupSearch"] = () => Obj("PopupSearch", null, typeof(PopupSearch)),
		["Popup/PopupSavedDecks"] = () => Obj("PopupSavedDecks", null, typeof(PopupSavedDecks)),
		["Popup/PopupJoinGame"] = () => Obj("PopupJoinGame", null, typeof(PopupJoinGame)),
		["Popup/PopupCreateGame"] = () => Obj("PopupCreateGame", null, typeof(PopupCreateGame)),
	};

	public static void Install()
	{
		Host.SceneBuilder = Build;
		Host.PrefabLoader = Prefab;
	}

	/// <summary>Opens a scene as the player does at launch, or as an editor opens it.</summary>
	public static void Start(string scene)
	{
		Host.Reset();
		UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
		Host.Frame();
	}

	static bool Build(string name)
	{
		if (!scenes.TryGetValue(name, out Action build)) return false;
		GameObject cam = Obj("Main Camera", null, typeof(Camera));
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 1, -10);
		// NGUI's root: widgets are laid out in pixels, a hundredth of a world unit.
		Obj("UI Root", null, typeof(UIRoot)).transform.localScale = Vector3.one * 0.01f;
		// The music clips bundled with each scene, named after the tracks the code asks for.
		Obj("Music", null, typeof(Music)).GetComponent<Music>().music = new[] { "MainTheme", "MenuTheme", "Menu2", "Battle1", "Battle2", "Battle3", "Victory", "Failure" }
			.Select(n => new AudioClip { name = n }).ToArray();
		build();
		foreach (GameObject g in Host.Objects()) Fill(g);
		return true;
	}

	static readonly string[] effects = { "HealEffect", "Activated", "Distracted", "Flames", "Ice", "Poison", "Stoned", "Webs" };
	static bool prefab;
	static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();
	static UnityEngine.Object Prefab(string path)
	{
		if (loaded.TryGetValue(path, out GameObject p)) return p;
		if (!prefabs.TryGetValue(path, out Func<GameObject> make))
		{
			// The effects (sfx/, attacks/ and the like) have no script: a blank object that shows nothing.
			if (!path.StartsWith("sfx/") && !path.StartsWith("attacks/") && !effects.Contains(path)) return null;
			make = () => Obj(path.Substring(path.IndexOf('/') + 1), null, typeof(MeshRenderer));
		}
		prefab = true;
		using (Host.Asset())
		{
			p = make();
			Fill(p);
		}
		prefab = false;
		return loaded[path] = p;
	}

	/// <summary>A GameObject with components, under a parent (or at the root).</summary>
	public static GameObject Obj(string name, GameObject parent, params Type[] components)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		foreach (Type t in components) g.AddComponent(t);
		return g;
	}

	/// <summary>Fills an object's references from its own children only, then puts it under the parent (one of several alike).</summary>
	static GameObject Own(GameObject g, GameObject parent)
	{
		prefab = true;
		Fill(g);
		prefab = false;
		g.transform.SetParent(parent.transform, false);
		return g;
	}

	/// <summary>A card strip of the deck builder: a scroll view holding the TableCard and its card slots.</summary>
	static void Strip(GameObject parent, string name, int y)
	{
		const int slots = 10;
		GameObject view = Obj("Scroll" + name, parent, typeof(UIPanel), typeof(UIScrollView));
		view.transform.localPosition = new Vector3(0, y, 0);
		GameObject table = Obj("table" + char.ToUpper(name[0]) + name.Substring(1), view, typeof(TableCard));
		TableCard t = table.GetComponent<TableCard>();
		view.GetComponent<UIPanel>().baseClipRegion = new Vector4((slots - 1) * t.itemSize / 2f, 0, slots * t.itemSize, 2 * t.itemSize);
		for (int i = 1; i <= slots; i++)
		{
			GameObject slot = Slot(name + i);
			slot.transform.SetParent(table.transform, false);
			slot.transform.localPosition = new Vector3((i - 1) * t.itemSize, 0, 0);
		}
	}

	static GameObject Slot(string name)
	{
		GameObject slot = Obj(name, null, typeof(DragItem), typeof(BoxCollider));
		slot.layer = LayerMask.NameToLayer("Drag");
		Obj("Card Front", slot, typeof(MeshRenderer));
		Obj("lblNumber", slot, typeof(UILabel));
		return slot;
	}

	/// <summary>An NGUI button with the project's GUIButton on it and its caption.</summary>
	static GameObject Button(string name, GameObject parent, string caption, Type type = null)
	{
		GameObject b = Obj(name, parent, typeof(UISprite), typeof(UIButton), type ?? typeof(GUIButton), typeof(BoxCollider));
		Obj("Label", b, typeof(UILabel)).GetComponent<UILabel>().text = caption;
		return b;
	}

	/// <summary>Fills the inspector references still empty: by name from the objects beside, else a blank placeholder.</summary>
	public static void Fill(GameObject g)
	{
		foreach (Component c in g.GetComponents<Component>())
			for (Type t = c.GetType(); t != null && t.Assembly != typeof(GameObject).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(HideInInspector))) continue;
					object v = f.GetValue(c);
					if (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType))
					{
						if ((UnityEngine.Object)v == null) f.SetValue(c, Reference(g, f.Name, f.FieldType));
					}
					else if (f.FieldType.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType.GetElementType()) && Asset(f.FieldType.GetElementType()))
					{
						Array a = (Array)v;
						if (a == null || a.Length == 0) a = Array.CreateInstance(f.FieldType.GetElementType(), Blanks);
						for (int i = 0; i < a.Length; i++) if ((UnityEngine.Object)a.GetValue(i) == null) a.SetValue(Blank(f.FieldType.GetElementType(), f.Name + i), i);
						f.SetValue(c, a);
					}
				}
		foreach (Transform child in g.transform) Fill(child.gameObject);
	}

	/// <summary>Arrays of art (hero icons, environment textures, ...) hold this many blank pictures.</summary>
	const int Blanks = 32;

	static bool Asset(Type t) { return !typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject); }

	static UnityEngine.Object Blank(Type t, string name)
	{
		UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(t == typeof(Texture) ? typeof(Texture2D) : t == typeof(UnityEngine.Object) ? typeof(Texture2D) : t, true);
		o.name = name;
		return o;
	}

	static UnityEngine.Object Reference(GameObject owner, string field, Type type)
	{
		if (Asset(type)) return Blank(type, field);
		string name = field.TrimStart('_');
		GameObject found = Near(owner, name);
		if (found == null && type == typeof(Camera) && !prefab) return Camera.main;
		if (found == null)
		{
			found = typeof(GUIButton).IsAssignableFrom(type) ? Button(name, owner, null, type)
				: Obj(name, owner, type == typeof(GameObject) ? new[] { typeof(MeshRenderer), typeof(MeshFilter), typeof(BoxCollider) } : new[] { type });
			Fill(found);
		}
		if (type == typeof(GameObject)) return found;
		if (type == typeof(Transform)) return found.transform;
		return found.GetComponent(type) ?? found.AddComponent(type);
	}

	static GameObject Near(GameObject owner, string name)
	{
		Transform root = owner.transform.root;
		Transform t = Search(root, name);
		if (t != null) return t.gameObject;
		return !prefab ? Host.Objects().FirstOrDefault(o => string.Equals(o.name, name, StringComparison.OrdinalIgnoreCase)) : null;
	}

	static Transform Search(Transform t, string name)
	{
		if (string.Equals(t.name, name, StringComparison.OrdinalIgnoreCase)) return t;
		foreach (Transform c in t) { Transform r = Search(c, name); if (r != null) return r; }
		return null;
	}
}
