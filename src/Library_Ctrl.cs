/*
 * Draws and handles the library page for one kind at a time, chosen by m_nLibKind. Get_Count,
 * Is_UnLock, Get_Name, Get_ImagePath and Get_Info all map a row number to an entry by switching on
 * m_nLibKind; jewel rows are the three gem tables placed one after another and split apart by
 * Get_GemKind. Rows are cloned from a hidden template into m_lstItem and reused across kinds, with
 * extra rows hidden. The view's name label being active marks the object view as open, and
 * Close_View relies on that flag. Initialize must run first because it creates the row list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The library page: the catalogue of swords, jewels and monsters, one kind at a time. Entries up
/// to what the sword level and DataManager.UnLock have reached show their names from the texts;
/// the rest are shown locked. Selecting an unlocked entry opens the object view with its stats.
/// </summary>
public class Library_Ctrl : MonoBehaviour
{
	[Header("Reperence Class")]
	public ObjectView_Ctrl	m_cObjectView_Ctrl;

	[Header("Scroll Object")]
	public GameObject		m_Library_Scroll_View;
	public GameObject		m_Library_Scroll_Grid;
	public UILabel			m_lbLibrary_Item;		// 줄 원본: 항목 이름

	[Header("GUI")]
	public UILabel			m_lbCount;				// 열린 수 / 전체 수
	public UILabel			m_lbView_Name;			// 오브젝트 보기: 고른 항목의 이름과 능력치
	public UILabel			m_lbView_Info;

	[Header("Language Label")]
	public UILabel			m_lbBtnSword;
	public UILabel			m_lbBtnJewel;
	public UILabel			m_lbBtnMonster;

	/// <summary>
	/// Text shown in place of the name for any locked entry.
	/// </summary>
	private const string	LOCK_NAME = "???";

	/// <summary>
	/// Pool of cloned rows; it grows to the largest kind shown and is never shrunk.
	/// </summary>
	private List<UILabel>	m_lstItem;
	/// <summary>
	/// The current tab; every row lookup switches on it.
	/// </summary>
	private Enum.LIBRARY	m_nLibKind;

	//======================================================
	//	초기화.
	//------------------------------------------------------
	public void Initialize()
	{
		// Created here, so every later call depends on Initialize having run first.
		m_lstItem = new List<UILabel>();
		m_nLibKind = Enum.LIBRARY.SWORD;

		m_lbBtnSword.text   = Language_Data.Req_Get_Language_GUI("ID_LIBRARY_SWORD");
		m_lbBtnJewel.text   = Language_Data.Req_Get_Language_GUI("ID_LIBRARY_JEWEL");
		m_lbBtnMonster.text = Language_Data.Req_Get_Language_GUI("ID_LIBRARY_MONSTER");

		// The template is hidden so it is never a row itself; clones of an inactive object start
		// inactive until Update_List turns them on.
		m_lbLibrary_Item.gameObject.SetActive(false);
		m_lbView_Name.gameObject.SetActive(false);
		m_lbView_Info.gameObject.SetActive(false);
		// The page stays closed until Req_Activate_Ctrl.
		gameObject.SetActive(false);
	}

	//======================================================
	//	도감 창 활성화: 지금까지 열린 항목으로 다시 그린다.
	//------------------------------------------------------
	public void Req_Activate_Ctrl()
	{
		Close_View();
		Update_List();
		gameObject.SetActive(true);
	}

	//======================================================
	//	도감 창 비활성화.
	//------------------------------------------------------
	public void Req_Deactivate_Ctrl()
	{
		// Close_View runs only while the page is shown.
		if (gameObject.activeSelf)
		{
			Close_View();
		}
		gameObject.SetActive(false);
	}

	//======================================================
	//	탭 버튼 이벤트.
	//------------------------------------------------------
	public void Evt_Btn_Sword()
	{
		Set_Kind(Enum.LIBRARY.SWORD);
	}

	public void Evt_Btn_Jewel()
	{
		Set_Kind(Enum.LIBRARY.JEWEL);
	}

	public void Evt_Btn_Monster()
	{
		Set_Kind(Enum.LIBRARY.MONSTER);
	}

	//======================================================
	//	항목 선택 이벤트 (nIDX : 지금 종류의 줄 번호). 잠긴 항목은 열리지 않는다.
	//------------------------------------------------------
	public void Evt_Btn_Select(int nIDX)
	{
		// Out-of-range and locked picks return before the sound, so they do nothing at all.
		if (nIDX < 0 || nIDX >= Get_Count() || Is_UnLock(nIDX) == false)
		{
			return;
		}

		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);

		m_lbView_Name.text = Get_Name(nIDX);
		m_lbView_Info.text = Get_Info(nIDX);
		// The object view receives the same image path the game screen uses, plus the current
		// kind.
		m_cObjectView_Ctrl.Req_Activate_Ctrl(Get_ImagePath(nIDX), m_nLibKind);
		m_lbView_Name.gameObject.SetActive(true);
		m_lbView_Info.gameObject.SetActive(true);
	}

	//======================================================
	//	오브젝트 보기 닫기 버튼 이벤트.
	//------------------------------------------------------
	public void Evt_Btn_ViewClose()
	{
		Close_View();
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	private void Set_Kind(Enum.LIBRARY nLibKind)
	{
		m_nLibKind = nLibKind;
		// The open view shows an entry of the previous kind, so it is closed before the list is
		// redrawn.
		Close_View();
		Update_List();
		// Springs the scroll panel to a fixed local position, so each tab's list starts from the
		// same place.
		Reset_Position_Rally_Scroll();
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	private void Close_View()
	{
		if (m_lbView_Name.gameObject.activeSelf)
		{
			m_cObjectView_Ctrl.Req_Deactivate_Ctrl();
			m_lbView_Name.gameObject.SetActive(false);
			m_lbView_Info.gameObject.SetActive(false);
		}
	}

	//======================================================
	//	지금 종류의 줄을 그린다. 줄은 모자랄 때만 만들고 남는 줄은 숨긴다.
	//------------------------------------------------------
	private void Update_List()
	{
		int nCount = Get_Count();
		int nUnLock = 0;

		// New rows are made only when this kind has more entries than the pool already holds.
		while (m_lstItem.Count < nCount)
		{
			UILabel lbNewItem = Instantiate(m_lbLibrary_Item);
			lbNewItem.transform.parent = m_Library_Scroll_Grid.transform;
			// Setting parent keeps world scale, so the local scale is reset to 1 under the grid.
			lbNewItem.transform.localScale = new Vector3(1, 1, 1);
			m_lstItem.Add(lbNewItem);
		}

		for (int i = 0; i < m_lstItem.Count; i++)
		{
			// Leftover rows from a longer kind are hidden, not destroyed.
			if (i >= nCount)
			{
				m_lstItem[i].gameObject.SetActive(false);
				continue;
			}

			if (Is_UnLock(i))
			{
				m_lstItem[i].text = Get_Name(i);
				nUnLock++;
			}
			else
			{
				m_lstItem[i].text = LOCK_NAME;
			}
			m_lstItem[i].gameObject.SetActive(true);
		}

		// Shows unlocked over total, e.g. "3 / 40" when 3 of 40 entries are unlocked.
		m_lbCount.text = string.Format("{0} / {1}", nUnLock, nCount);
	}

	private void Reset_Position_Rally_Scroll()
	{
		UIPanel Panel = m_Library_Scroll_View.GetComponent<UIPanel>();
		SpringPanel.Begin(Panel.cachedGameObject, new Vector3(0, 510, 0), 6f);
	}

	/*
	 * 종류별 항목. 보석은 공격력, 치명타 피해, 치명타 확률 보석이 차례로 이어진다.
	*/
	private int Get_Count()
	{
		switch (m_nLibKind)
		{
			case Enum.LIBRARY.SWORD:	return Table_Data.m_lstSWORD_LEVEL.Count;
			// Jewel rows are all damage gems, then critical damage, then critical rate, so the
			// count is the sum of the three tables.
			case Enum.LIBRARY.JEWEL:	return Table_Data.m_lstJEWEL_Damage.Count + Table_Data.m_lstJEWEL_Critical_Dmg.Count + Table_Data.m_lstJEWEL_Critical_Rate.Count;
			default:					return Table_Data.m_lstMonster.Count;
		}
	}

	// 보석 줄 번호를 종류와 그 종류 안의 인덱스로 나눈다
	private Enum.GEM_KIND Get_GemKind(int nIDX, out int nGemIDX)
	{
		// With 10 damage and 8 critical damage gems, row 12 gives 12 - 10 = 2, which is below 8,
		// so it is critical damage index 2; row 19 gives critical rate index 1. The rate table is
		// not bounds-checked here; callers keep rows under Get_Count.
		nGemIDX = nIDX;
		if (nGemIDX < Table_Data.m_lstJEWEL_Damage.Count)
		{
			return Enum.GEM_KIND.DAMAGE;
		}
		nGemIDX -= Table_Data.m_lstJEWEL_Damage.Count;
		if (nGemIDX < Table_Data.m_lstJEWEL_Critical_Dmg.Count)
		{
			return Enum.GEM_KIND.CRITICAL_DMG;
		}
		nGemIDX -= Table_Data.m_lstJEWEL_Critical_Dmg.Count;
		return Enum.GEM_KIND.CRITICAL_RATE;
	}

	// 검은 지금 레벨까지 (줄 번호 = 레벨 - 1), 보석과 몬스터는 DataManager.UnLock 의 인덱스까지
	private bool Is_UnLock(int nIDX)
	{
		switch (m_nLibKind)
		{
			case Enum.LIBRARY.SWORD:
				return nIDX < DataManager.Sword_Value.nLevel;

			case Enum.LIBRARY.JEWEL:
				int nGemIDX;
				switch (Get_GemKind(nIDX, out nGemIDX))
				{
					// The comparison is inclusive, so an index of 0 unlocks only the first gem of
					// that kind.
					case Enum.GEM_KIND.DAMAGE:			return nGemIDX <= DataManager.UnLock.DamageGem_IDX;
					case Enum.GEM_KIND.CRITICAL_DMG:	return nGemIDX <= DataManager.UnLock.CriticalDmgGem_IDX;
					default:							return nGemIDX <= DataManager.UnLock.CriticalRateGem_IDX;
				}

			default:
				return nIDX <= DataManager.UnLock.MonsterIDX;
		}
	}

	private string Get_Name(int nIDX)
	{
		switch (m_nLibKind)
		{
			case Enum.LIBRARY.SWORD:
				// Sword names are indexed by row, while jewel names below use the index within
				// their own gem kind.
				return Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageSword);

			case Enum.LIBRARY.JEWEL:
				int nGemIDX;
				switch (Get_GemKind(nIDX, out nGemIDX))
				{
					case Enum.GEM_KIND.DAMAGE:			return Language_Data.Req_Get_Language_Name(nGemIDX, ref Language_Data.m_lstLanguageJewel_Attack);
					case Enum.GEM_KIND.CRITICAL_DMG:	return Language_Data.Req_Get_Language_Name(nGemIDX, ref Language_Data.m_lstLanguageJewel_CriticalDmg);
					default:							return Language_Data.Req_Get_Language_Name(nGemIDX, ref Language_Data.m_lstLanguageJewel_CriticalRate);
				}

			default:
				return Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageMonster);
		}
	}

	// 이미지 경로는 게임 화면이 쓰는 것과 같다 (검 / 보석 / 몬스터 레벨 = 줄 번호 + 1)
	private string Get_ImagePath(int nIDX)
	{
		switch (m_nLibKind)
		{
			case Enum.LIBRARY.SWORD:
				return "Image/Game/SWORD/" + (nIDX + 1);

			case Enum.LIBRARY.JEWEL:
				int nGemIDX;
				switch (Get_GemKind(nIDX, out nGemIDX))
				{
					case Enum.GEM_KIND.DAMAGE:			return "Image/Game/GEM/Damage/" + (nGemIDX + 1);
					case Enum.GEM_KIND.CRITICAL_DMG:	return "Image/Game/GEM/Critical_Damage/" + (nGemIDX + 1);
					default:							return "Image/Game/GEM/Critical_Rate/" + (nGemIDX + 1);
				}

			default:
				return "Image/Game/HUNT/ENEMY/" + (nIDX + 1);
		}
	}

	private string Get_Info(int nIDX)
	{
		switch (m_nLibKind)
		{
			case Enum.LIBRARY.SWORD:
				// Indexes the table directly, with no check of its own; Evt_Btn_Select has already
				// checked the row.
				Table_Data.SWORD_LEVEL stSword = Table_Data.m_lstSWORD_LEVEL[nIDX];
				// "N2" gives two decimals with the current culture's separators, e.g. 12.5 prints
				// as 12.50.
				return string.Format("Lv.{0}\n{1}: {2}\n{3}: {4}\n{5}: {6}\n{7}: {8}%", stSword.nLevel,
					Language_Data.Req_Get_Language_GUI("ID_VIEW_ATTACK"), stSword.nDamage,
					Language_Data.Req_Get_Language_GUI("ID_VIEW_STAMINA"), stSword.fStamina,
					Language_Data.Req_Get_Language_GUI("ID_VIEW_CRITICAL_DMG"), stSword.nCritical_Dmg,
					Language_Data.Req_Get_Language_GUI("ID_VIEW_CRITICAL_RATE"), stSword.fCritical_Rate.ToString("N2"));

			case Enum.LIBRARY.JEWEL:
				int nGemIDX;
				switch (Get_GemKind(nIDX, out nGemIDX))
				{
					case Enum.GEM_KIND.DAMAGE:
						// A jewel's level is its index within its own kind plus 1, followed by the
						// table's min and max range.
						return string.Format("Lv.{0}\n{1} + {2} ~ {3}", nGemIDX + 1, Language_Data.Req_Get_Language_GUI("ID_VIEW_ATTACK"),
							Table_Data.m_lstJEWEL_Damage[nGemIDX].nDamage_Min, Table_Data.m_lstJEWEL_Damage[nGemIDX].nDamage_Max);
					case Enum.GEM_KIND.CRITICAL_DMG:
						return string.Format("Lv.{0}\n{1} + {2} ~ {3}", nGemIDX + 1, Language_Data.Req_Get_Language_GUI("ID_VIEW_CRITICAL_DMG"),
							Table_Data.m_lstJEWEL_Critical_Dmg[nGemIDX].nCritical_Dmg_Min, Table_Data.m_lstJEWEL_Critical_Dmg[nGemIDX].nCritical_Dmg_Max);
					default:
						return string.Format("Lv.{0}\n{1} + {2} ~ {3}%", nGemIDX + 1, Language_Data.Req_Get_Language_GUI("ID_VIEW_CRITICAL_RATE"),
							Table_Data.m_lstJEWEL_Critical_Rate[nGemIDX].fCritical_Rate_Min, Table_Data.m_lstJEWEL_Critical_Rate[nGemIDX].fCritical_Rate_Max);
				}

			default:
				// The monster level shown is row + 1 and is not read from the table.
				Table_Data.MONSTER stMonster = Table_Data.m_lstMonster[nIDX];
				return string.Format("Lv.{0}\n{1}: {2}\n{3}: {4}", nIDX + 1,
					Language_Data.Req_Get_Language_GUI("ID_PVP_HP"), stMonster.nHP,
					Language_Data.Req_Get_Language_GUI("ID_GOT_GOLD"), stMonster.nGold);
		}
	}
}
