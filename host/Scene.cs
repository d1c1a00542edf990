using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// The scene the Unity player would load: one GameObject for each of the game's MonoBehaviour classes,
/// every public field filled as the scene would, then the lifecycle and frames on the game clock, with
/// the typed commands of a user (click, touch, drag, release, key, type, wait, show, quit).
/// </summary>
public class Scene
{
	public const float FRAME_SEC = 1f / 60f;
	private const int DRAG_FRAMES = 10;

	// Objects the code finds by tag (each with a collider).
	private static readonly Dictionary<string, string> s_dicTag = new Dictionary<string, string>
	{
		{ "Gem_Object", "GEM" }, { "GemHole_Object", "GEM_HOLE" }, { "Attack_Ctrl", "ATTACK" },
	};
	// IGAWBootstrap.Setup creates its own object at start, so the scene does not hold one.
	private static readonly HashSet<string> s_setNotInScene = new HashSet<string> { "IGAWBootstrap" };

	private readonly Dictionary<Type, Component> m_dicInstance = new Dictionary<Type, Component>();
	private readonly Dictionary<string, Camera> m_dicCamera = new Dictionary<string, Camera>();
	private readonly Dictionary<GameObject, string> m_dicLastLabel = new Dictionary<GameObject, string>();
	private readonly HashSet<GameObject> m_setLastActive = new HashSet<GameObject>();
	// The buttons behind the handlers (Resources/ButtonEvents.csv): button class, field, handler class, method.
	private readonly List<string[]> m_lstButtonEvent = new List<string[]>();
	private GameObject m_objPage;
	private Vector2? m_vFinger;
	private double m_dDeviceTime;

	/// <summary>Game clock speed against the device clock (above 1: a speed hack).</summary>
	public float SpeedFactor = 1f;

