/*
 * Holds the game's shared state as static struct fields and derives the sword, equipment and skill
 * stats from Table_Data rows by level. New_Game resets every group, then rebuilds the derived
 * values; the Set_*_Value methods must run again whenever a matching level field changes. Point,
 * EXP and buff changes end in Update_GUI, which forwards to the GUI_Update_Ctrl registered through
 * Init_GUI_UpdateCtrl. Combat reads the summed stats through Get_IsCritical, Get_Attack_Damage and
 * Get_Stamina, and MainManager's ticks drive the cool times and fever countdown.
 */
using UnityEngine;

/// <summary>
/// The game's data in play: sword, jewels, points, cool times, skills, shop, setup, tutorial,
/// unlocks, quests and leaderboard counts, with the state of the current screen.
/// Every group is a field so callers can write its members in place.
/// </summary>
public static partial class DataManager
{
	// 게임 화면 상태
	public enum GAME_STATE
	{
		TITLE,
		SWORD_UPGRADE,
		GEM_UPGRADE,
		SWORD_VIEW,
		HUNT,
		PVP,
		BOSS_1,
		BOSS_2,
		BOSS_3,
		BOSS_4,
		BOSS_5,
	}

	// 장착 보석 보너스
	public struct GEM_BONUS
	{
		public int		nDamage;
		public int		nCritical_Dmg;
		public float	fCritical_per;
	}

	public struct SWORD_DATA
	{
		public int		nSword_EXP;
		public int		nSword_IDX;
		public float	fSword_Fever;
	}

	// 현재 레벨의 검 능력치
	public struct SWORD_VALUE
	{
		public int		nLevel;
		public string	strSwordName;
		public int		nSword_Damage;
		public int		nSword_Critical_Dmg;
		public float	fSword_Critical_Rate;
		public float	fSword_Stamina;
		public int		nSword_Exp_Next;
	}

	public struct SWORD_INCREASE_VALUE
	{
		public int		nDamage;
		public int		nExtra_Damage;
		public int		nCriticalDmg;
		public int		nExtra_CriticalDmg;
		public float	fStamina;
		public float	fExtra_Stamina;
		public float	fCriticalRate;
		public float	fExtra_CriticalRate;
	}

	public struct EQUIPMENT_VALUE
	{
		public int		nDamage;
		public int		nExtra_Damage;
		public int		nCriticalDmg;
		public int		nExtra_CriticalDmg;
		public int		nPVP_HP;
		public int		nPVP_Damage;
		public float	fStamina;
		public float	fExtra_Stamina;
		public float	fCriticalRate;
		public float	fExtra_CriticalRate;
		public float	fGold_per;			// 귀걸이, 반지: 골드 획득 +%
	}

	// 장비 레벨 (Table_Data.m_lstEquipment_* 인덱스)
	public struct EQUIPMENT_DATA
	{
		public int		nHelmet_LV;
		public int		nArmor_LV;
		public int		nGloves_LV;
		public int		nBoots_LV;
		public int		nNecklace_LV;
		public int		nEarring_LV;
		public int		nRing_LV;
	}

	public struct JEWEL_DATA
	{
		public int		nJewel_Drop_Cnt;
		public int		nJewel_Capacity_Cnt;
		public int		nJewel_Hole_Cnt;
	}

	public struct POINT_DATA
	{
		public int		nGold_Point;
		public int		nAbrasive_Point;
	}

	// 남은 시간 (초)
	public struct COOL_TIME
	{
		public int		nGold_Buff_Sec;
		public int		nExp_Buff_Sec;
		public int		nRecharge_Sec;
		public int		nAuto_Forge_Sec;
		public int		nAuto_Hunt_Sec;
		public int		nAuto_Drop_Sec;
		public int		nAuto_Combine_Sec;
		public int		nAuto_Abrasive_Sec;
		public int		nAbrasive_AD_Sec;
		public int		nAbrasive_AD_Bonus;
		public int		nPVP;
	}

