using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Boss 1 (Table_Data.m_stBoss_1): the boss calls its minions into the field, nCount_Min..Max at a
/// time every fDelay_Min..Max seconds, nTotal in all; one cut fells a minion. The boss bar counts the
/// minions still standing or to come; all felled is a clear. Boss 3 (Boss_Ctrl_3) adds traps.
/// </summary>
public class Boss_Ctrl_1 : Boss_Ctrl
{
	protected string			m_strImage;
	protected int				m_nTotal;
	protected float				m_fDelay_Min;
	protected float				m_fDelay_Max;
	protected int				m_nCount_Min;
	protected int				m_nCount_Max;
	protected int				m_nCalled;

	private List<GameObject>	m_lstMinion	= new List<GameObject>();
	private float				m_fNextCall;

	protected override int BOSS_IDX {
		get { return 0; }
	}

	// 이 보스의 테이블 줄
	protected virtual void Read_Table()
	{
		m_strImage		= Table_Data.m_stBoss_1.strImage;
		m_nTotal		= Table_Data.m_stBoss_1.nTotal;
		m_fDelay_Min	= Table_Data.m_stBoss_1.fDelay_Min;
		m_fDelay_Max	= Table_Data.m_stBoss_1.fDelay_Max;
		m_nCount_Min	= Table_Data.m_stBoss_1.nCount_Min;
		m_nCount_Max	= Table_Data.m_stBoss_1.nCount_Max;
	}

	protected override void Ready()
	{
		Read_Table();
		m_lstMinion.Clear();
		m_nCalled = 0;
		m_fNextCall = 0f;

		Show_Boss(m_strImage, false);
		Set_BossHP(m_nTotal);
	}

	protected override void Update_Fight()
	{
		if (TIME < m_fNextCall)
			return;

		m_fNextCall = TIME + Random.Range(m_fDelay_Min, m_fDelay_Max);
		Call_Wave();
	}

	// 졸개를 부른다 (다 불렀으면 더 없다)
	protected virtual void Call_Wave()
	{
		int nCount = Random.Range(m_nCount_Min, m_nCount_Max + 1);
		if (nCount > m_nTotal - m_nCalled)
			nCount = m_nTotal - m_nCalled;

		for (int i = 0; i < nCount; i++)
			m_lstMinion.Add(Create_Target("Minion", Random_Pos()));
		m_nCalled += nCount;
	}

	protected override void Hit(GameObject obj)
	{
		if (m_lstMinion.Remove(obj))
		{
			Cut(obj);
			Damage_Boss(1);
		}
	}
}