	public Scene()
	{
		Player.Reset();
		if (int.TryParse(Environment.GetEnvironmentVariable("GAME_SEED"), out int seed))
			Player.Seed(seed);
		Camera(Main_Camera);
		Assembly game = typeof(GUIManager).Assembly;
		// Each scene is a new start of the program: the game's static state is as a fresh process has it.
		foreach (Type t in game.GetTypes().Where(t => !t.ContainsGenericParameters))
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly)
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			t.TypeInitializer?.Invoke(null, null);
		}
		List<Type> types = game.GetTypes()
			.Where(t => typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericType && !s_setNotInScene.Contains(t.Name))
			.OrderBy(t => t.Name, StringComparer.Ordinal).ToList();
		// A class that the scene holds only as the rows of an array (GemHole_Object, StageBtn_Object) has no object of its own.
		HashSet<Type> rows = new HashSet<Type>(types.SelectMany(t => t.GetFields()).Where(f => f.FieldType.IsArray).Select(f => f.FieldType.GetElementType()));
		rows.ExceptWith(types.SelectMany(t => t.GetFields()).Select(f => f.FieldType));
		types.RemoveAll(rows.Contains);
		foreach (Type t in types)
			m_dicInstance[t] = NewObject(t.Name, null, t);
		foreach (Type t in types)
			Fill(m_dicInstance[t]);
		Add_Animators();
		StringReader reader = new StringReader(Resources.Load<TextAsset>("ButtonEvents").text);
		for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
			m_lstButtonEvent.Add(line.Split(','));
		// An open page covers the screen: a touch lands on its widget.
		m_objPage = Get<MainGUI_Ctrl>().m_objPageGUI;
		m_objPage.tag = "GUI";
	}

	// A script whose method an animation clip calls, and that plays no Animator of its own, sits on
	// an object whose Animator plays that clip when shown (the reward popup, the title).
	private void Add_Animators()
	{
		StringReader reader = new StringReader(Resources.Load<TextAsset>("AnimationEvents").text);
		for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
		{
			string[] col = line.Split(',');
			if (col.Length != 3)
				continue;
			// The clip plays on the object of the script it is named after (Reward_Ani: RewardAni_Object)
			// when several scripts take its event.
			List<Type> called = m_dicInstance.Keys.Where(t => HasMethod(t, col[2]) && !t.GetFields().Any(f => f.FieldType == typeof(Animator))).ToList();
			if (called.Count > 1)
				called.RemoveAll(t => !t.Name.StartsWith(col[0].Split('_')[0], StringComparison.Ordinal));
			foreach (Type t in called)
				if (m_dicInstance[t].GetComponent<Animator>() == null)
					m_dicInstance[t].gameObject.AddComponent<Animator>().defaultState = col[0];
		}
	}

	private const string Main_Camera = "m_MainCamera";
	private static readonly MethodInfo s_miLoad = typeof(Resources).GetMethods().First(m => m.Name == "Load" && m.IsGenericMethod);

	public T Get<T>() where T : Component => (T)m_dicInstance[typeof(T)];

	public bool Quit => Player.QuitRequested;

	/// <summary>Awake, then the first frame (Start).</summary>
	public void Start()
	{
		Player.Boot();
		Snapshot();
		Frames(1);
	}

	// ---------------------------------------------------------------- building
	private Component NewObject(string name, Transform parent, Type component)
	{
		GameObject obj = new GameObject(name);
		if (parent != null)
			obj.transform.parent = parent;
		Component c = component == typeof(Transform) ? obj.transform : obj.AddComponent(component);
		if (s_dicTag.TryGetValue(component.Name, out string tag))
			obj.tag = tag;
		else if (parent != null && component.Assembly == typeof(UIWidget).Assembly && component != typeof(Transform))
			obj.tag = "GUI";
		// Enemy_Object adds its own collider; the others the scene gives one.
		if (tag != null || HasMethod(component, "OnMouseDown"))
			obj.AddComponent<BoxCollider2D>();
		return c;
	}

	private static bool HasMethod(Type t, string name) =>
		t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null;

	private Camera Camera(string name)
	{
		if (!m_dicCamera.TryGetValue(name, out Camera cam))
		{
			cam = (Camera)NewObject(name, null, typeof(Camera));
			if (name == Main_Camera)
				cam.gameObject.tag = "MainCamera";
			m_dicCamera[name] = cam;
		}
		return cam;
	}

	private void Fill(Component owner)
	{
		Type type = owner.GetType();
		FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
		foreach (FieldInfo f in fields)
		{
			if (f.IsInitOnly)
				continue;
			Type ft = f.FieldType;
			if (ft.IsArray)
			{
				Type et = ft.GetElementType();
				if (!IsSceneType(et))
					continue;
				Array arr = Array.CreateInstance(et, ArrayLength(type));
				for (int i = 0; i < arr.Length; i++)
					arr.SetValue(Child(owner, f.Name + "[" + i + "]", et, true), i);
				f.SetValue(owner, arr);
			}
			else if (IsSceneType(ft))
			{
				bool own = fields.Count(o => o.FieldType == ft) > 1;
				object child = Child(owner, f.Name, ft, own);
				// Of two figures of one kind (PVP_Ctrl's player and enemy), the enemy faces the player.
				if (own && child is Component figure && f.Name.Contains("Enemy"))
					figure.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
				f.SetValue(owner, child);
			}
			else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(owner) == null)
				f.SetValue(owner, Activator.CreateInstance(ft));
		}
	}

	private static bool IsSceneType(Type t) =>
		typeof(Component).IsAssignableFrom(t) || t == typeof(GameObject) || typeof(Texture).IsAssignableFrom(t) || t == typeof(Sprite);

	// An array gets the length its class names in a constant ending in CNT.
	private static int ArrayLength(Type owner)
	{
		FieldInfo cnt = owner.GetFields(BindingFlags.Public | BindingFlags.Static)
			.FirstOrDefault(c => c.IsLiteral && c.FieldType == typeof(int) && c.Name.EndsWith("CNT", StringComparison.Ordinal));
		return cnt == null ? 0 : (int)cnt.GetRawConstantValue();
	}

	private object Child(Component owner, string name, Type t, bool own)
	{
		if (t == typeof(GameObject))
		{
			GameObject obj = new GameObject(name) { transform = { parent = owner.transform } };
			// NGUI's scroll views hold a panel, their grids a grid.
			if (name.EndsWith("Scroll_View", StringComparison.Ordinal))
				obj.AddComponent<UIPanel>();
			else if (name.EndsWith("Scroll_Grid", StringComparison.Ordinal))
				obj.AddComponent<UIGrid>();
			return obj;
		}
		if (typeof(Texture).IsAssignableFrom(t) || t == typeof(Sprite))
			return s_miLoad.MakeGenericMethod(t).Invoke(null, new object[] { name });
		if (t == typeof(Camera))
			return Camera(name);
		// A world object (Gem_Object, Enemy_Object, ...) is drawn by its own sprite: moving the sprite moves it.
		if (t == typeof(SpriteRenderer) && !own && owner.GetType().Name.EndsWith("_Object", StringComparison.Ordinal))
			return owner.gameObject.AddComponent<SpriteRenderer>();
		if (t.Assembly == typeof(GUIManager).Assembly && m_dicInstance.TryGetValue(t, out Component single) && !own)
			return single;
		Component c = NewObject(name, owner.transform, t);
		if (t.Assembly == typeof(GUIManager).Assembly)
			Fill(c);
		return c;
	}

	// ---------------------------------------------------------------- frames and input
	/// <summary>Runs frames on the game clock, with the finger held where it is.</summary>
	public void Wait(float seconds) => Frames(Mathf.Max(1, (int)Math.Round(seconds / FRAME_SEC)));

	private void Frames(int count)
	{
		for (int i = 0; i < count && !Quit; i++)
		{
			if (m_vFinger.HasValue)
				Player.SetTouches(new Touch(m_vFinger.Value, TouchPhase.Stationary));
			Frame();
		}
	}

	private void Frame()
	{
		UICamera.hoveredObject = DataManager.m_nPageGUI != Enum.PAGE_GUI.NONE ? m_objPage : null;
		Player.Frame(FRAME_SEC * SpeedFactor);
		m_dDeviceTime += FRAME_SEC;
		TimeProtection.Check(Time.time, m_dDeviceTime);
	}

	private void Finger(Vector2 screen, TouchPhase phase)
	{
		Player.SetTouches(new Touch(screen, phase));
		Frame();
	}

	private static Vector2 ToScreen(float x, float y) => UnityEngine.Camera.main.WorldToScreenPoint(new Vector3(x, y, 0f));

	public void Touch(float x, float y)
	{
		m_vFinger = ToScreen(x, y);
		Finger(m_vFinger.Value, TouchPhase.Began);
	}

	public void Drag(float x1, float y1, float x2, float y2)
	{
		Vector2 from = ToScreen(x1, y1), to = ToScreen(x2, y2);
		if (!m_vFinger.HasValue)
			Finger(from, TouchPhase.Began);
		for (int i = 1; i <= DRAG_FRAMES; i++)
			Finger(Vector3.Lerp(from, to, (float)i / DRAG_FRAMES), TouchPhase.Moved);
		m_vFinger = to;
	}

	public void Release()
	{
		if (!m_vFinger.HasValue)
			return;
		Vector2 at = m_vFinger.Value;
		m_vFinger = null;
		Finger(at, TouchPhase.Ended);
	}

	public void Key(KeyCode key)
	{
		Player.PressKey(key);
		Frames(1);
	}

	/// <summary>A button press: the handler on the object named by its class or by its path. A handler whose
	/// button is disabled or hidden takes no press: the line saying so is returned.</summary>
	public string Click(string target, string method, string arg = null)
	{
		GameObject obj = Find(target) ?? throw new ArgumentException("no object " + target);
		foreach (Component c in obj.GetComponents<Component>())
		{
			MethodInfo mi = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == (arg == null ? 0 : 1));
			if (mi == null)
				continue;
			string refused = Refused(c, method);
			if (refused != null)
				return refused;
			object[] args = arg == null ? null : new[] { Convert(arg, mi.GetParameters()[0].ParameterType) };
			mi.Invoke(c, args);
			Frames(1);
			return null;
		}
		throw new ArgumentException("no method " + method + " on " + target);
	}

	private string Refused(Component handler, string method)
	{
		foreach (string[] row in m_lstButtonEvent.Where(r => r.Length == 4 && r[2] == handler.GetType().Name && r[3] == method))
		{
			Component owner = row[0] == row[2] ? handler : m_dicInstance.FirstOrDefault(p => p.Key.Name == row[0]).Value;
			UIButton button = owner?.GetType().GetField(row[1])?.GetValue(owner) as UIButton;
			if (button != null && (!button.isEnabled || !button.gameObject.activeInHierarchy))
				return string.Format("refused: {0}.{1} is {2}\n", row[0], row[1], button.isEnabled ? "hidden" : "disabled");
		}
		return null;
	}

	private static object Convert(string arg, Type t)
	{
		if (t.IsEnum)
			return int.TryParse(arg, out int n) ? System.Enum.ToObject(t, n) : System.Enum.Parse(t, arg);
		return System.Convert.ChangeType(arg, t, CultureInfo.InvariantCulture);
	}

	/// <summary>Text typed into a label field: Class.field.</summary>
	public void Type(string field, string text)
	{
		int dot = field.IndexOf('.');
		Component owner = m_dicInstance.First(p => p.Key.Name == field.Substring(0, dot)).Value;
		UILabel label = (UILabel)owner.GetType().GetField(field.Substring(dot + 1)).GetValue(owner);
		label.text = text;
		Frames(1);
	}

	// ---------------------------------------------------------------- what is shown
	public GameObject Find(string target)
	{
		Component single = m_dicInstance.FirstOrDefault(p => p.Key.Name == target).Value;
		if (single != null)
			return single.gameObject;
		return Player.Objects.FirstOrDefault(o => o != null && Path(o) == target);
	}

	/// <summary>The object's path from its root; a name that repeats among its siblings gets #n.</summary>
	public static string Path(GameObject obj)
	{
		string name = obj.name;
		Transform parent = obj.transform.parent;
		if (parent != null)
		{
			int same = 0, index = 0;
			for (int i = 0; i < parent.childCount; i++)
			{
				GameObject sibling = parent.GetChild(i).gameObject;
				if (sibling.name != name)
					continue;
				if (sibling == obj)
					index = same;
				same++;
			}
			if (same > 1)
				name += "#" + index;
			return Path(parent.gameObject) + "/" + name;
		}
		return name;
	}

	private static bool IsWindow(GameObject obj) => obj.GetComponent<UIWidget>() == null && obj.GetComponent<UIButton>() == null && obj.GetComponent<UIProgressBar>() == null;

	/// <summary>Every active label (path: text) and filled slider (path: value), the active windows and the game state.</summary>
	public string Show()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject obj in Player.Objects)
		{
			UILabel label = obj.GetComponent<UILabel>();
			if (obj.active && label != null && !string.IsNullOrEmpty(label.text))
				sb.AppendLine(Path(obj) + ": " + label.text);
			UIProgressBar bar = obj.GetComponent<UIProgressBar>();
			if (obj.active && bar != null && bar.value > 0f)
				sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}: {1:0.00}", Path(obj), bar.value));
		}
		sb.Append("windows:");
		foreach (GameObject obj in Player.Objects)
			if (obj.active && obj.transform.parent != null && IsWindow(obj) && obj.transform.childCount > 0)
				sb.Append(' ').Append(Path(obj));
		sb.AppendLine();
		// The world objects a finger touches (jewels, holes, monsters): a collider outside the GUI.
		foreach (GameObject obj in Player.Objects)
			if (obj.active && obj.tag != "GUI" && obj.GetComponents<Component>().Any(c => c is Collider2D col && col.enabled))
				sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "touches: {0} at ({1:0.00}, {2:0.00}) {3}", Path(obj),
					obj.transform.position.x, obj.transform.position.y, obj.GetComponent<SpriteRenderer>()?.sprite?.name ?? "-"));
		sb.AppendLine(State());
		return sb.ToString();
	}

	public static string State() => string.Format(CultureInfo.InvariantCulture,
		"state: {0} page: {1} level: {2} gold: {3} abrasive: {4} time: {5:0.00}",
		DataManager.m_nGameState, DataManager.m_nPageGUI, DataManager.Sword_Value.nLevel,
		DataManager.Point_Data.nGold_Point, DataManager.Point_Data.nAbrasive_Point, Time.time);

	private void Snapshot()
	{
		m_setLastActive.Clear();
		m_dicLastLabel.Clear();
		foreach (GameObject obj in Player.Objects)
		{
			if (obj.active)
				m_setLastActive.Add(obj);
			UILabel label = obj.GetComponent<UILabel>();
			if (label != null)
				m_dicLastLabel[obj] = label.text;
		}
	}

	/// <summary>What changed since the last command: windows shown (+) and hidden (-), label texts (~).</summary>
	public string Changes()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject obj in Player.Objects)
		{
			bool was = m_setLastActive.Contains(obj);
			if (IsWindow(obj) && obj.active != was && (obj.active ? obj.transform.parent == null || obj.transform.parent.gameObject.active : was))
				sb.AppendLine((obj.active ? "+ " : "- ") + Path(obj));
			UILabel label = obj.GetComponent<UILabel>();
			if (label != null && obj.active && !string.IsNullOrEmpty(label.text)
				&& (!m_dicLastLabel.TryGetValue(obj, out string old) || old != label.text || !was))
				sb.AppendLine("~ " + Path(obj) + ": " + label.text);
		}
		Snapshot();
		return sb.ToString();
	}

	// ---------------------------------------------------------------- commands
	/// <summary>Runs one typed command and returns what it prints.</summary>
	public string Run(string line)
	{
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#", StringComparison.Ordinal))
			return "";
		float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
		switch (w[0])
		{
		case "click":
			string refused = Click(w[1], w[2], w.Length > 3 ? w[3] : null);
			if (refused != null)
				return refused;
			break;
		case "touch": Touch(F(1), F(2)); break;
		case "drag": Drag(F(1), F(2), F(3), F(4)); break;
		case "release": Release(); break;
		case "key":
			Key((KeyCode)System.Enum.Parse(typeof(KeyCode), w[1], true));
			break;
		case "type":
			Type(w[1], line.Trim().Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries).ElementAtOrDefault(2) ?? "");
			break;
		case "wait": Wait(F(1)); break;
		case "show": Changes(); return Show();
		case "quit": Application.Quit(); break;
		default: return "unknown command: " + w[0] + " (click, touch, drag, release, key, type, wait, show, quit)\n";
		}
		return Changes();
	}
}
