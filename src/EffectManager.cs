/*
 * Spawns effect copies and floating text labels, keeps each one in a list with its start and end
 * times, and lets Update move and expire them every frame. The template objects are hidden in
 * Awake, and each copy is switched on in Add_Effect. Effects stuck to a parent that gets destroyed
 * are dropped from the list without a Destroy call.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Makes the game's effects as copies of the scene's templates: an effect object named after its
/// EFFECT value, and a label that rises with its text. Each goes after EFFECT_TIME seconds; the
/// sword view's effect stays until Req_DestroyAllEffect.
/// </summary>
public class EffectManager : MonoBehaviour
{
	/// <summary>
	/// Every kind spawns the same template object. The value only sets the copy's name, and
	/// SWORD_VIEW alone changes how long it lasts.
	/// </summary>
	public enum EFFECT
	{
		ENEMY_HIT,
		ENEMY_CRITICAL,
		ENEMY_DEAD,
		ABRASIVE_BOX,
		HUNT_ATTACK_DOUBLE,
		JEWEL_EQUIP,
		JEWEL_COMBINE,
		JEWEL_COMBINE_DOUBLE,
		JEWEL_COMBINE_TRI,
		JEWEL_TABLE_RED,
		JEWEL_TABLE_GREEN,
		JEWEL_TABLE_BLUE,
		HAMMER_SUCCESS,
		HAMMER_SUCCESS_BUF,
		HAMMER_SUCCESS_SHOP,
		HAMMER_FAIL,
		HAMMER_FAIL_SHOP,
		SWORD_HIT,
		SWORD_HEAVY_HIT,
		DEFENCE_HIT,
		SWORD_VIEW,
	}

	/// <summary>
	/// Only the label colour depends on this value: CRITICAL is red, GET_GOLD is yellow and the
	/// rest are white.
	/// </summary>
	public enum GUI_EFFECT
	{
		DAMAGE,
		CRITICAL,
		GET_GOLD,
		GET_ABRASIVE,
	}

	/// <summary>
	/// fStart drives the rise of a label, fEnd is the time the copy is destroyed, and vecStart is
	/// its local position when it was created.
	/// </summary>
	struct EFFECT_OBJECT
	{
		public GameObject	obj;
		public float		fStart;
		public float		fEnd;
		public bool			bRise;
		public Vector3		vecStart;
	}

	const float EFFECT_TIME	= 1.0f;		// 이펙트가 남아 있는 시간(초)
	const float LABEL_RISE	= 1.0f;		// 글자가 초당 올라가는 거리

	[Header("Template")]
	public GameObject m_objEffect_Org;
	public UILabel m_lbEffect_Org;

	List<EFFECT_OBJECT> m_lstEffect = new List<EFFECT_OBJECT>();

	void Awake()
	{
		m_objEffect_Org.SetActive(false);
		m_lbEffect_Org.gameObject.SetActive(false);
	}

	void Update()
	{
		// The loop walks backward so that RemoveAt does not shift the next entry it has yet to
		// visit.
		for (int i = m_lstEffect.Count - 1; i >= 0; i--)
		{
			EFFECT_OBJECT stEffect = m_lstEffect[i];

			// 붙어 있던 부모(보석 등)와 함께 없어진 이펙트
			if (stEffect.obj == null)
			{
				m_lstEffect.RemoveAt(i);
			}
			else if (Time.time >= stEffect.fEnd)
			{
				Destroy(stEffect.obj);
				m_lstEffect.RemoveAt(i);
			}
			else if (stEffect.bRise)
			{
				// For example, a label made at time 10 at y 0.5 is at y 1.0 at time 10.5 and is
				// destroyed at time 11 at y 1.5.
				stEffect.obj.transform.localPosition = stEffect.vecStart + new Vector3(0f, (Time.time - stEffect.fStart) * LABEL_RISE, 0f);
			}
		}
	}

	public void Req_Create_Effect(EFFECT nEffect)
	{
		// The template's own local position is used as the spot, relative to this manager.
		Create_Effect(nEffect, transform, m_objEffect_Org.transform.localPosition);
	}

	public void Req_Create_Effect_POS(EFFECT nEffect, Vector3 vPos)
	{
		Create_Effect(nEffect, transform, vPos);
	}

	public void Req_Create_Effect_Transform(EFFECT nEffect, Transform trParent)
	{
		// The copy sits at its parent's origin and disappears with the parent, after which Update
		// only drops the null entry.
		Create_Effect(nEffect, trParent, Vector3.zero);
	}

	public void Req_Create_GUI_Effect_POS_Label(GUI_EFFECT nEffect, Vector3 vPos, string strLabel, bool bFlag)
	{
		GameObject obj = Instantiate(m_lbEffect_Org.gameObject);
		UILabel lbEffect = obj.GetComponent<UILabel>();

		obj.name = nEffect.ToString();
		lbEffect.text = strLabel;

		switch (nEffect)
		{
			case GUI_EFFECT.CRITICAL:	lbEffect.color = Color.red;		break;
			case GUI_EFFECT.GET_GOLD:	lbEffect.color = Color.yellow;	break;
			default:					lbEffect.color = Color.white;	break;
		}

		Add_Effect(obj, vPos, EFFECT_TIME, true);
	}

	/// <summary>
	/// Clearing the list also removes the SWORD_VIEW entry, which would never reach its end time
	/// otherwise.
	/// </summary>
	public void Req_DestroyAllEffect()
	{
		foreach (EFFECT_OBJECT stEffect in m_lstEffect)
		{
			if (stEffect.obj != null)
				Destroy(stEffect.obj);
		}
		m_lstEffect.Clear();
	}

	void Create_Effect(EFFECT nEffect, Transform trParent, Vector3 vPos)
	{
		GameObject obj = Instantiate(m_objEffect_Org);

		obj.name = nEffect.ToString();
		// The parent must be set before Add_Effect assigns localPosition, so that vPos counts from
		// trParent.
		obj.transform.parent = trParent;

		// 검 보기 화면의 이펙트는 화면을 닫을 때까지 남는다
		Add_Effect(obj, vPos, nEffect == EFFECT.SWORD_VIEW ? float.MaxValue : EFFECT_TIME, false);
	}

	void Add_Effect(GameObject obj, Vector3 vPos, float fTime, bool bRise)
	{
		// A copy of an inactive template starts inactive, so SetActive(true) here is what makes it
		// visible.
		obj.transform.localPosition = vPos;
		obj.SetActive(true);

		EFFECT_OBJECT stEffect = new EFFECT_OBJECT();
		stEffect.obj = obj;
		stEffect.fStart = Time.time;
		stEffect.fEnd = Time.time + fTime;
		stEffect.bRise = bRise;
		stEffect.vecStart = vPos;
		m_lstEffect.Add(stEffect);
	}
}
