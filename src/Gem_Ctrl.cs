using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The jewel board: jewels dropped from the scene's template (Gem_Object copies), the sword's jewel
/// holes, the finger handed over by GameManager, the bonus of the set jewels, the auto drop, auto
/// combine and auto abrasive skills and the restore of the saved jewels.
/// </summary>
public class Gem_Ctrl : MonoBehaviour
{
	// 보석 구멍 수 (Jewel_Data.nJewel_Hole_Cnt 까지 열린다, 최대 5)
	public const int HOLE_CNT = 5;

	// 구멍 종류: 빨강 / 초록 / 파랑 하나씩, 나머지 둘은 아무 보석이나
	static readonly Enum.GEM_KIND[] HOLE_KIND = { Enum.GEM_KIND.DAMAGE, Enum.GEM_KIND.CRITICAL_DMG, Enum.GEM_KIND.CRITICAL_RATE, Enum.GEM_KIND.NONE, Enum.GEM_KIND.NONE };
	// 보석판 위 한 줄 (처음 열린 셋이 가운데). 간격 1.2 라서 보석을 놓을 때 (반지름 0.1) 한 구멍만 닿는다
	static readonly float[] HOLE_POS_X = { -1.2f, 0.0f, 1.2f, -2.4f, 2.4f };
	const float HOLE_POS_Y = 2.9f;

	[Header("Reperence Class")]
	public Gem_Object m_cGem_Org;			// 보석판의 보석은 이것의 복사본

	[Header("Game Object")]
	public GemHole_Object[] m_arrGemHole;

	// 보석판의 보석 (SaveManager 가 저장한다)
	public List<Gem_Object> m_lstGem = new List<Gem_Object>();

	Gem_Object m_cTouch_Gem;				// 손가락 아래의 보석

	/// <summary>
	/// Sets the holes, then puts the saved jewels back (SaveManager.m_lstGem_Record), so it must run
	/// after SaveManager.LoadData_All and before anything saves.
	/// </summary>
	public void Initialize()
	{
		// 틀은 보이지 않는다 (복사본은 Gem_Object.Initialize 가 켠다)
		m_cGem_Org.gameObject.SetActive(false);

		for (int i = 0; i < HOLE_CNT; i++)
		{
			m_arrGemHole[i].transform.localPosition = new Vector3(HOLE_POS_X[i], HOLE_POS_Y, 0.0f);
			m_arrGemHole[i].Initialize(HOLE_KIND[i], i < DataManager.Jewel_Data.nJewel_Hole_Cnt, i);
		}

		foreach (Gem_Object cGem in m_lstGem)
		{
			if (cGem != null)
				Destroy(cGem.gameObject);
		}
		m_lstGem.Clear();
		m_cTouch_Gem = null;

		Restore_Gem();
		Evt_Update_Gem_Bonus(false);

		gameObject.SetActive(false);
	}

	// 보석 데이터 초기화할 때만: 드롭 수와 보석 칸을 보지 않고 하나
	public void Req_Make_Gem_Test(Enum.GEM_KIND nGemKind)
	{
		Make_Gem(nGemKind, 0);
	}

	// 남은 드롭이 있고 보석 칸에 자리가 있으면 하나 떨어뜨린다 (NONE : 무작위 종류)
	public void Evt_Make_Gem_Btn(Enum.GEM_KIND nGemKind)
	{
		if (DataManager.Jewel_Data.nJewel_Drop_Cnt <= 0)
			return;

		if (DataManager.Jewel_Data.nJewel_Capacity_Cnt >= DataManager.Skill_Increase_Value.nCapacity_Max)
			return;

		DataManager.Jewel_Data.nJewel_Drop_Cnt--;
		Make_Gem(nGemKind, 0);
	}

	// 합성으로 없어지는 보석 (Gem_Object.Req_Consume_Gem 이 부른 뒤 스스로 없앤다)
	public void Evt_Destroy_Gem(Gem_Object cGem)
	{
		m_lstGem.Remove(cGem);

		if (m_cTouch_Gem == cGem)
			m_cTouch_Gem = null;

		Update_Capacity();
		DataManager.Update_GUI();
	}

	// 보석을 박거나 뺄 때: 모든 구멍의 보너스를 처음부터 다시 더한다
	public void Evt_Update_Gem_Bonus(bool bFlag)
	{
		DataManager.Gem_Bonus = new DataManager.GEM_BONUS();

		for (int i = 0; i < HOLE_CNT; i++)
			m_arrGemHole[i].Req_Update_GemBonus();

		// 박힌 보석은 보석 칸을 차지하지 않는다
		Update_Capacity();
		DataManager.Update_GUI();
	}

