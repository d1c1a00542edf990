using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Boss 5 (Table_Data.m_stBoss_5): the boss itself, nBossHP. Every fFire_Time_Min..Max seconds
/// nFire_Count_Min..Max fireballs fall into the field; a fireball not cut within fExplo_Delay_Time
/// seconds explodes and costs FIRE_STAMINA of the sword's stamina.
/// </summary>
public class Boss_Ctrl_5 : Boss_Ctrl
{
	private const float			FIRE_STAMINA	= 1f;

	private List<GameObject>	m_lstFire	= new List<GameObject>();
	private List<float>			m_lstExplo	= new List<float>();		// 불덩이마다 터지는 때
	private float				m_fNextFire;

	protected override int BOSS_IDX {
		get { return 4; }
	}

	protected override void Ready()
	{
		m_lstFire.Clear();
		m_lstExplo.Clear();
		m_fNextFire = Fire_Time();

		Show_Boss(Table_Data.m_stBoss_5.strImage, true);
		Set_BossHP(Table_Data.m_stBoss_5.nBossHP);
	}

	protected override void Update_Fight()
	{
		for (int i = m_lstFire.Count - 1; i >= 0; i--)
		{
			if (TIME < m_lstExplo[i])
				continue;
			GameObject objFire = m_lstFire[i];
			m_lstFire.RemoveAt(i);
			m_lstExplo.RemoveAt(i);
			Burn_Stamina(objFire, FIRE_STAMINA);
		}

		if (TIME < m_fNextFire)
			return;

		m_fNextFire = TIME + Fire_Time();
		int nCount = Random.Range(Table_Data.m_stBoss_5.nFire_Count_Min, Table_Data.m_stBoss_5.nFire_Count_Max + 1);
		for (int i = 0; i < nCount; i++)
		{
			m_lstFire.Add(Create_Target("Fire", Random_Pos()));
			m_lstExplo.Add(TIME + Table_Data.m_stBoss_5.fExplo_Delay_Time);
		}
	}

	protected override void Hit(GameObject obj)
	{
		int nIDX = m_lstFire.IndexOf(obj);
		if (obj == BOSS)
		{
			Strike_Boss(obj.transform.position, 1f);
		}
		else if (nIDX >= 0)
		{
			m_lstFire.RemoveAt(nIDX);
			m_lstExplo.RemoveAt(nIDX);
			Cut(obj);
		}
	}

	private float Fire_Time()
	{
		return Random.Range(Table_Data.m_stBoss_5.fFire_Time_Min, Table_Data.m_stBoss_5.fFire_Time_Max);
	}
}
