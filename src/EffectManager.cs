using UnityEngine;

public class EffectManager : MonoBehaviour
{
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

	public enum GUI_EFFECT
	{
		DAMAGE,
		CRITICAL,
		GET_GOLD,
		GET_ABRASIVE,
	}

	public void Req_Create_Effect(EFFECT nEffect)
	{
	}

	public void Req_Create_Effect_POS(EFFECT nEffect, Vector3 vPos)
	{
	}

	public void Req_Create_Effect_Transform(EFFECT nEffect, Transform trParent)
	{
	}

	public void Req_Create_GUI_Effect_POS_Label(GUI_EFFECT nEffect, Vector3 vPos, string strLabel, bool bFlag)
	{
	}

	public void Req_DestroyAllEffect()
	{
	}
}