	public GemHole_Object Req_Get_HoleObject(int nHoleIDX)
	{
		if (nHoleIDX < 0 || nHoleIDX >= HOLE_CNT)
			return null;

		return m_arrGemHole[nHoleIDX];
	}

	// 상점의 보석 복사: 검에 박힌 보석마다 같은 종류, 같은 레벨의 보석 하나 (보석 칸을 넘어도)
	public void Req_Jewel_Copy()
	{
		for (int i = 0; i < HOLE_CNT; i++)
		{
			if (m_arrGemHole[i].EQUIPED_KIND != Enum.GEM_KIND.NONE)
				Make_Gem(m_arrGemHole[i].EQUIPED_KIND, m_arrGemHole[i].EQUIPED_LEVEL);
		}
	}

	// 장착된 보석 정보 (파티클 초당 개수로 쓰임): 그 종류로 박힌 보석 레벨의 합
	public int Req_Get_Equiped_Info(Enum.GEM_KIND nKind)
	{
		int nSum = 0;

		for (int i = 0; i < HOLE_CNT; i++)
		{
			if (m_arrGemHole[i].EQUIPED_KIND == nKind)
				nSum += m_arrGemHole[i].EQUIPED_LEVEL;
		}

		return nSum;
	}

	public void Req_Activate_Ctrl()
	{
		Open_Holes();
		gameObject.SetActive(true);
	}

	public void Req_Deactivate_Ctrl()
	{
		Release_Touch();
		gameObject.SetActive(false);
	}

	// 보석 화면의 손가락 (GameManager 가 매 프레임 부른다): 첫 손가락 아래의 보석을 끌고 놓는다
	public void UpdateInput()
	{
		// 스킬 강화나 상점에서 늘어난 구멍
		Open_Holes();

		Touch[] arrTouch = Input.touches;

		if (arrTouch.Length == 0)
			return;

		switch (arrTouch[0].phase)
		{
			case TouchPhase.Began:
				if (DataManager.m_nPageGUI != Enum.PAGE_GUI.NONE)
					return;

				m_cTouch_Gem = Find_Gem(arrTouch[0].position);

				if (m_cTouch_Gem != null)
				{
					m_cTouch_Gem.nSTATE = Gem_Object.JEWEL_STATE.TOUCH;
					m_cTouch_Gem.Req_TouchDown();
				}
				break;

			case TouchPhase.Moved:
			case TouchPhase.Stationary:
				if (m_cTouch_Gem != null)
					m_cTouch_Gem.Req_TouchMove();
				break;

			case TouchPhase.Ended:
			case TouchPhase.Canceled:
				if (m_cTouch_Gem != null)
				{
					m_cTouch_Gem.Req_TouchUp();
					Release_Touch();
				}
				break;
		}
	}

	// 자동 드롭, 자동 합성, 자동 연마석 (GameManager 가 매 프레임 부른다). 스킬 표의 값이 쿨타임 초, 0 이면 꺼짐
	public void Update_Auto_Skill()
	{
		if (Check_Auto_Skill(DataManager.Get_Value(Table_Data.m_lstJewelSkill_Drop, DataManager.Skill_Data.nAuto_Drop_Lv), ref DataManager.Cool_Time.nAuto_Drop_Sec))
			Evt_Make_Gem_Btn(Enum.GEM_KIND.NONE);

		if (Check_Auto_Skill(DataManager.Get_Value(Table_Data.m_lstJewelSkill_Combine, DataManager.Skill_Data.nAuto_Combine_LV), ref DataManager.Cool_Time.nAuto_Combine_Sec))
			Auto_Combine();

		if (Check_Auto_Skill(DataManager.Get_Value(Table_Data.m_lstJewelSkill_Abrasive, DataManager.Skill_Data.nAuto_Abrasive_LV), ref DataManager.Cool_Time.nAuto_Abrasive_Sec))
			DataManager.Update_AbrasivePoint(1);
	}

	/*****************************************/
	// 틀을 복사해서 보석판에 떨어뜨린다 (nLevel 0 : 레벨 1)
	void Make_Gem(Enum.GEM_KIND nGemKind, int nLevel)
	{
		Gem_Object cGem = Instantiate(m_cGem_Org);

		cGem.transform.parent = transform;
		m_lstGem.Add(cGem);
		cGem.Initialize(nGemKind, nLevel);
		// 떨어지는 동안 (내려앉으면 Gem_Object 가 NONE 으로)
		cGem.nSTATE = Gem_Object.JEWEL_STATE.AUTO;

		Update_Capacity();
		DataManager.Update_GUI();
	}

