using UnityEngine;

/// <summary>
/// Boss 4 (Table_Data.m_stBoss_4): the boss itself, nBossHP. Every fWeak_Delay_Min..Max seconds a weak
/// point opens on it by nWeak_Make_Rate (%) and stays fWeak_Keep_Min..Max seconds; a cut on the weak
/// point does fBonusDamage_Rate times the sword's damage and closes it.
/// </summary>
public class Boss_Ctrl_4 : Boss_Ctrl
{
	private const float		WEAK_RANGE	= 0.5f;		// 약점은 보스 가운데에서 이만큼 안에

	private GameObject		m_objWeak;
	private float			m_fNextWeak;
	private float			m_fWeakEnd;

	protected override int BOSS_IDX {
		get { return 3; }
	}

	protected override void Ready()
	{
		m_objWeak = null;
		m_fNextWeak = Weak_Delay();

		Show_Boss(Table_Data.m_stBoss_4.strImage, true);
		Set_BossHP(Table_Data.m_stBoss_4.nBossHP);
	}

	protected override void Update_Fight()
	{
		if (m_objWeak != null && TIME >= m_fWeakEnd)
			Close_Weak();

		if (TIME < m_fNextWeak)
			return;

		m_fNextWeak = TIME + Weak_Delay();
		if (m_objWeak == null && Random.Range(0, 100) < Table_Data.m_stBoss_4.nWeak_Make_Rate)
		{
			Vector3 vecPos = new Vector3(Random.Range(-WEAK_RANGE, WEAK_RANGE), BOSS_Y + Random.Range(-WEAK_RANGE, WEAK_RANGE), 0f);
			m_objWeak = Create_Target("Weak", vecPos);
			m_fWeakEnd = TIME + Random.Range(Table_Data.m_stBoss_4.fWeak_Keep_Min, Table_Data.m_stBoss_4.fWeak_Keep_Max);
		}
	}

	protected override void Hit(GameObject obj)
	{
		if (obj == BOSS)
		{
			Strike_Boss(obj.transform.position, 1f);
		}
		else if (obj == m_objWeak)
		{
			Strike_Boss(obj.transform.position, Table_Data.m_stBoss_4.fBonusDamage_Rate);
			Close_Weak();
		}
	}

	private float Weak_Delay()
	{
		return Random.Range(Table_Data.m_stBoss_4.fWeak_Delay_Min, Table_Data.m_stBoss_4.fWeak_Delay_Max);
	}

	private void Close_Weak()
	{
		Remove_Target(m_objWeak);
		m_objWeak = null;
	}
}