	// 스킬 레벨 (Table_Data INCREASE_ITEM 인덱스)
	public struct SKILL_DATA
	{
		public int		nAuto_Forge_LV;
		public int		nAuto_Hunt_LV;
		public int		nAuto_Drop_Lv;
		public int		nAuto_Combine_LV;
		public int		nAuto_Abrasive_LV;
		public int		nSword_Forge_Rate_LV;
		public int		nDrop_Number_Max_LV;
		public int		nRecharge_Time_LV;
		public int		nCapacity_Max_LV;
		public int		nGrowth_Rate_LV;
	}

	public struct SKILL_INCREASE_VALUE
	{
		public int		nAuto_Forge_Time;
		public int		nAuto_Hunt_Time;
		public int		nRecharge_Time;
		public int		nDrop_Number_Max;
		public int		nCapacity_Max;
		public int		nGrowth_Rate;
		public float	nSword_Forge_Rate;
	}

	public struct SKILL_BUFF_STATE
	{
		public bool		bAuto_Forge_Buff;
		public bool		bAuto_Hunt_Buff;
	}

	public struct SHOP_DATA
	{
		public bool		bAD_SKIP;
		public bool		bABRESIVE_PACK_1;
		public bool		ABRESIVE_PACK_2;
		public bool		GOLD_PACK_1;
		public bool		GOLD_PACK_2;
	}

	public struct SETUP_DATA
	{
		public bool		bMusic;
		public bool		bSound;
	}

	public struct TUTORIAL
	{
		public bool		bStoryDone;
		public bool		bTutorialDone;
		public int		nTutorialStep;
	}

	public struct UNLOCK
	{
		public int		MonsterIDX;
		public int		StageIDX;
		public int		BossIDX;
		public int		DamageGem_IDX;
		public int		CriticalDmgGem_IDX;
		public int		CriticalRateGem_IDX;
	}

	// 인덱스: Enum.QUEST_VALUE
	public struct QUEST_LIST
	{
		public int[]	m_arrQuestValue;
	}

	public struct READER_BOARD
	{
		public int		Readerboard_Sword;
		public int		Readerboard_Gem;
		public int		Readerboard_PVP;
		public int		Readerboard_Boss;
	}

	/*****************************************/
	// 데이터
	public static SWORD_DATA			Sword_Data;
	public static SWORD_VALUE			Sword_Value;
	public static SWORD_INCREASE_VALUE	Sword_Increase_Value;
	public static EQUIPMENT_VALUE		Equipment_Value;
	public static EQUIPMENT_DATA		Equipment_Data;
	public static GEM_BONUS				Gem_Bonus;
	public static JEWEL_DATA			Jewel_Data;
	public static POINT_DATA			Point_Data;
	public static COOL_TIME				Cool_Time;
	public static SKILL_DATA			Skill_Data;
	public static SKILL_INCREASE_VALUE	Skill_Increase_Value;
	public static SKILL_BUFF_STATE		Skill_Buff_State;
	public static SHOP_DATA				Shop_Data;
	public static SETUP_DATA			Setup_Data;
	public static TUTORIAL				Tutorial;
	public static UNLOCK				UnLock;
	public static QUEST_LIST			Quest_List;
	public static READER_BOARD			ReaderBoard;

	// 상태
	public static GAME_STATE			m_nGameState;
	public static Enum.PAGE_GUI			m_nPageGUI;
	public static bool					m_bStopAttack;
	public static bool					m_bFeverTime;
	public static float					m_fFeverTime;
	public static bool					m_bJewelTime;
	public static bool					m_bCloudLoadDone_Quit;
	public static float					m_fSword_Stamina_Hunt;
	public static int					m_nHunt_StageNum;		// 0부터
	public static int					m_nBossHP;
	public static int					m_nBossHP_MAX;
	public static Enum.GEM_KIND			m_nGem_Sel_Kind;
	public static int					m_nGem_Sel_Index;		// -1 : 선택 없음