	// 저장된 보석: 박힌 것은 제 구멍으로, 나머지는 보석판 위쪽 줄에 차례로
	void Restore_Gem()
	{
		int nMaxLevel = Table_Data.m_lstJEWEL_Damage.Count;
		int nSortIDX = 0;

		foreach (SaveManager.GEM_RECORD stRecord in SaveManager.m_lstGem_Record)
		{
			if (stRecord.nKind == Enum.GEM_KIND.NONE || nMaxLevel <= 0)
				continue;

			int nLevel = System.Math.Clamp(stRecord.nLevel, 1, nMaxLevel);
			bool bEquiped = stRecord.bEquiped && Req_Get_HoleObject(stRecord.nEquiped_IDX) != null;
			Gem_Object cGem = Instantiate(m_cGem_Org);

			cGem.transform.parent = transform;
			m_lstGem.Add(cGem);
			cGem.Initialize(stRecord.nKind, nLevel, bEquiped, stRecord.nEquiped_IDX, stRecord.fEquiped_Bonus);

			if (bEquiped == false)
				cGem.Req_Sort_Position(nSortIDX++);
		}

		Update_Capacity();
	}

	// 보석 칸: 구멍에 박히지 않은 보석 수
	void Update_Capacity()
	{
		int nCnt = 0;

		foreach (Gem_Object cGem in m_lstGem)
		{
			if (cGem != null && cGem.bEQUIPED == false)
				nCnt++;
		}

		DataManager.Jewel_Data.nJewel_Capacity_Cnt = nCnt;
	}

	void Open_Holes()
	{
		for (int i = 0; i < HOLE_CNT && i < DataManager.Jewel_Data.nJewel_Hole_Cnt; i++)
			m_arrGemHole[i].Req_Activate();
	}

	// 손가락 아래 (스크린 좌표) 의 보석판 보석, 여럿이면 중심이 가장 가까운 것
	Gem_Object Find_Gem(Vector2 vecScreen)
	{
		Vector3 vecPos = Camera.main.ScreenToWorldPoint(new Vector3(vecScreen.x, vecScreen.y, 0.0f));
		Collider2D[] colliders = Physics2D.OverlapCircleAll(vecPos, 0.0f);
		Gem_Object cFind = null;
		float fFind = 0.0f;

		for (int i = 0; i < colliders.Length; i++)
		{
			if (colliders[i].gameObject.tag != "GEM")
				continue;

			Gem_Object cGem = colliders[i].gameObject.GetComponent<Gem_Object>();

			if (cGem == null || m_lstGem.Contains(cGem) == false)
				continue;

			Vector3 vecGem = cGem.transform.position;
			float fDist = (vecGem.x - vecPos.x) * (vecGem.x - vecPos.x) + (vecGem.y - vecPos.y) * (vecGem.y - vecPos.y);

			if (cFind == null || fDist < fFind)
			{
				cFind = cGem;
				fFind = fDist;
			}
		}

		return cFind;
	}

	void Release_Touch()
	{
		if (m_cTouch_Gem != null && m_cTouch_Gem.nSTATE == Gem_Object.JEWEL_STATE.TOUCH)
			m_cTouch_Gem.nSTATE = Gem_Object.JEWEL_STATE.NONE;

		m_cTouch_Gem = null;
	}

	// fValue: 스킬 레벨의 발동 간격 (초, 0 이면 꺼짐). 꺼져 있으면 남은 초 (DataManager.Cool_Time, MainManager 가
	// 1초마다 줄인다) 를 지운다. 남은 초가 다 되면 발동 간격으로 다시 걸고 true (자동 강화처럼)
	static bool Check_Auto_Skill(float fValue, ref int nSec)
	{
		int nInterval = (int)fValue;

		if (nInterval <= 0)
		{
			nSec = 0;
			return false;
		}

		if (nSec > 0)
			return false;

		nSec = nInterval;
		return true;
	}

	// 보석판에서 종류와 레벨이 같은 두 보석을 하나로 (떨어지는 중, 손가락 아래, 박힌 보석은 빼고)
	void Auto_Combine()
	{
		for (int i = 0; i < m_lstGem.Count; i++)
		{
			Gem_Object cGem = m_lstGem[i];

			if (Is_Free_Gem(cGem) == false)
				continue;

			for (int j = i + 1; j < m_lstGem.Count; j++)
			{
				Gem_Object cOther = m_lstGem[j];

				if (Is_Free_Gem(cOther) == false || cOther.nGEM_KIND != cGem.nGEM_KIND || cOther.nGEM_LEVEL != cGem.nGEM_LEVEL)
					continue;

				// 마지막 레벨이면 거절된다
				if (cOther.Req_Consume_Gem(cGem.nGEM_KIND, cGem.nGEM_LEVEL - 1))
				{
					cGem.Req_Combine_Gem();
					return;
				}
			}
		}
	}

	static bool Is_Free_Gem(Gem_Object cGem)
	{
		return cGem != null && cGem.bEQUIPED == false && cGem.nSTATE == Gem_Object.JEWEL_STATE.NONE;
	}
}
