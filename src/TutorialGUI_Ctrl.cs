using UnityEngine;

/// <summary>
/// The first game's tutorial: one instruction at a time over the screens. A step is done when the
/// player has done what it asks, as DataManager shows it (checked every frame), and the next one
/// follows. DataManager.Tutorial.nTutorialStep is the step: GemHole_Object allows equipping from
/// STEP_EQUIP on. The last step shows the reward popup (RewardAni_Object); its animation end gives
/// the reward, marks the tutorial done and saves.
/// </summary>
public class TutorialGUI_Ctrl : MonoBehaviour
{
	[Header("Reperence Class")]
	public RewardAni_Object m_cRewardAni_Object;

	[Header("GUI Object")]
	public UILabel m_lbScript;
	public UILabel m_lbReward;

	// 단계 (DataManager.Tutorial.nTutorialStep)
	const int STEP_FORGE		= 0;	// 검을 두드려 레벨 2로
	const int STEP_SKILL_PAGE	= 1;	// 스킬 강화 창 열기
	const int STEP_DROP_NUMBER	= 2;	// JEWEL_DROP_NUMBER_MAX 구매 (시작 골드)
	const int STEP_CAPACITY		= 3;	// JEWEL_CAPACITY_MAX 구매 (시작 연마제)
	const int STEP_MAKE_JEWEL	= 4;	// 보석 만들기
	const int STEP_COMBINE		= 5;	// 같은 보석 합치기
	const int STEP_EQUIP		= 6;	// 검에 장착 (GemHole_Object: 6 부터)
	const int STEP_REWARD		= 7;	// 보상 연출

	const int REWARD_GOLD		= 1000;
	const int REWARD_ABRASIVE	= 100;

	static readonly string[] s_arrScriptID =
	{
		"ID_TUTORIAL_FORGE",
		"ID_TUTORIAL_SKILL_PAGE",
		"ID_TUTORIAL_DROP_NUMBER",
		"ID_TUTORIAL_CAPACITY",
		"ID_TUTORIAL_MAKE_JEWEL",
		"ID_TUTORIAL_COMBINE",
		"ID_TUTORIAL_EQUIP",
		"ID_TUTORIAL_DONE",
	};

	public void Initialize()
	{
		m_cRewardAni_Object.gameObject.SetActive(false);
		m_lbReward.gameObject.SetActive(false);
		gameObject.SetActive(false);
	}

	// 타이틀 시작, 스토리 끝: 끝나지 않았으면 저장된 단계부터
	public void Req_Activate_Ctrl()
	{
		if (DataManager.Tutorial.bTutorialDone)
			return;

		Set_Step();
		gameObject.SetActive(true);
	}

	void Update()
	{
		int nStep = DataManager.Tutorial.nTutorialStep;

		while (nStep < STEP_REWARD && Is_Step_Done(nStep))
			nStep++;

		if (nStep != DataManager.Tutorial.nTutorialStep)
		{
			DataManager.Tutorial.nTutorialStep = nStep;
			Set_Step();
		}
	}

	// RewardAni_Object 보상 연출 끝
	public void Evt_Reward_AniEnd()
	{
		if (DataManager.Tutorial.nTutorialStep != STEP_REWARD || m_cRewardAni_Object.gameObject.activeSelf == false)
			return;

		DataManager.Update_GoldPoint(REWARD_GOLD);
		DataManager.Update_AbrasivePoint(REWARD_ABRASIVE);
		DataManager.Tutorial.bTutorialDone = true;
		SaveManager.SaveData_All();

		m_cRewardAni_Object.gameObject.SetActive(false);
		m_lbReward.gameObject.SetActive(false);
		gameObject.SetActive(false);
	}

	void Set_Step()
	{
		int nStep = System.Math.Clamp(DataManager.Tutorial.nTutorialStep, STEP_FORGE, STEP_REWARD);
		DataManager.Tutorial.nTutorialStep = nStep;

		m_lbScript.text = Language_Data.Req_Get_Language_GUI(s_arrScriptID[nStep]);

		if (nStep == STEP_REWARD && m_cRewardAni_Object.gameObject.activeSelf == false)
		{
			m_lbReward.text = Language_Data.Req_Get_Language_GUI("ID_TUTORIAL_REWARD") + "\n"
				+ Language_Data.Req_Insert_Numver(Language_Data.Req_Get_Language_GUI("ID_SHOP_GOLD"), REWARD_GOLD.ToString()) + "\n"
				+ Language_Data.Req_Insert_Numver(Language_Data.Req_Get_Language_GUI("ID_SHOP_ABRASIVE"), REWARD_ABRASIVE.ToString());
			m_lbReward.gameObject.SetActive(true);
			// 연출이 끝나면 RewardAni_Object.Evt_Reward_AniEnd 가 Evt_Reward_AniEnd 를 부른다
			m_cRewardAni_Object.gameObject.SetActive(true);
		}
	}

	bool Is_Step_Done(int nStep)
	{
		switch (nStep)
		{
			case STEP_FORGE:
				return DataManager.Sword_Data.nSword_IDX >= 1;
			case STEP_SKILL_PAGE:
				return DataManager.m_nPageGUI == Enum.PAGE_GUI.SKILL_INCREASE || DataManager.Skill_Data.nDrop_Number_Max_LV > 0;
			case STEP_DROP_NUMBER:
				return DataManager.Skill_Data.nDrop_Number_Max_LV > 0;
			case STEP_CAPACITY:
				return DataManager.Skill_Data.nCapacity_Max_LV > 0;
			case STEP_MAKE_JEWEL:
				return DataManager.Jewel_Data.nJewel_Capacity_Cnt >= 2 || Is_Combined();
			case STEP_COMBINE:
				return Is_Combined();
			case STEP_EQUIP:
				return DataManager.Gem_Bonus.nDamage > 0 || DataManager.Gem_Bonus.nCritical_Dmg > 0 || DataManager.Gem_Bonus.fCritical_per > 0f;
		}
		return false;
	}

	// 합치면 2 레벨 이상의 보석이 생긴다 (UnLock 의 보석 인덱스 1 이상)
	bool Is_Combined()
	{
		return DataManager.UnLock.DamageGem_IDX >= 1 || DataManager.UnLock.CriticalDmgGem_IDX >= 1 || DataManager.UnLock.CriticalRateGem_IDX >= 1;
	}
}
