// Stand-in for UnityEngine rendering and animation (Camera, Renderer, SpriteRenderer, Sprite, Texture, Texture2D,
// TextAsset, ParticleSystem, Animator). Nothing is drawn: the values are kept for the scripts to read. Camera maps
// a fixed 720x1280 screen at 100 pixels a world unit; Animator sends a clip's events, read from
// Resources/AnimationEvents.csv (clip,time,method), to its object with SendMessage.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		private const float PIXELS_PER_UNIT = 100f;
		private const float SCREEN_WIDTH = 720f;
		private const float SCREEN_HEIGHT = 1280f;

		/// <summary>The enabled Camera on an active object tagged "MainCamera", else the first Camera.</summary>
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (GameObject go in Player.s_lstObj)
				{
					foreach (Component c in go.m_lstComp)
					{
						if (!(c is Camera cam)) continue;
						if (cam.enabled && go.tag == "MainCamera" && go.activeInHierarchy) return cam;
						first = first ?? cam;
					}
				}
				return first;
			}
		}

		// Orthographic, centred on the camera's position; z passes through.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 vCam = transform.position;
			return new Vector3((position.x - vCam.x) * PIXELS_PER_UNIT + SCREEN_WIDTH / 2f, (position.y - vCam.y) * PIXELS_PER_UNIT + SCREEN_HEIGHT / 2f, position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 vCam = transform.position;
			return new Vector3((position.x - SCREEN_WIDTH / 2f) / PIXELS_PER_UNIT + vCam.x, (position.y - SCREEN_HEIGHT / 2f) / PIXELS_PER_UNIT + vCam.y, position.z);
		}
	}

	public class Renderer : Component
	{
		public int sortingOrder { get; set; }
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public sealed class Sprite : Object
	{
		internal Sprite() { }
	}

	public class Texture : Object
	{
		protected Texture() { }
	}

	public sealed class Texture2D : Texture
	{
		internal Texture2D() { }
	}

	public class TextAsset : Object
	{
		private readonly string m_strText;

		public TextAsset(string text) { m_strText = text; }

		public string text { get { return m_strText; } }
	}

	public sealed class ParticleSystem : Component
	{
		private float m_fRate = 10f;

		public EmissionModule emission { get { return new EmissionModule(this); } }

		// As in Unity, the module is a handle: setting a value on a copy changes the system.
		public struct EmissionModule
		{
			private readonly ParticleSystem m_ps;

			internal EmissionModule(ParticleSystem ps) { m_ps = ps; }

			public MinMaxCurve rateOverTime { get { return new MinMaxCurve(m_ps.m_fRate); } set { m_ps.m_fRate = value.constant; } }
		}

		public struct MinMaxCurve
		{
			public MinMaxCurve(float constant) { this.constant = constant; }

			public float constant { get; set; }

			public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
		}
	}

	public sealed class Animator : Behaviour
	{
		internal static Dictionary<string, List<(float fTime, string strMethod)>> s_dicClip;

		/// <summary>Stands in for the controller's default state: the clip played each time the Animator
		/// becomes live (its object activated, or enabled again). Null: none.</summary>
		public string defaultState;

		[NonSerialized] private List<(float fTime, string strMethod)> m_lstEvent;
		[NonSerialized] private int m_nNext;
		[NonSerialized] private int m_nGen;
		[NonSerialized] private double m_dClipTime;
		[NonSerialized] private double m_dPlayTime;

		public float speed { get; set; } = 1f;

		/// <summary>Starts the clip: its events follow on the game clock (time / speed), replacing a previous clip's.</summary>
		public void Play(string stateName)
		{
			Clips().TryGetValue(stateName ?? "", out m_lstEvent);
			m_nNext = 0;
			m_nGen++;
			m_dClipTime = 0;
			m_dPlayTime = Player.s_dTime;
		}

		/// <summary>Drops the pending events.</summary>
		public void Rebind()
		{
			m_lstEvent = null;
			m_nGen++;
		}

		internal override void OnLive(bool bLive)
		{
			if (!bLive) Rebind();
			else if (defaultState != null) Play(defaultState);
		}

		// One frame of a live, enabled Animator: due events go to the object (or, if nothing there takes one,
		// to the nearest parent that does).
		internal void Step(float dt)
		{
			if (m_lstEvent == null || m_dPlayTime >= Player.s_dTime) return;
			m_dClipTime += dt * Math.Max(0f, speed);
			int nGen = m_nGen;
			while (nGen == m_nGen && m_nNext < m_lstEvent.Count && m_lstEvent[m_nNext].fTime <= m_dClipTime && !m_bDestroyed)
			{
				string strMethod = m_lstEvent[m_nNext++].strMethod;
				for (Transform t = transform; t != null; t = t.parent)
					if (Player.Send(t.gameObject, strMethod, null)) break;
			}
		}

		private static Dictionary<string, List<(float, string)>> Clips()
		{
			if (s_dicClip != null) return s_dicClip;
			s_dicClip = new Dictionary<string, List<(float, string)>>();
			string strFile = Path.Combine(Player.ResourcesPath, "AnimationEvents.csv");
			if (!File.Exists(strFile)) return s_dicClip;
			foreach (string strLine in File.ReadAllLines(strFile))
			{
				string[] arr = strLine.Split(',');
				if (arr.Length < 3 || !float.TryParse(arr[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float fTime)) continue;
				string strClip = arr[0].Trim();
				if (!s_dicClip.TryGetValue(strClip, out List<(float, string)> lst)) s_dicClip[strClip] = lst = new List<(float, string)>();
				lst.Add((fTime, arr[2].Trim()));
			}
			foreach (List<(float, string)> lst in s_dicClip.Values) lst.Sort((a, b) => a.Item1.CompareTo(b.Item1));
			return s_dicClip;
		}
	}
}
