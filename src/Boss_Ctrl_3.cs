using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Boss 3 (Table_Data.m_stBoss_3): boss 1's fight, and with every call nTrap_Min..Max traps are laid
/// in the field until the next call. A trap the sword touches springs and costs TRAP_STAMINA of the
/// sword's stamina.
/// </summary>
public class Boss_Ctrl_3 : Boss_Ctrl_1
{
	private const float			TRAP_STAMINA	= 5f;

	private List<GameObject>	m_lstTrap	= new List<GameObject>();

	protected override int BOSS_IDX {
		get { return 2; }
	}

	protected override void Read_Table()
	{
		m_strImage		= Table_Data.m_stBoss_3.strImage;
		m_nTotal		= Table_Data.m_stBoss_3.nTotal;
		m_fDelay_Min	= Table_Data.m_stBoss_3.fDelay_Min;
		m_fDelay_Max	= Table_Data.m_stBoss_3.fDelay_Max;
		m_nCount_Min	= Table_Data.m_stBoss_3.nCount_Min;
		m_nCount_Max	= Table_Data.m_stBoss_3.nCount_Max;
	}

	protected override void Ready()
	{
		m_lstTrap.Clear();
		base.Ready();
	}

	// 지난 함정은 걷히고, 졸개가 오면 새 함정이 함께 놓인다
	protected override void Call_Wave()
	{
		for (int i = 0; i < m_lstTrap.Count; i++)
			Remove_Target(m_lstTrap[i]);
		m_lstTrap.Clear();

		if (m_nCalled >= m_nTotal)
			return;

		base.Call_Wave();

		int nTrap = Random.Range(Table_Data.m_stBoss_3.nTrap_Min, Table_Data.m_stBoss_3.nTrap_Max + 1);
		for (int i = 0; i < nTrap; i++)
			m_lstTrap.Add(Create_Target("Trap", Random_Pos()));
	}

	protected override void Hit(GameObject obj)
	{
		if (m_lstTrap.Remove(obj))
			Burn_Stamina(obj, TRAP_STAMINA);
		else
			base.Hit(obj);
	}
}
