// Stand-in for UnityEngine 2D physics (Physics2D, Collider2D, BoxCollider2D, CircleCollider2D, PolygonCollider2D):
// every collider is a box around its transform (1x1 world unit at scale 1). Each frame Player runs Step: trigger
// enters for pairs that came to overlap, then OnMouseDown for the collider under a touch that began.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		/// <summary>Centre: transform.position; size: the product of |localScale| x/y up the parent chain.</summary>
		public Bounds bounds
		{
			get
			{
				float fW = 1f, fH = 1f;
				for (Transform t = transform; t != null; t = t.parent)
				{
					fW *= Math.Abs(t.localScale.x);
					fH *= Math.Abs(t.localScale.y);
				}
				return new Bounds(transform.position, new Vector3(fW, fH, 0f));
			}
		}
	}

	public class BoxCollider2D : Collider2D { }

	public class CircleCollider2D : Collider2D { }

	public sealed class PolygonCollider2D : Collider2D { }

	public static class Physics2D
	{
		internal static readonly HashSet<(long, long)> s_setPair = new HashSet<(long, long)>();

		/// <summary>Enabled colliders on active objects whose box comes within radius of point.</summary>
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
		{
			List<Collider2D> lst = new List<Collider2D>();
			foreach (Collider2D c in Colliders())
			{
				Bounds b = c.bounds;
				float dx = Math.Max(Math.Max(b.min.x - point.x, point.x - b.max.x), 0f);
				float dy = Math.Max(Math.Max(b.min.y - point.y, point.y - b.max.y), 0f);
				if (dx * dx + dy * dy <= radius * radius) lst.Add(c);
			}
			return lst.ToArray();
		}

		private static List<Collider2D> Colliders()
		{
			List<Collider2D> lst = new List<Collider2D>();
			foreach (GameObject go in Player.s_lstObj)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_lstComp)
					if (c is Collider2D col && col.enabled) lst.Add(col);
			}
			return lst;
		}

		private static bool Overlap(Bounds a, Bounds b)
		{
			return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;
		}

		private static bool Related(GameObject a, GameObject b)
		{
			for (Transform t = a.transform; t != null; t = t.parent) if (t == b.transform) return true;
			for (Transform t = b.transform; t != null; t = t.parent) if (t == a.transform) return true;
			return false;
		}

		internal static void Step()
		{
			// Trigger enters: pairs overlapping now that did not overlap in the previous frame (an object and
			// its own parents or children do not collide).
			List<Collider2D> lst = Colliders();
			List<(Collider2D, Collider2D)> lstEnter = new List<(Collider2D, Collider2D)>();
			HashSet<(long, long)> setNow = new HashSet<(long, long)>();
			for (int i = 0; i < lst.Count; i++)
			{
				for (int j = i + 1; j < lst.Count; j++)
				{
					if (Related(lst[i].gameObject, lst[j].gameObject) || !Overlap(lst[i].bounds, lst[j].bounds)) continue;
					(long, long) key = (lst[i].m_nSeq, lst[j].m_nSeq);
					setNow.Add(key);
					if (!s_setPair.Contains(key)) lstEnter.Add((lst[i], lst[j]));
				}
			}
			s_setPair.Clear();
			s_setPair.UnionWith(setNow);
			foreach ((Collider2D a, Collider2D b) in lstEnter)
			{
				if (a == null || b == null) continue;
				Player.Send(a.gameObject, "OnTriggerEnter2D", b);
				Player.Send(b.gameObject, "OnTriggerEnter2D", a);
			}

			// OnMouseDown to the smallest box under each touch that began (ties: the newest collider).
			Camera cam = Camera.main;
			if (cam == null) return;
			foreach (Touch touch in Input.s_arrTouch)
			{
				if (touch.phase != TouchPhase.Began) continue;
				Vector3 vPos = cam.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 0f));
				Collider2D best = null;
				float fBest = 0f;
				foreach (Collider2D c in Colliders())
				{
					Bounds b = c.bounds;
					if (vPos.x < b.min.x || vPos.x > b.max.x || vPos.y < b.min.y || vPos.y > b.max.y) continue;
					float fArea = b.size.x * b.size.y;
					if (best == null || fArea < fBest || (fArea == fBest && c.m_nSeq > best.m_nSeq)) { best = c; fBest = fArea; }
				}
				if (best != null) Player.Send(best.gameObject, "OnMouseDown", null);
			}
		}
	}
}