	// 보스 쿨타임 남은 초 (인덱스 = 보스 번호 0 ~ 4)
	public static int[]					m_arrBoss_CoolTime;

	/*****************************************/
	// 새 게임 값
	public const int	START_GOLD			= 100;		// 튜토리얼: 첫 JEWEL_DROP_NUMBER_MAX 레벨 값
	public const int	START_ABRASIVE		= 10;		// 튜토리얼: 첫 JEWEL_CAPACITY_MAX 레벨 값
	public const int	START_JEWEL_HOLE	= 3;
	public const int	BOSS_COUNT			= 5;
	public const int	QUEST_COUNT			= 9;		// Enum.QUEST_VALUE 개수

	// 피버
	public const float	FEVER_MAX			= 700f;		// 피버 게이지 최대값
	public const float	FEVER_HIT_POINT		= 10f;		// 두드릴 때마다 오르는 피버 게이지
	public const float	FEVER_TIME			= 15f;		// 피버 지속 시간(초)

	// 무료 골드 광고: AD_REWARD_GOLD + AD_REWARD_STEP * nAbrasive_AD_Bonus
	public const int	AD_REWARD_GOLD		= 10000;
	public const int	AD_REWARD_STEP		= 1000;
	public const int	AD_COOL_SEC			= 600;

	private static GUI_Update_Ctrl		s_cGUI_Update_Ctrl;

	/*****************************************/
	// 새 게임: 모든 값을 처음으로 (테이블을 읽은 뒤 부른다)
	public static void New_Game()
	{
		Sword_Data				= new SWORD_DATA();
		Sword_Increase_Data		= new SWORD_INCREASE_DATA();
		Equipment_Data			= new EQUIPMENT_DATA();
		Gem_Bonus				= new GEM_BONUS();
		Point_Data				= new POINT_DATA { nGold_Point = START_GOLD, nAbrasive_Point = START_ABRASIVE };
		Cool_Time				= new COOL_TIME();
		Skill_Data				= new SKILL_DATA();
		Skill_Buff_State		= new SKILL_BUFF_STATE { bAuto_Forge_Buff = true, bAuto_Hunt_Buff = true };
		Shop_Data				= new SHOP_DATA();
		Setup_Data				= new SETUP_DATA { bMusic = true, bSound = true };
		Tutorial				= new TUTORIAL();
		// MonsterIDX starts at -1 while the other unlock indices start at 0.
		UnLock					= new UNLOCK { MonsterIDX = -1 };
		Quest_List				= new QUEST_LIST { m_arrQuestValue = new int[Get_Quest_Count()] };
		ReaderBoard				= new READER_BOARD();
		m_arrBoss_CoolTime		= new int[BOSS_COUNT];

		m_nGameState			= GAME_STATE.TITLE;
		m_nPageGUI				= Enum.PAGE_GUI.NONE;
		m_bStopAttack			= false;
		m_bFeverTime			= false;
		m_fFeverTime			= 0f;
		m_bJewelTime			= false;
		m_bCloudLoadDone_Quit	= false;
		m_fSword_Stamina_Hunt	= 0f;
		m_nHunt_StageNum		= 0;
		m_nBossHP				= 0;
		m_nBossHP_MAX			= 0;
		m_nGem_Sel_Kind			= Enum.GEM_KIND.NONE;
		m_nGem_Sel_Index		= -1;

		// Runs before Set_Skill_Increase_Value, because that method reads
		// AddOnDataManager.bEXP_HAMMER to pick the forge rate.
		AddOnDataManager.Initialize();

		Set_Sword_Value();
		Set_Sword_Increase_Value();
		Set_Equipment_Value();
		Set_Skill_Increase_Value();

		// Built last because the first drop count comes from nDrop_Number_Max, which is only set
		// by Set_Skill_Increase_Value above.
		Jewel_Data				= new JEWEL_DATA { nJewel_Drop_Cnt = Skill_Increase_Value.nDrop_Number_Max, nJewel_Capacity_Cnt = 0, nJewel_Hole_Cnt = START_JEWEL_HOLE };
	}

