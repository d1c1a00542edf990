// Stand-in for UnityEngine core objects (Object, Component, Behaviour, MonoBehaviour, GameObject, Transform,
// HeaderAttribute): the scene graph the scripts see. Lifecycle, Invoke timers, Instantiate and Destroy are run
// by Player (UnityEngine.Player.cs), which does the Unity player's part.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private string m_strName;
		internal bool m_bDestroyed;

		public virtual string name { get { return m_strName; } set { m_strName = value; } }

		public static T Instantiate<T>(T original) where T : Object { return Player.Clone(original); }
		public static void Destroy(Object obj) { Player.Req_Destroy(obj); }
		// One scene: every object lives until it is destroyed, so there is nothing more to keep.
		public static void DontDestroyOnLoad(Object target) { }

		// As in Unity, a destroyed object compares equal to null.
		private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_bDestroyed; }
		public static bool operator ==(Object x, Object y)
		{
			bool bX = IsNull(x), bY = IsNull(y);
			return bX || bY ? bX && bY : ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public override bool Equals(object o) { return o is Object obj ? this == obj : o == null && m_bDestroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
	}

	public class Component : Object
	{
		internal GameObject m_go;
		internal readonly long m_nSeq = Player.NextSeq();
		internal bool m_bAwoken, m_bStarted;

		public override string name { get { return m_go?.name; } set { if (m_go != null) m_go.name = value; } }
		public GameObject gameObject { get { return m_go; } }
		public Transform transform { get { return m_go?.transform; } }
		public T GetComponent<T>() { return m_go == null ? default(T) : m_go.GetComponent<T>(); }

		// Called when the component starts or stops being live (object active in hierarchy, and enabled).
		internal virtual void OnLive(bool bLive) { }
	}

	public class Behaviour : Component
	{
		private bool m_bEnabled = true;

		public bool enabled
		{
			get { return m_bEnabled; }
			set
			{
				if (m_bEnabled == value) return;
				m_bEnabled = value;
				if (m_go != null && m_bAwoken && m_go.activeInHierarchy) OnLive(value);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Player.Add_Timer(this, methodName, time, 0f, false); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Player.Add_Timer(this, methodName, time, repeatRate, true); }
		public void CancelInvoke() { Player.Cancel_Timer(this, null); }
		public void CancelInvoke(string methodName) { Player.Cancel_Timer(this, methodName); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_lstComp = new List<Component>();
		internal readonly long m_nSeq = Player.NextSeq();
		internal bool m_bActiveSelf = true;
		private readonly Transform m_tr;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			m_tr = new Transform { m_go = this };
			m_lstComp.Add(m_tr);
			Player.Register(this);
		}

		public string tag { get; set; } = "Untagged";
		public Transform transform { get { return m_tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_bActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_tr; t != null; t = t.m_trParent)
					if (!t.m_go.m_bActiveSelf) return false;
				return true;
			}
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (m_bActiveSelf == value || m_bDestroyed) return;
			bool bWas = activeInHierarchy;
			m_bActiveSelf = value;
			if (bWas != activeInHierarchy) Player.Hierarchy_Changed(this, !bWas);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_lstComp)
				if (c is T t) return t;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> lst = new List<T>();
			foreach (Component c in m_lstComp)
				if (c is T t) lst.Add(t);
			return lst.ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform)) return m_tr;
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_go = this;
			m_lstComp.Add(c);
			if (Player.Booted && activeInHierarchy) Player.Go_Live(c);
			return c;
		}

		/// <summary>Calls the method (any visibility) on every component of this object that has it.</summary>
		public void SendMessage(string methodName, object value = null) { Player.Send(this, methodName, value); }

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name) { return Player.Find(name); }
	}

	public class Transform : Component
	{
		internal Vector3 m_vLocalPos;
		internal Vector3 m_vLocalScale = new Vector3(1f, 1f, 1f);
		internal Vector3 m_vLocalEuler;
		internal Transform m_trParent;
		internal readonly List<Transform> m_lstChild = new List<Transform>();

		public Vector3 localPosition { get { return m_vLocalPos; } set { m_vLocalPos = value; } }
		public Vector3 localScale { get { return m_vLocalScale; } set { m_vLocalScale = value; } }
		public Vector3 localEulerAngles { get { return m_vLocalEuler; } set { m_vLocalEuler = value; } }

		// World position: the parents' positions added up (rotation and scale are not modelled).
		public Vector3 position
		{
			get { return m_trParent == null ? m_vLocalPos : m_trParent.position + m_vLocalPos; }
			set { m_vLocalPos = m_trParent == null ? value : value - m_trParent.position; }
		}

		// Setting the parent keeps localPosition as it is.
		public Transform parent { get { return m_trParent; } set { Player.Set_Parent(this, value); } }

		public int childCount { get { return m_lstChild.Count; } }
		public int GetChildCount() { return m_lstChild.Count; }
		public Transform GetChild(int index) { return m_lstChild[index]; }

		// Moves along the object's own axes: its turn about y (a figure facing left is turned 180 degrees).
		public void Translate(Vector3 translation)
		{
			double dRad = m_vLocalEuler.y * Math.PI / 180.0;
			float fCos = (float)Math.Cos(dRad), fSin = (float)Math.Sin(dRad);
			m_vLocalPos = m_vLocalPos + new Vector3(translation.x * fCos + translation.z * fSin, translation.y, translation.z * fCos - translation.x * fSin);
		}

		// Turns the world position around point, in the x/y plane, by angle degrees about the z axis.
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			if (axis.z == 0f) return;
			double dRad = angle * Math.PI / 180.0 * Math.Sign(axis.z);
			Vector3 vPos = position;
			double dX = vPos.x - point.x, dY = vPos.y - point.y;
			double dCos = Math.Cos(dRad), dSin = Math.Sin(dRad);
			position = new Vector3((float)(point.x + dX * dCos - dY * dSin), (float)(point.y + dX * dSin + dY * dCos), vPos.z);
		}
	}

	public abstract class PropertyAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : PropertyAttribute
	{
		public readonly string header;
		public HeaderAttribute(string header) { this.header = header; }
	}
}

// Namespaces the scripts import without using a type from them.
namespace UnityEngine.UI { public abstract class Graphic : MonoBehaviour { } }
namespace UnityEngine.EventSystems { public class EventSystem : MonoBehaviour { } }
namespace UnityEngine.Events { public class UnityEvent { } }
