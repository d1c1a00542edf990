// Stand-in for the Unity player loop: boot (Awake), frames (Start, Update, Invoke timers, animation events,
// 2D physics, OnGUI, end-of-frame Destroy), Instantiate's deep copy and SendMessage. The host calls the public
// members; the rest is the engine's own plumbing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		private sealed class Timer
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
			public bool repeat;
			public long seq;
		}

		internal static readonly List<GameObject> s_lstObj = new List<GameObject>();
		private static readonly List<Timer> s_lstTimer = new List<Timer>();
		private static readonly List<Object> s_lstDestroy = new List<Object>();
		private static readonly Dictionary<(Type, string, int), MethodInfo> s_dicMethod = new Dictionary<(Type, string, int), MethodInfo>();
		private static readonly HashSet<string> s_setLogged = new HashSet<string>();
		private static string s_strResourcesPath;
		private static long s_nSeq;
		internal static double s_dTime;
		internal static bool Booted;

		#region Host API
		/// <summary>Resources root: set value, else env GAME_RESOURCES, else Resources beside the program.</summary>
		public static string ResourcesPath
		{
			get
			{
				if (s_strResourcesPath != null) return s_strResourcesPath;
				string strEnv = Environment.GetEnvironmentVariable("GAME_RESOURCES");
				return string.IsNullOrEmpty(strEnv) ? System.IO.Path.Combine(AppContext.BaseDirectory, "Resources") : strEnv;
			}
			set { s_strResourcesPath = value; }
		}

		public static bool QuitRequested { get; internal set; }

		/// <summary>Every live GameObject in creation order (a copy of the list).</summary>
		public static IReadOnlyList<GameObject> Objects { get { return s_lstObj.ToArray(); } }

		/// <summary>Awake on every component of the active objects, in creation order.</summary>
		public static void Boot()
		{
			Booted = true;
			foreach (GameObject go in s_lstObj.ToArray())
				foreach (Component c in go.m_lstComp.ToArray())
					if (!c.m_bAwoken && Is_Active(c)) Go_Live(c);
		}

		/// <summary>One frame of dt seconds on the game clock.</summary>
		public static void Frame(float dt)
		{
			if (!Booted) Boot();
			s_dTime += dt;

			List<Component> lst = Live_Components();
			foreach (Component c in lst)
				if (!c.m_bAwoken && Is_Active(c)) Go_Live(c);
			foreach (Component c in lst)
			{
				if (c.m_bAwoken && !c.m_bStarted && Is_Running(c))
				{
					c.m_bStarted = true;
					Call(c, "Start", null);
				}
			}
			foreach (Component c in lst)
				if (c.m_bStarted && Is_Running(c)) Call(c, "Update", null);

			Run_Timers();
			foreach (Component c in Live_Components())
				if (c is Animator anim && Is_Running(c)) anim.Step(dt);
			// Trigger enters and OnMouseDown come after Update in this stub, unlike Unity, which
			// runs physics and mouse events before Update in each frame.
			Physics2D.Step();
			foreach (Component c in Live_Components())
				if (c.m_bStarted && Is_Running(c)) Call(c, "OnGUI", null);

			Flush_Destroy();
			Input.s_arrTouch = new Touch[0];
			Input.s_setKey.Clear();
		}

		/// <summary>The touches of the next frame (cleared at its end).</summary>
		public static void SetTouches(params Touch[] touches) { Input.s_arrTouch = touches == null ? new Touch[0] : (Touch[])touches.Clone(); }

		/// <summary>GetKeyDown(key) is true in the next frame.</summary>
		public static void PressKey(KeyCode key) { Input.s_setKey.Add(key); }

		public static void Seed(int seed) { Random.s_rand = new System.Random(seed); }

		/// <summary>Forgets every object, timer, animation event, input, the clock and the flags.</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_lstObj)
			{
				go.m_bDestroyed = true;
				foreach (Component c in go.m_lstComp) c.m_bDestroyed = true;
			}
			s_lstObj.Clear();
			s_lstTimer.Clear();
			s_lstDestroy.Clear();
			s_setLogged.Clear();
			Input.s_arrTouch = new Touch[0];
			Input.s_setKey.Clear();
			s_dTime = 0;
			Booted = false;
			QuitRequested = false;
			UICamera.hoveredObject = null;
			Physics2D.s_setPair.Clear();
			Resources.s_dicImage.Clear();
			Animator.s_dicClip = null;
		}
		#endregion

		#region Scene graph
		internal static long NextSeq() { return ++s_nSeq; }

		internal static void Register(GameObject go) { s_lstObj.Add(go); }

		internal static GameObject Find(string name)
		{
			foreach (GameObject go in s_lstObj)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		private static bool Is_Active(Component c) { return !c.m_bDestroyed && c.m_go != null && c.m_go.activeInHierarchy; }

		private static bool Is_Running(Component c) { return Is_Active(c) && (!(c is Behaviour b) || b.enabled); }

		private static List<Component> Live_Components()
		{
			List<Component> lst = new List<Component>();
			foreach (GameObject go in s_lstObj)
				if (go.activeInHierarchy) lst.AddRange(go.m_lstComp);
			return lst;
		}

		// Awake once, then the live notice (an Animator starts its default state).
		internal static void Go_Live(Component c)
		{
			if (!c.m_bAwoken)
			{
				c.m_bAwoken = true;
				Call(c, "Awake", null);
			}
			if (!c.m_bDestroyed && c.m_go.activeInHierarchy && (!(c is Behaviour b) || b.enabled)) c.OnLive(true);
		}

		// go's active-in-hierarchy flag flipped (SetActive or a new parent): tell its subtree.
		internal static void Hierarchy_Changed(GameObject go, bool bActive)
		{
			if (!Booted) return;
			if (go.m_bActiveSelf == false || go.m_bDestroyed) return;
			foreach (Component c in go.m_lstComp.ToArray())
			{
				if (bActive)
				{
					if (go.activeInHierarchy) Go_Live(c);
				}
				else if (c.m_bAwoken) c.OnLive(false);
			}
			foreach (Transform t in go.transform.m_lstChild.ToArray())
				Hierarchy_Changed(t.m_go, bActive);
		}

		internal static void Set_Parent(Transform child, Transform parent)
		{
			if (child.m_trParent == parent) return;
			for (Transform t = parent; t != null; t = t.m_trParent)
				if (t == child) return;
			bool bWas = child.m_go.activeInHierarchy;
			child.m_trParent?.m_lstChild.Remove(child);
			child.m_trParent = parent;
			parent?.m_lstChild.Add(child);
			if (bWas != child.m_go.activeInHierarchy) Hierarchy_Changed(child.m_go, !bWas);
		}

		internal static void Req_Destroy(Object obj)
		{
			// A Transform is silently ignored in this stub, while Unity refuses to destroy a
			// Transform and logs an error.
			if (obj == null || obj is Transform) return;
			if (!s_lstDestroy.Contains(obj)) s_lstDestroy.Add(obj);
		}

		private static void Flush_Destroy()
		{
			foreach (Object obj in s_lstDestroy.ToArray())
			{
				if (obj.m_bDestroyed) continue;
				if (obj is GameObject go)
				{
					go.transform.m_trParent?.m_lstChild.Remove(go.transform);
					// No OnDisable or OnDestroy is sent to the destroyed components in this stub,
					// unlike Unity, which calls OnDestroy on objects that had been active.
					Kill(go);
				}
				else if (obj is Component c)
				{
					c.m_bDestroyed = true;
					c.m_go?.m_lstComp.Remove(c);
				}
				else obj.m_bDestroyed = true;
			}
			s_lstDestroy.Clear();
			s_lstTimer.RemoveAll(t => t.target.m_bDestroyed);
		}

		private static void Kill(GameObject go)
		{
			go.m_bDestroyed = true;
			foreach (Component c in go.m_lstComp) c.m_bDestroyed = true;
			s_lstObj.Remove(go);
			foreach (Transform t in go.transform.m_lstChild) Kill(t.m_go);
		}
		#endregion

		#region Calls by name
		// The method of that name (any visibility, on the class or its bases) taking nParams parameters.
		internal static MethodInfo Method(Type type, string name, int nParams)
		{
			if (s_dicMethod.TryGetValue((type, name, nParams), out MethodInfo mi)) return mi;
			for (Type t = type; t != null && mi == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == nParams && !m.ContainsGenericParameters) { mi = m; break; }
			s_dicMethod[(type, name, nParams)] = mi;
			return mi;
		}

		// Calls the method if the object has it; an exception is logged and the frame goes on, as in Unity.
		internal static bool Call(object target, string name, object arg, bool bArg = false)
		{
			MethodInfo mi = null;
			object[] args = null;
			if (bArg && arg != null)
			{
				mi = Method(target.GetType(), name, 1);
				if (mi != null && mi.GetParameters()[0].ParameterType.IsInstanceOfType(arg)) args = new[] { arg };
				else mi = null;
			}
			mi = mi ?? Method(target.GetType(), name, 0);
			if (mi == null) return false;
			try
			{
				mi.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				// Logged once per place, not every frame.
				Exception ex = e.InnerException ?? e;
				string strWhere = target.GetType().Name + "." + name + ": " + ex.GetType().Name + " " + ex.Message;
				if (s_setLogged.Add(strWhere + ex.StackTrace?.Split('\n')[0]))
					Console.Error.WriteLine("[Exception] " + strWhere + "\n" + string.Join("\n", Array.FindAll((ex.StackTrace ?? "").Split('\n'), l => !l.Contains(" System.Reflection.") && !l.Contains("InvokeStub_"))));
			}
			return true;
		}

		internal static bool Send(GameObject go, string name, object arg)
		{
			bool bDone = false;
			if (go == null) return false;
			foreach (Component c in go.m_lstComp.ToArray())
				if (!c.m_bDestroyed && Call(c, name, arg, true)) bDone = true;
			return bDone;
		}

		// OnApplicationQuit to the components of the active objects.
		internal static void Send_All(string name)
		{
			foreach (Component c in Live_Components())
				if (!c.m_bDestroyed) Call(c, name, null);
		}
		#endregion

		#region Invoke timers
		internal static void Add_Timer(MonoBehaviour target, string method, float time, float rate, bool repeat)
		{
			if (target.m_bDestroyed) return;
			s_lstTimer.Add(new Timer { target = target, method = method, due = s_dTime + time, rate = rate, repeat = repeat, seq = NextSeq() });
		}

		internal static void Cancel_Timer(MonoBehaviour target, string method)
		{
			s_lstTimer.RemoveAll(t => t.target == (object)target && (method == null || t.method == method));
		}

		// Due timers in time order; a repeating one may fire several times in one frame. Timers set during
		// this pass wait for the next frame.
		private static void Run_Timers()
		{
			long nLimit = NextSeq();
			while (true)
			{
				Timer best = null;
				foreach (Timer t in s_lstTimer)
					if (t.seq < nLimit && t.due <= s_dTime && (best == null || t.due < best.due || (t.due == best.due && t.seq < best.seq)))
						best = t;
				if (best == null) return;
				if (best.target.m_bDestroyed) { s_lstTimer.Remove(best); continue; }
				if (!best.repeat) s_lstTimer.Remove(best);
				else if (best.rate > 0f) best.due += best.rate;
				else best.due = s_dTime + 1e-9;
				Call(best.target, best.method, null);
			}
		}
		#endregion

		#region Instantiate
		internal static T Clone<T>(T original) where T : Object
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject goOrg = original as GameObject ?? (original as Component)?.m_go;
			if (goOrg == null)
			{
				Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.name = original.name + "(Clone)";
				return (T)copy;
			}

			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject goCopy = Copy_Tree(goOrg, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component c && !(c is Transform)) Copy_Fields(c, (Component)pair.Value, map);
			goCopy.name = goOrg.name + "(Clone)";
			// The clone joins the original's parent in this stub, unlike Unity, where Instantiate
			// without a parent puts the copy at the scene root.
			goCopy.transform.m_trParent = goOrg.transform.m_trParent;
			goCopy.transform.m_trParent?.m_lstChild.Add(goCopy.transform);
			if (Booted && goCopy.activeInHierarchy) Hierarchy_Changed(goCopy, true);
			return (T)map[original];
		}

		private static GameObject Copy_Tree(GameObject org, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(org.name) { tag = org.tag };
			go.m_bActiveSelf = org.m_bActiveSelf;
			go.transform.m_vLocalPos = org.transform.m_vLocalPos;
			go.transform.m_vLocalScale = org.transform.m_vLocalScale;
			go.transform.m_vLocalEuler = org.transform.m_vLocalEuler;
			map[org] = go;
			map[org.transform] = go.transform;
			foreach (Component c in org.m_lstComp)
			{
				if (c is Transform) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.m_go = go;
				go.m_lstComp.Add(copy);
				map[c] = copy;
			}
			foreach (Transform t in org.transform.m_lstChild)
			{
				GameObject child = Copy_Tree(t.m_go, map);
				child.transform.m_trParent = go.transform;
				go.transform.m_lstChild.Add(child.transform);
			}
			return go;
		}

		// What Unity serializes: a stand-in's whole state; a game script's public fields.
		private static void Copy_Fields(object src, object dst, Dictionary<Object, Object> map, int nDepth = 0)
		{
			for (Type t = src.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				bool bStub = t.Assembly == typeof(Player).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					// Only public fields of a game script are copied in this stub. Private fields
					// marked [SerializeField] are left at their defaults, unlike Unity, which
					// serializes them.
					if (!bStub && (!f.IsPublic || !Is_Serialized(f.FieldType))) continue;
					f.SetValue(dst, Copy_Value(f.GetValue(src), map, nDepth));
				}
			}
		}

		private static object Copy_Value(object v, Dictionary<Object, Object> map, int nDepth)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object obj) return map.TryGetValue(obj, out Object copy) ? copy : obj;
			if (v is Array arr)
			{
				Array arrNew = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) arrNew.SetValue(Copy_Value(arr.GetValue(i), map, nDepth), i);
				return arrNew;
			}
			if (Is_List(v.GetType()))
			{
				IList lstNew = (IList)Activator.CreateInstance(v.GetType());
				foreach (object o in (IList)v) lstNew.Add(Copy_Value(o, map, nDepth));
				return lstNew;
			}
			if (nDepth >= 10 || v.GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) == null) return v;
			object oNew = Activator.CreateInstance(v.GetType(), true);
			Copy_Fields(v, oNew, map, nDepth + 1);
			return oNew;
		}

		private static bool Is_List(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		// Types Unity serializes in a script field.
		private static bool Is_Serialized(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && !Is_List(t.GetElementType()) && Is_Serialized(t.GetElementType());
			if (Is_List(t)) return !t.GetGenericArguments()[0].IsArray && !Is_List(t.GetGenericArguments()[0]) && Is_Serialized(t.GetGenericArguments()[0]);
			if (t.Assembly == typeof(Player).Assembly) return t.IsValueType;
			return !t.IsGenericType && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false);
		}
		#endregion
	}
}