	// 퀘스트 값 배열 길이 (테이블 줄 수, 최소 Enum.QUEST_VALUE 개수)
	public static int Get_Quest_Count()
	{
		// A missing quest table counts as zero rows, so the array still gets QUEST_COUNT (9)
		// slots.
		int nCount = Table_Data.m_lstQuest == null ? 0 : Table_Data.m_lstQuest.Count;
		return Mathf.Max(nCount, QUEST_COUNT);
	}

	// 퀘스트를 다 채워 보상을 받을 수 있으면 true
	public static bool Is_Quest_Clear(int nQuestIDX)
	{
		// nQuestIDX must be a valid table row. The value array is at least as long as the table,
		// provided it was sized after the table loaded.
		return Quest_List.m_arrQuestValue[nQuestIDX] >= Table_Data.m_lstQuest[nQuestIDX].ClearValue;
	}

	// 받을 수 있는 퀘스트가 하나라도 있으면 true (메인 화면의 보상 표시)
	public static bool Is_Quest_Reward()
	{
		// Walks table rows, not array slots, so any extra slots beyond the table are never
		// checked.
		for (int i = 0; i < Table_Data.m_lstQuest.Count; i++)
		{
			if (Is_Quest_Clear(i))
				return true;
		}
		return false;
	}

	/*****************************************/
	public static void Init_GUI_UpdateCtrl(GUI_Update_Ctrl ctrl)
	{
		s_cGUI_Update_Ctrl = ctrl;
	}

	/// <summary>
	/// Until Init_GUI_UpdateCtrl registers a controller, refresh requests are silently dropped.
	/// </summary>
	public static void Update_GUI()
	{
		if (s_cGUI_Update_Ctrl != null)
			s_cGUI_Update_Ctrl.Req_Update_GUI();
	}

	// nValue 는 음수(비용): 잔액 + nValue >= 0 이면 true
	public static bool Check_GoldPoint(int nValue)
	{
		// For example, gold 50 and a cost of -80 give -30, so the check fails. A cost that leaves
		// exactly 0 passes.
		return Point_Data.nGold_Point + nValue >= 0;
	}

	public static bool Check_AbrasivePoint(int nValue)
	{
		return Point_Data.nAbrasive_Point + nValue >= 0;
	}

	/// <summary>
	/// Adds with no floor or ceiling, so spending callers must call Check_GoldPoint first.
	/// </summary>
	public static void Update_GoldPoint(int nValue)
	{
		Point_Data.nGold_Point += nValue;
		Update_GUI();
	}

	public static void Update_AbrasivePoint(int nValue)
	{
		Point_Data.nAbrasive_Point += nValue;
		Update_GUI();
	}

	// 골드 2배 버프 중이면 두 배로, 귀걸이와 반지의 골드 획득 % 만큼 더 준다. 준 골드를 돌려준다
	public static int Update_GoldBuffPoint(int nGold)
	{
		// The double applies before the equipment percent, so the percent is taken on the doubled
		// amount.
		if (Cool_Time.nGold_Buff_Sec > 0)
			nGold *= 2;
		// Worked example: 100 gold with the buff on becomes 200, then fGold_per 15 adds (int)(200
		// * 15 / 100) = 30, for 230 in all. The fraction is truncated.
		nGold += (int)(nGold * Equipment_Value.fGold_per / 100f);

		Update_GoldPoint(nGold);
		return nGold;
	}

