using UnityEngine;

/// <summary>
/// Jewel time, begun when the fever gauge fills: jewels fly to the sword (Gem_Object.Req_MoveToSword)
/// and each one that arrives gives its fever table EXP to the sword. Jewel time ends when they are
/// all in.
/// </summary>
public class FeverGem_Ctrl : MonoBehaviour
{
	public static FeverGem_Ctrl instance;

	const int JEWEL_NUM = 5;		// 보석 시간에 날아오는 보석 수

	[Header("Reperence Class")]
	public SwordUpgrade_Ctrl m_cSwordUpgrade_Ctrl;

	[Header("Game Object")]
	public Gem_Object m_cGem_Org;

	Vector3 m_vecSwordPos;
	int m_nJewelCnt;				// 아직 날아가는 보석 수
	bool m_bFeverTime;				// 지난 프레임의 피버 타임

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		// 피버 게이지가 가득 찬 순간 보석 시간이 시작된다
		if (DataManager.m_bFeverTime && m_bFeverTime == false)
			DataManager.m_bJewelTime = true;

		m_bFeverTime = DataManager.m_bFeverTime;
	}

	public void Initialize(Vector3 vecSwordPos)
	{
		m_vecSwordPos = vecSwordPos;
		m_nJewelCnt = 0;
	}

	/// <summary>
	/// Called every frame of jewel time on the forge screen: the first call sends the jewels.
	/// </summary>
	public void Req_Check_FeverJewelTime()
	{
		if (m_nJewelCnt > 0)
			return;

		m_nJewelCnt = JEWEL_NUM;

		for (int i = 0; i < JEWEL_NUM; i++)
			Create_Jewel();
	}

	/// <summary>
	/// A jewel reached the sword. Jewel time ends with the last one, before its EXP is given, so a
	/// level-up during jewel time opens the view now.
	/// </summary>
	public void Req_Destriy_Jewel(int nSec)
	{
		m_nJewelCnt--;

		if (m_nJewelCnt <= 0)
		{
			m_nJewelCnt = 0;
			DataManager.m_bJewelTime = false;
		}

		m_cSwordUpgrade_Ctrl.Req_Sword_JewelHit(nSec);
	}

	void Create_Jewel()
	{
		// 종류는 무작위, 레벨은 그 종류에서 이미 얻은 레벨까지 (도감 해제를 바꾸지 않게)
		Enum.GEM_KIND nKind = (Enum.GEM_KIND)Random.Range(1, 4);
		int nMaxIDX = 0;

		switch (nKind)
		{
			case Enum.GEM_KIND.DAMAGE:			nMaxIDX = DataManager.UnLock.DamageGem_IDX;			break;
			case Enum.GEM_KIND.CRITICAL_DMG:	nMaxIDX = DataManager.UnLock.CriticalDmgGem_IDX;	break;
			case Enum.GEM_KIND.CRITICAL_RATE:	nMaxIDX = DataManager.UnLock.CriticalRateGem_IDX;	break;
		}

		if (nMaxIDX > Table_Data.m_lstFeverJewel.Count - 1)
			nMaxIDX = Table_Data.m_lstFeverJewel.Count - 1;
		if (nMaxIDX < 0)
			nMaxIDX = 0;

		Gem_Object cGem = Instantiate(m_cGem_Org);
		cGem.Initialize(nKind, Random.Range(0, nMaxIDX + 1) + 1, false, 0, 0f);
		cGem.Req_MoveToSword(m_vecSwordPos);
	}
}
