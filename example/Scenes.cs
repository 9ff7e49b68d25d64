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
			Store();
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
			// The tower event over the world map (EventManager finds "EventTower"; its map burns away the world's buttons).
			GameObject e = Obj("EventTower", null, typeof(EventManager));
			Button("btEnter", e, "Enter the tower");
			Button("btOpen", e, "Bosses");
			Obj("table", e, typeof(Table));
			GameObject boss = Obj("itemBoss", e, typeof(ItemBoss));
			Obj("avatarBoss", boss, typeof(UITexture), typeof(Animator));
			Button("btViewGame", boss, null, typeof(GUIButtonImage)).AddComponent<UITexture>();
			Obj("lblStt", boss, typeof(UILabel)).GetComponent<UILabel>().text = "Defeated";
			boss.SetActive(false);
		},
		// Screens no code opens and no scene holds: each is its own scene, named after it.
		["News"] = () =>
		{
			GameObject n = Obj("NewsManager", null, typeof(NewsManager));
			Obj("itemNews", Obj("table", Obj("scrollView", n, typeof(UIPanel), typeof(UIScrollView)), typeof(UIGrid)), typeof(UILabel), typeof(BoxCollider));
		},
		["Message"] = () => Obj("Message", null, typeof(Message)),
		// The tower chest, opened after a won tower boss.
		["EventReward"] = () => Obj("EventReward", null, typeof(EventReward)),
		["Award"] = () => Obj("Award", null, typeof(Award)),
		["DeckBuilder"] = () =>
		{
			// The builder's camera is NGUI's UI camera: under the UI Root, orthographic, a UI pixel a screen pixel.
			Camera.main.transform.SetParent(GameObject.Find("UI Root").transform, true);
			Camera.main.orthographic = true;
			Camera.main.orthographicSize = Screen.height * 0.01f / 2;
			GameObject d = Obj("DeckBuilder", GameObject.Find("UI Root"), typeof(DeckBuilder));
			Strip(d, "lib", -150);
			// Both strips lie below the camera, so their cards face it.
			Strip(d, "deck", 50);
			// "Hide unusable" starts checked, as the builder's first library is built.
			Button("chkUnusable", d, "Hide unusable", typeof(UIToggle)).GetComponent<UIToggle>().value = true;
		},
		["AIDeckBuilder"] = () =>
		{
			// The cards lie on the table (the x-z plane): the camera looks down on them.
			Camera.main.transform.position = new Vector3(0, 150, 0);
			Camera.main.transform.rotation = Quaternion.Euler(90, 0, 0);
			Obj("AIDeckBuilder", null, typeof(AIDeckBuilder));
		},
		["Merchant"] = () =>
		{
			// The table seen from above, as the shop lays its cards out.
			Camera.main.transform.position = new Vector3(0, 250, -10);
			Camera.main.transform.rotation = Quaternion.Euler(90, 180, 0);
			GameObject m = Obj("Merchant", null, typeof(Merchant));
			GameObject tabs = Obj("menuMerchant", m, typeof(SubmenuMerchant));
			foreach (string t in new[] { "btPack", "btBuy", "btSell", "btAuction", "btFrame" })
			{
				OptionControl o = Button(t, tabs, t.Substring(2), typeof(OptionControl)).GetComponent<OptionControl>();
				o.btOn = Obj("on", o.gameObject);
				o.btOff = Obj("off", o.gameObject);
			}
			Obj("Bid", null, typeof(Bid));
			Store();
		},
		["Gameplay"] = () =>
		{
			GameObject g = Obj("Gameplay", null, typeof(Gameplay));
			Obj("environment", g, typeof(Environment), typeof(BoxCollider));
			Obj("Playmat", null, typeof(Playmat), typeof(BoxCollider));
			Obj("GraveyardDisplay", null, typeof(GraveyardListDisplay), typeof(BoxCollider));
			Obj("EnemyGraveyardDisplay", null, typeof(GraveyardListDisplay), typeof(BoxCollider)).GetComponent<GraveyardListDisplay>().side = 1;
			// The camera views, the phase banner and the test-mode overlay the scene holds.
			Camera.main.gameObject.AddComponent<CameraControl>();
			Obj("Stage", null, typeof(GUITexture), typeof(Stage));
			Obj("TestMode_Gameplay", null, typeof(TestMode_Gameplay));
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
			glow.gameObject.AddComponent<CardHighlight>();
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
		// The effects the code ties to the project's scripts by name, each removing itself: the halo of the tower
		// reward, the wave of a card put to use, the attacks. The coins and gems flying to the header: blank pictures.
		["Prefabs/Halo2"] = () => Effect("Halo2", typeof(Halo2Script), "obj1", "obj2"),
		["Activated"] = () => Effect("Activated", typeof(ActivatedScript), "wave1", "wave2"),
		["Prefabs/gold"] = () => Obj("gold", null, typeof(MeshRenderer)),
		["Prefabs/gem"] = () => Obj("gem", null, typeof(MeshRenderer)),
		["GUI/HeaderMenu"] = () => Obj("HeaderMenu", null, typeof(HeaderMenu)),
		["HeroIcons"] = () => Obj("HeroIcons", null, typeof(HeroIcons)),
		["BasicCard"] = () =>
		{
			GameObject c = Obj("BasicCard", null, typeof(BasicCard), typeof(BoxCollider), typeof(MeshRenderer));
			Obj("Card Front", c, typeof(MeshRenderer));
			Obj("Card Back", c, typeof(MeshRenderer));
			return c;
		},
		["HealNumber"] = () => Obj("HealNumber", null, typeof(MeshRenderer), typeof(MeshFilter)),
		["Popup/Root"] = () =>
		{
			GameObject r = Obj("Root", null, typeof(RootManager));
			Button("outside", r, null);
			return r;
		},
		["Popup/BlockInput"] = () => Obj("BlockInput", null, typeof(BlockInput)),
		["Popup/MessageBox"] = () => Obj("MessageBox", null, typeof(MessageBox)),
		["Popup/MessageBuyConfirm"] = () => Obj("MessageBuyConfirm", null, typeof(MessageBuyConfirm), typeof(UIPanel)),
		["Popup/MessageAttackConfirm"] = () =>
		{
			GameObject m = Obj("MessageAttackConfirm", null, typeof(MessageAttackConfirm), typeof(UIPanel));
			Button("btAttack", m, "Attack", typeof(GUIButtonImage));
			return m;
		},
		["Popup/HelpManager"] = () =>
		{
			GameObject h = Obj("HelpManager", null, typeof(HelpManager));
			Tabs(h, "Welcome", "CardInfo", "GameRule");
			Obj("lblWelcome", h.transform.Find("panelWelcome").gameObject, typeof(UILabel));
			Obj("lblCardInfo", h.transform.Find("panelCardInfo").gameObject, typeof(UILabel), typeof(BoxCollider));
			Obj("lblGameRule", h.transform.Find("panelGameRule").gameObject, typeof(UILabel), typeof(BoxCollider));
			return h;
		},
		["Popup/OptionSetting"] = () =>
		{
			GameObject o = Obj("OptionSetting", null, typeof(OptionSettingManager));
			Button("btClose", o, "Close");
			Tabs(o, "Welcome", "CardInfo", "GameRule", "SaveAcc");
			Switch("switchBGM", o, typeof(SwitchControl), "Music off");
			Switch("switchSE", o, typeof(SwitchControl), "Sound off");
			foreach (string s in new[] { "sliderSpeed:Game speed", "barBgmVolumeObject:Music volume", "barSeVolumeObject:Sound volume" })
				Obj("Label", Obj(s.Split(':')[0], o, typeof(UISlider), typeof(BoxCollider)), typeof(UILabel)).GetComponent<UILabel>().text = s.Split(':')[1];
			o.transform.Find("sliderSpeed").GetComponent<UISlider>().numberOfSteps = 4;
			// The welcome tab shows the player's status (OptionSettingManager.Start); the account tab, email and password.
			Status().transform.SetParent(o.transform.Find("panelWelcome"), false);
			GameObject acc = o.transform.Find("panelSaveAcc").gameObject;
			acc.AddComponent<AccountManager>();
			Obj("Label", Obj("email", acc, typeof(UIInput), typeof(BoxCollider)), typeof(UILabel));
			Obj("password", acc, typeof(UIInput), typeof(BoxCollider));
			Button("btSubmit", acc, "Save account");
			return o;
		},
		["Popup/UserStatus"] = Status,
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

	/// <summary>The start "AIDeckBuilder": once the start reaches the world map (device id, offline or logged in, the
	/// player's data loaded), the AI deck builder opens the way the code goes into it (GameManager.GetAIDeck, which
	/// fetches the stored AI deck first).</summary>
	public static bool openAIDeckBuilder;

	/// <summary>Opens a scene as the player does at launch, or as an editor opens it.</summary>
	public static void Start(string scene)
	{
		Host.Reset();
		if (PlayerPrefs.file != null) PlayerPrefs.Load(PlayerPrefs.file);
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
		if (name == "WorldMap" && openAIDeckBuilder)
		{
			openAIDeckBuilder = false;
			GameManager.GetAIDeck();
		}
		return true;
	}

	static readonly string[] effects = { "HealEffect", "Distracted", "Flames", "Ice", "Poison", "Stoned", "Webs" };
	static bool prefab;
	static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();
	static UnityEngine.Object Prefab(string path)
	{
		if (loaded.TryGetValue(path, out GameObject p)) return p;
		if (!prefabs.TryGetValue(path, out Func<GameObject> make))
		{
			// The other effects (sfx/ and the like) have no script: a blank object that shows nothing. The attacks
			// remove themselves (DelayedDestroy) once the attack has waited for them, 2 seconds.
			if (!path.StartsWith("sfx/") && !path.StartsWith("attacks/") && !effects.Contains(path)) return null;
			string name = path.Substring(path.IndexOf('/') + 1);
			make = () => Obj(name, null, typeof(MeshRenderer));
			if (path.StartsWith("attacks/"))
				make = () => { GameObject a = Effect(name, typeof(DelayedDestroy)); a.GetComponent<DelayedDestroy>().timeUntilDestroy = 2; return a; };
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

	/// <summary>An effect: its script and its parts, each a sprite.</summary>
	static GameObject Effect(string name, Type script, params string[] parts)
	{
		GameObject e = Obj(name, null, script, typeof(MeshRenderer));
		foreach (string part in parts) Obj(part, e, typeof(SpriteRenderer));
		return e;
	}

	/// <summary>A GameObject with components, under a parent (or at the root).</summary>
	public static GameObject Obj(string name, GameObject parent, params Type[] components)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		foreach (Type t in components) g.AddComponent(t);
		return g;
	}

	/// <summary>The gem store, kept across scenes from the first one (a later copy destroys itself): its packages
	/// are copies of the first one, each named after its product.</summary>
	static void Store()
	{
		GameObject store = Obj("StoreKitManager", null, typeof(StoreKitManager));
		Button("background", store, null).SetActive(false);
		Button("firstItemSale", Obj("container", store), null, typeof(ButtonSale));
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

	/// <summary>The player's status panel, filled on its own (its close button is its own).</summary>
	static GameObject Status()
	{
		GameObject s = Obj("UserStatus", null, typeof(UserStatus));
		Fill(s);
		return s;
	}

	/// <summary>An on/off control (SwitchControl, OptionControl) showing "[x] caption" or "[ ] caption".</summary>
	static GameObject Switch(string name, GameObject parent, Type type, string caption, bool on = false)
	{
		GameObject s = Obj(name, parent, typeof(BoxCollider));
		SwitchControl c = (SwitchControl)s.AddComponent(type);
		c.btOn = Obj("btOn", s);
		c.btOff = Obj("btOff", s);
		Obj("Label", c.btOn, typeof(UILabel)).GetComponent<UILabel>().text = "[x] " + caption;
		Obj("Label", c.btOff, typeof(UILabel)).GetComponent<UILabel>().text = "[ ] " + caption;
		c.selectedState = on;
		return s;
	}

	/// <summary>Tabs of a popup: an OptionControl "btX" and a panel "panelX" each; the first shown.</summary>
	static void Tabs(GameObject parent, params string[] tabs)
	{
		foreach (string t in tabs)
		{
			Switch("bt" + t, parent, typeof(OptionControl), t, t == tabs[0]);
			Obj("panel" + t, parent).SetActive(t == tabs[0]);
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