	/*****************************************/
	// 능력치 합: 검 + 보석 + 강화 + 장비 (GUI_Update_Ctrl 의 검 보기와 같은 합)
	public static bool Get_IsCritical()
	{
		// The rate is a percent summed from six sources. A total of 0 or less never crits, since
		// the roll is never below 0.
		float fRate = Sword_Value.fSword_Critical_Rate + Gem_Bonus.fCritical_per
					+ Sword_Increase_Value.fCriticalRate + Sword_Increase_Value.fExtra_CriticalRate
					+ Equipment_Value.fCriticalRate + Equipment_Value.fExtra_CriticalRate;

		return Random.Range(0.0f, 100.0f) < fRate;
	}

	// 치명타면 공격력 + 치명타 피해
	public static int Get_Attack_Damage(bool bCritical)
	{
		// Example: sword damage 10 and all other sources 0 give 10. If the crit critical-damage
		// sum is 5, the result is 15.
		int nDamage = Sword_Value.nSword_Damage + Gem_Bonus.nDamage
					+ Sword_Increase_Value.nDamage + Sword_Increase_Value.nExtra_Damage
					+ Equipment_Value.nDamage + Equipment_Value.nExtra_Damage;

		if (bCritical)
		{
			nDamage += Sword_Value.nSword_Critical_Dmg + Gem_Bonus.nCritical_Dmg
					+ Sword_Increase_Value.nCriticalDmg + Sword_Increase_Value.nExtra_CriticalDmg
					+ Equipment_Value.nCriticalDmg + Equipment_Value.nExtra_CriticalDmg;
		}

		return nDamage;
	}

	public static float Get_Stamina()
	{
		// Unlike damage and crit, stamina has no gem term. It sums the sword, the two increase
		// values and the two equipment values.
		return Sword_Value.fSword_Stamina
			+ Sword_Increase_Value.fStamina + Sword_Increase_Value.fExtra_Stamina
			+ Equipment_Value.fStamina + Equipment_Value.fExtra_Stamina;
	}

	/*****************************************/
	// 쿨타임 (남은 초는 MainManager 의 1초 틱이 줄인다)
	public static int Get_Boss_CoolTime(int nBossIDX)
	{
		// Returns 0 (no cool time) before New_Game has built the array or for an index outside
		// 0..4.
		if (m_arrBoss_CoolTime == null || nBossIDX < 0 || nBossIDX >= m_arrBoss_CoolTime.Length)
			return 0;

		return m_arrBoss_CoolTime[nBossIDX];
	}

	public static void Set_Boss_CoolTime(int nBossIDX)
	{
		// The index must fit both the cool time array and the boss stage table, otherwise nothing
		// is set.
		if (m_arrBoss_CoolTime == null || nBossIDX < 0 || nBossIDX >= m_arrBoss_CoolTime.Length || nBossIDX >= Table_Data.m_lstBossStage.Count)
			return;

		m_arrBoss_CoolTime[nBossIDX] = Table_Data.m_lstBossStage[nBossIDX].nCoolTime;
	}

	public static string Get_PVP_Cool_Time()
	{
		return Get_Time_String(Cool_Time.nPVP);
	}

	public static string Get_Abrasive_AD_Time()
	{
		return Get_Time_String(Cool_Time.nAbrasive_AD_Sec);
	}

	// 125 -> "02:05"
	static string Get_Time_String(int nSec)
	{
		// Negative seconds show as "00:00" instead of a negative minute count.
		if (nSec < 0)
			nSec = 0;

		return (nSec / 60).ToString("00") + ":" + (nSec % 60).ToString("00");
	}

	// 무료 광고 보상: 보이는 만큼 골드를 주고, 다음 보상을 올리고, 쿨타임 시작
	public static void Set_Abrasive_Get()
	{
		// The reward grows with each claim: bonus 0 pays 10000, then bonus 1 pays 11000 on the
		// next claim. The cool time restarts at 600 seconds.
		Update_GoldPoint(AD_REWARD_GOLD + AD_REWARD_STEP * Cool_Time.nAbrasive_AD_Bonus);
		Cool_Time.nAbrasive_AD_Bonus++;
		Cool_Time.nAbrasive_AD_Sec = AD_COOL_SEC;
	}

