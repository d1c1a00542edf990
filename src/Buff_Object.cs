using UnityEngine;

/// <summary>
/// One buff icon of the main screen's buff bar. It shows while its buff is on, with the time left
/// (mm:ss) until the auto skill next fires. The hunt double attack icon shows once bought, ON or
/// OFF (its button turns it), and hunt auto only on the hunt screen.
/// </summary>
public class Buff_Object : MonoBehaviour
{
	[Header("GUI Object")]
	public UITexture m_texIcon;
	public UILabel m_lbTime;

	Enum.INCREASE_ITEM m_nItemKind;
	bool m_bShowTime;

	// bShowTime: 남은 시간 (더블 어택은 ON/OFF) 을 보인다
	public void Initialize(Enum.INCREASE_ITEM nItemKind, bool bShowTime)
	{
		m_nItemKind = nItemKind;
		m_bShowTime = bShowTime;

		m_texIcon.mainTexture = Resources.Load<Texture2D>("Image/GUI/Main_GUI/Page/Scroll_Icon/Skill/" + m_nItemKind);
		m_lbTime.gameObject.SetActive(m_bShowTime);

		Req_Update_GUI();
	}

	public void Req_Update_GUI()
	{
		bool bOn = Is_On();
		if (gameObject.activeSelf != bOn)
			gameObject.SetActive(bOn);

		if (bOn == false)
			return;

		if (m_nItemKind == Enum.INCREASE_ITEM.HUNT_ATTACK_2)
		{
			m_texIcon.color = AddOnDataManager.bHUNT_ATTACK_ON ? Color.white : Color.grey;
			if (m_bShowTime)
				m_lbTime.text = AddOnDataManager.bHUNT_ATTACK_ON ? "ON" : "OFF";
			return;
		}

		if (m_bShowTime)
		{
			int nSec = Mathf.Max(0, Get_Time());
			m_lbTime.text = (nSec / 60).ToString("00") + ":" + (nSec % 60).ToString("00");
		}
	}

	bool Is_On()
	{
		switch (m_nItemKind)
		{
			case Enum.INCREASE_ITEM.SWORD_AUTO_FORGE:
				return DataManager.Skill_Buff_State.bAuto_Forge_Buff && DataManager.Skill_Increase_Value.nAuto_Forge_Time > 0;
			case Enum.INCREASE_ITEM.SWORD_AUTO_HUNT:
				return DataManager.Skill_Buff_State.bAuto_Hunt_Buff && DataManager.Skill_Increase_Value.nAuto_Hunt_Time > 0
					&& DataManager.m_nGameState == DataManager.GAME_STATE.HUNT;
			case Enum.INCREASE_ITEM.HUNT_ATTACK_2:
				return AddOnDataManager.nHUNT_ATTACK > 0;
			default:
				return Get_Interval() > 0;
		}
	}

	// 다음 발동까지 남은 초
	int Get_Time()
	{
		switch (m_nItemKind)
		{
			case Enum.INCREASE_ITEM.SWORD_AUTO_FORGE:	return DataManager.Cool_Time.nAuto_Forge_Sec;
			case Enum.INCREASE_ITEM.SWORD_AUTO_HUNT:	return DataManager.Cool_Time.nAuto_Hunt_Sec;
			case Enum.INCREASE_ITEM.JEWEL_AUTO_DROP:	return DataManager.Cool_Time.nAuto_Drop_Sec;
			case Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE:	return DataManager.Cool_Time.nAuto_Combine_Sec;
			case Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET:	return DataManager.Cool_Time.nAuto_Abrasive_Sec;
			default:									return 0;
		}
	}

	// 보석 자동 스킬의 발동 간격 (표의 fValue, 0 = 안 배움)
	int Get_Interval()
	{
		switch (m_nItemKind)
		{
			case Enum.INCREASE_ITEM.JEWEL_AUTO_DROP:	return (int)DataManager.Get_Value(Table_Data.m_lstJewelSkill_Drop, DataManager.Skill_Data.nAuto_Drop_Lv);
			case Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE:	return (int)DataManager.Get_Value(Table_Data.m_lstJewelSkill_Combine, DataManager.Skill_Data.nAuto_Combine_LV);
			case Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET:	return (int)DataManager.Get_Value(Table_Data.m_lstJewelSkill_Abrasive, DataManager.Skill_Data.nAuto_Abrasive_LV);
			default:									return 0;
		}
	}
}
