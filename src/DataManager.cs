using UnityEngine;

/// <summary>
/// The game's data in play: sword, jewels, points, cool times, skills, shop, setup, tutorial,
/// unlocks, quests and leaderboard counts, with the state of the current screen.
/// Every group is a field so callers can write its members in place.
/// </summary>
public static class DataManager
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

	/*****************************************/
	public static void Init_GUI_UpdateCtrl(GUI_Update_Ctrl ctrl)
	{
	}

	public static void Update_GUI()
	{
	}

	// nValue 는 음수(비용): 잔액 + nValue >= 0 이면 true
	public static bool Check_GoldPoint(int nValue)
	{
		return Point_Data.nGold_Point + nValue >= 0;
	}

	public static bool Check_AbrasivePoint(int nValue)
	{
		return Point_Data.nAbrasive_Point + nValue >= 0;
	}

	public static void Update_GoldPoint(int nValue)
	{
	}

	public static void Update_AbrasivePoint(int nValue)
	{
	}

	public static int Update_GoldBuffPoint(int nGold)
	{
		return 0;
	}

	public static bool Get_IsCritical()
	{
		return false;
	}

	public static int Get_Attack_Damage(bool bCritical)
	{
		return 0;
	}

	public static float Get_Stamina()
	{
		return 0f;
	}

	public static int Get_Boss_CoolTime(int nBossIDX)
	{
		return 0;
	}

	public static void Set_Boss_CoolTime(int nBossIDX)
	{
	}

	public static string Get_PVP_Cool_Time()
	{
		return "";
	}

	public static string Get_Abrasive_AD_Time()
	{
		return "";
	}

	public static void Set_Abrasive_Get()
	{
	}

	public static void Set_Skill_Increase_Value()
	{
	}

	public static void Set_Equipment_Value()
	{
	}

	public static void Update_PVP_Data(bool bWin)
	{
	}

	public static void Update_SWORD_Fever()
	{
	}

	public static void Update_SWORD_LEVELUP()
	{
	}

	// 레벨업 하면 true
	public static bool Update_SWORD_EXP(int nEXP = 1)
	{
		return false;
	}

	public static Color hexToColor(string hex, bool bAlpha)
	{
		return new Color();
	}
}