	/*****************************************/
	// 검 레벨 (Sword_Data.nSword_IDX) 의 능력치
	public static void Set_Sword_Value()
	{
		// With no level table the previous Sword_Value stays unchanged.
		if (Table_Data.m_lstSWORD_LEVEL == null || Table_Data.m_lstSWORD_LEVEL.Count == 0)
			return;

		// The stored index is clamped and written back, so an out-of-range saved index is
		// corrected into the table range.
		int nIDX = System.Math.Clamp(Sword_Data.nSword_IDX, 0, Table_Data.m_lstSWORD_LEVEL.Count - 1);
		Sword_Data.nSword_IDX = nIDX;
		Table_Data.SWORD_LEVEL stLevel = Table_Data.m_lstSWORD_LEVEL[nIDX];

		// The language table name is used when present and non-empty. Otherwise the name falls
		// back to the level row's own strName.
		string strName = string.Empty;
		if (Language_Data.m_lstLanguageSword != null)
			strName = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageSword);
		if (string.IsNullOrEmpty(strName))
			strName = stLevel.strName;

		Sword_Value.nLevel					= stLevel.nLevel;
		Sword_Value.strSwordName			= strName;
		Sword_Value.nSword_Damage			= stLevel.nDamage;
		Sword_Value.nSword_Critical_Dmg		= stLevel.nCritical_Dmg;
		Sword_Value.fSword_Critical_Rate	= stLevel.fCritical_Rate;
		Sword_Value.fSword_Stamina			= stLevel.fStamina;
		Sword_Value.nSword_Exp_Next			= stLevel.nEXP;
	}

	// 레벨 (= 표의 줄 번호) 을 표 범위로
	static int Get_Row(int nLevel, int nCount)
	{
		// Levels past the table reuse the last row. For example, level 7 with 5 rows reads row 4,
		// and a negative level reads row 0. With nCount 0 the range would be 0..-1, so callers
		// return early on empty lists.
		return System.Math.Clamp(nLevel, 0, nCount - 1);
	}

	// 레벨의 표 값 (fValue, 표가 비면 0)
	public static float Get_Value(System.Collections.Generic.List<Table_Data.INCREASE_ITEM> lstItem, int nLevel)
	{
		if (lstItem == null || lstItem.Count == 0)
			return 0f;

		// An empty or null table gives 0, so an unlearned skill or a missing table contributes
		// nothing to the derived values.
		return lstItem[Get_Row(nLevel, lstItem.Count)].fValue;
	}

	// 스킬 레벨의 값 (IncreaseSkill_ScrollItem 이 보여주는 표의 fValue)
	public static void Set_Skill_Increase_Value()
	{
		// Each value is the truncated fValue of the row at the current level. For example, an
		// fValue of 30.9 becomes 30.
		Skill_Increase_Value.nAuto_Forge_Time	= (int)Get_Value(Table_Data.m_lstSword_AutoEnchant_Time,	Skill_Data.nAuto_Forge_LV);
		Skill_Increase_Value.nAuto_Hunt_Time	= (int)Get_Value(Table_Data.m_lstSword_AutoEnchant_Hunt,	Skill_Data.nAuto_Hunt_LV);
		Skill_Increase_Value.nRecharge_Time		= (int)Get_Value(Table_Data.m_lstJewelSkill_Recharge,		Skill_Data.nRecharge_Time_LV);
		Skill_Increase_Value.nDrop_Number_Max	= (int)Get_Value(Table_Data.m_lstJewelSkill_Number,			Skill_Data.nDrop_Number_Max_LV);
		Skill_Increase_Value.nCapacity_Max		= (int)Get_Value(Table_Data.m_lstJewelSkill_Capacity,		Skill_Data.nCapacity_Max_LV);
		Skill_Increase_Value.nGrowth_Rate		= (int)Get_Value(Table_Data.m_lstJewelSkill_Growth,			Skill_Data.nGrowth_Rate_LV);

		// 상점의 경험치 망치: 단조 확률 100
		if (AddOnDataManager.bEXP_HAMMER)
			Skill_Increase_Value.nSword_Forge_Rate = 100.0f;
		else
			Skill_Increase_Value.nSword_Forge_Rate = Get_Value(Table_Data.m_lstSword_AutoEnchant_Rate, Skill_Data.nSword_Forge_Rate_LV);
	}

	/// <summary>
	/// An empty or null table yields a default row, whose fValue_1 and fValue_2 are both 0.
	/// </summary>
	static Table_Data.EQUIPMENT_ITEM Get_Equipment(System.Collections.Generic.List<Table_Data.EQUIPMENT_ITEM> lstItem, int nLevel)
	{
		if (lstItem == null || lstItem.Count == 0)
			return new Table_Data.EQUIPMENT_ITEM();

		return lstItem[Get_Row(nLevel, lstItem.Count)];
	}

	// 장비 레벨의 값 (Equipment_ScrollItem: fValue_1 = 주 능력치, fValue_2 = 추가 능력치)
	// 귀걸이, 반지의 fValue_2 (골드) 는 EQUIPMENT_VALUE 에 자리가 없다
	public static void Set_Equipment_Value()
	{
		Table_Data.EQUIPMENT_ITEM stHelmet		= Get_Equipment(Table_Data.m_lstEquipment_Helmet,	Equipment_Data.nHelmet_LV);
		Table_Data.EQUIPMENT_ITEM stArmor		= Get_Equipment(Table_Data.m_lstEquipment_Armor,	Equipment_Data.nArmor_LV);
		Table_Data.EQUIPMENT_ITEM stGloves		= Get_Equipment(Table_Data.m_lstEquipment_Gloves,	Equipment_Data.nGloves_LV);
		Table_Data.EQUIPMENT_ITEM stBoots		= Get_Equipment(Table_Data.m_lstEquipment_Boots,	Equipment_Data.nBoots_LV);
		Table_Data.EQUIPMENT_ITEM stNecklace	= Get_Equipment(Table_Data.m_lstEquipment_Necklace,	Equipment_Data.nNecklace_LV);
		Table_Data.EQUIPMENT_ITEM stEarring		= Get_Equipment(Table_Data.m_lstEquipment_Earring,	Equipment_Data.nEarring_LV);
		Table_Data.EQUIPMENT_ITEM stRing		= Get_Equipment(Table_Data.m_lstEquipment_Ring,		Equipment_Data.nRing_LV);

		// Helmet, armor, gloves and boots each feed one stat: fValue_1 to the main field and
		// fValue_2 to the Extra field.
		Equipment_Value.nDamage				= (int)stHelmet.fValue_1;
		Equipment_Value.nExtra_Damage		= (int)stHelmet.fValue_2;
		Equipment_Value.fStamina			= stArmor.fValue_1;
		Equipment_Value.fExtra_Stamina		= stArmor.fValue_2;
		Equipment_Value.nCriticalDmg		= (int)stGloves.fValue_1;
		Equipment_Value.nExtra_CriticalDmg	= (int)stGloves.fValue_2;
		Equipment_Value.fCriticalRate		= stBoots.fValue_1;
		Equipment_Value.fExtra_CriticalRate	= stBoots.fValue_2;
		// PVP HP adds the necklace's and earring's first values. PVP damage adds the necklace's
		// second and the ring's first values.
		Equipment_Value.nPVP_HP				= (int)stNecklace.fValue_1 + (int)stEarring.fValue_1;
		Equipment_Value.nPVP_Damage			= (int)stNecklace.fValue_2 + (int)stRing.fValue_1;
		// Despite the comment above, the earring's and ring's second values are summed here as the
		// gold percent used by Update_GoldBuffPoint.
		Equipment_Value.fGold_per			= stEarring.fValue_2 + stRing.fValue_2;
	}

	/*****************************************/
	// PVP 결과: 결과 창을 띄우기 전에 저장한다 (보상과 쿨타임은 PVPGUI_Ctrl, 순위 횟수는 PVP_Ctrl 이 준다)
	public static void Update_PVP_Data(bool bWin)
	{
		SaveManager.SaveData_All();
	}

	/*****************************************/
	// 두드릴 때마다 피버 게이지가 오르고, 가득 차면 피버 타임 (단조 성공마다 골드)
	public static void Update_SWORD_Fever()
	{
		// While fever runs the gauge does not rise, so taps during fever earn no charge toward the
		// next one.
		if (m_bFeverTime)
			return;

		Sword_Data.fSword_Fever += FEVER_HIT_POINT;

		// At 10 per tap and a 700 maximum, the 70th tap starts fever. The gauge resets to 0 and
		// the 15-second timer begins.
		if (Sword_Data.fSword_Fever >= FEVER_MAX)
		{
			Sword_Data.fSword_Fever	= 0f;
			m_bFeverTime			= true;
			m_fFeverTime			= FEVER_TIME;
		}
	}

	// 피버 타임을 fSec 초만큼 줄인다 (MainManager.Update)
	public static void Update_FeverTime(float fSec)
	{
		if (m_bFeverTime == false)
			return;

		// fSec is the elapsed time per call, so with frame deltas the 15 seconds drain in real
		// time.
		m_fFeverTime -= fSec;

		if (m_fFeverTime <= 0f)
		{
			m_fFeverTime	= 0f;
			m_bFeverTime	= false;
		}
	}

	// 다음 레벨로 (마지막 레벨이면 그대로)
	public static void Update_SWORD_LEVELUP()
	{
		// At the last level the index and EXP stay as they are, but stats and GUI are still
		// refreshed.
		if (Sword_Data.nSword_IDX < Table_Data.m_lstSWORD_LEVEL.Count - 1)
		{
			Sword_Data.nSword_IDX++;
			// EXP past the threshold does not carry over. The new level always starts at 0.
			Sword_Data.nSword_EXP = 0;
		}

		Set_Sword_Value();
		Update_GUI();
	}

	// 레벨업 하면 true
	public static bool Update_SWORD_EXP(int nEXP = 1)
	{
		bool bLevelUp = false;

		Sword_Data.nSword_EXP += nEXP;

		// Compares against the current level's nSword_Exp_Next. Only one level is gained per call,
		// however much EXP is added.
		if (Sword_Data.nSword_EXP >= Sword_Value.nSword_Exp_Next)
		{
			if (Sword_Data.nSword_IDX < Table_Data.m_lstSWORD_LEVEL.Count - 1)
			{
				Update_SWORD_LEVELUP();
				bLevelUp = true;
			}
			else
			{
				// 마지막 레벨: 게이지는 가득 찬 채로
				Sword_Data.nSword_EXP = Sword_Value.nSword_Exp_Next;
			}
		}

		// Also runs after a level-up, so the GUI refreshes twice on that path.
		Update_GUI();
		return bLevelUp;
	}

	/*****************************************/
	// "RRGGBB" 또는 "RRGGBBAA". bAlpha 가 false 면 뒤의 알파 두 자리는 읽지 않고 불투명
	public static Color hexToColor(string hex, bool bAlpha)
	{
		// The string needs at least six characters. For example, "FF8000" gives r 255, g 128, b 0,
		// which becomes the color (1, 0.502, 0, 1).
		byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
		byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
		byte a = 255;

		// Alpha is read only when it is asked for and the string has eight or more characters.
		// Otherwise the color stays opaque.
		if (bAlpha && hex.Length >= 8)
			a = byte.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);

		return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
	}
}
