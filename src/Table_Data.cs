/*
 * Static store for the balance tables. Initialize creates every list empty and zeroes the five
 * single-row boss structs; Table_Loader then fills them, and the game reads rows by index. Each
 * list's row index has a meaning of its own, noted at the row type, such as a level minus one or a
 * quest number. Because the rows are structs, reading an element gives a copy, so changing a field
 * of m_lstQuest[i] or any other element never changes the table itself.
 */
using System.Collections.Generic;

/// <summary>
/// Holds every balance table Table_Loader reads. The row structs are filled by Table_Loader
/// without new, so each keeps exactly the fields its parser assigns. The lists are fields because
/// Table_Loader and the scroll items pass them by ref.
/// </summary>
public static class Table_Data
{
	// 검 레벨 (1.TB_Sword). 줄 번호 = 레벨 - 1
	public struct SWORD_LEVEL
	{
		public int		nLevel;
		public string	strName;
		public string	strImage;
		public int		nDamage;
		public int		nCritical_Dmg;
		public float	fCritical_Rate;
		public float	fStamina;
		public int		nEXP;
	}

	// 보석 (2-1, 2-2, 2-3). 종류마다 자기 능력치 쌍만 쓰고 나머지는 0. 줄 번호 = 보석 레벨 - 1
	public struct JEWEL
	{
		public string	strName;
		public string	strImage;
		public int		nDamage_Min;
		public int		nDamage_Max;
		public int		nCritical_Dmg_Min;
		public int		nCritical_Dmg_Max;
		public float	fCritical_Rate_Min;
		public float	fCritical_Rate_Max;
		public int		nGold;
	}

	// 퀘스트 (3.TB_Mission). 줄 번호 = Enum.QUEST_VALUE
	public struct QUEST
	{
		public string	strName;
		public string	strScript;
		/// <summary>
		/// Quest_ScrollItem caps the shown progress at this value. When it is 0, the gauge is drawn
		/// full.
		/// </summary>
		public int		ClearValue;
		/// <summary>
		/// Each claim of a cleared quest adds this amount through DataManager.Update_AbrasivePoint.
		/// </summary>
		public int		GemPoint;
	}

	// 몬스터 (4.TB_Monster). 줄 번호 = 몬스터 레벨 - 1
	public struct MONSTER
	{
		public string	strName;
		public string	strImage;
		public int		nHP;
		public int		nGold;
	}

	// 일반 사냥터 (5-1.TB_Hunt_Stage). 스테이지마다 몬스터 20 마리
	public struct HUNT_STAGE
	{
		public string	strName;
		public string	strImage;
		/// <summary>
		/// Stays null unless the parser assigns it, because rows are not made with new.
		/// </summary>
		public int[]	arrMonster_IDX;
	}

	// 보스 스테이지 (5-2.TB_Boss_Stage). 줄 번호 = 보스 번호 0 ~ 4
	public struct BOSS_STAGE
	{
		public string	strName;
		public string	strImage;
		public int		nGold;
		public int		nAbresive;
		public int		nCoolTime;
	}

	// 자동 연마, 보석 스킬, 검 강화 (6-x, 7-x, 8-x, 9-x). 줄 번호 = 강화 레벨
	public struct INCREASE_ITEM
	{
		public string	strName;
		public string	strScript;
		public string	strImage;
		public float	fValue;
		public int		nPrice;
	}

	// 착용 아이템 (10-x). 줄 번호 = 장비 레벨
	public struct EQUIPMENT_ITEM
	{
		public string	strName;
		public float	fValue_1;
		public float	fValue_2;
	}

	// 피버 보석 (11.TB_FeverJewelEXP). 줄 번호 = 보석 레벨 - 1, Exp 는 보너스 초
	public struct FEVER_JEWEL
	{
		public int		Level;
		public int		Exp;
	}

	// 쿠폰 (12.TB_Coupon)
	public struct COUPON
	{
		public int		nIDX;
		public string	strUpper;
		public string	strLower;
		public int		nAbrasive;
		public int		nGold;
		public int		nEnable;
	}

	// 보스 1 (5-2-1)
	public struct BOSS_1
	{
		public int		nTotal;
		public string	strImage;
		public float	fDelay_Min;
		public float	fDelay_Max;
		public int		nCount_Min;
		public int		nCount_Max;
	}

	// 보스 2, 결투 (5-2-2)
	public struct BOSS_2
	{
		public int		nHP;
		public int		nAttackDamage;
		public int		nHeavyDamage;
		public int		nDefenceDamage;
	}

	// 보스 3 (5-2-3)
	public struct BOSS_3
	{
		public int		nTotal;
		public string	strImage;
		public float	fDelay_Min;
		public float	fDelay_Max;
		public int		nCount_Min;
		public int		nCount_Max;
		public int		nTrap_Min;
		public int		nTrap_Max;
	}

	// 보스 4 (5-2-4)
	public struct BOSS_4
	{
		public int		nBossHP;
		public string	strImage;
		public float	fWeak_Delay_Min;
		public float	fWeak_Delay_Max;
		public float	fWeak_Keep_Min;
		public float	fWeak_Keep_Max;
		public int		nWeak_Make_Rate;
		public float	fBonusDamage_Rate;
	}

	// 보스 5 (5-2-5)
	public struct BOSS_5
	{
		public int		nBossHP;
		public string	strImage;
		public float	fFire_Time_Min;
		public float	fFire_Time_Max;
		public int		nFire_Count_Min;
		public int		nFire_Count_Max;
		public float	fExplo_Delay_Time;
	}

	/// <summary>
	/// The sword table is indexed by level minus one, so row 0 is level 1.
	/// </summary>
	public static List<SWORD_LEVEL>		m_lstSWORD_LEVEL;

	/// <summary>
	/// Three parallel tables, one per jewel kind. Each is indexed by jewel level minus one.
	/// </summary>
	public static List<JEWEL>			m_lstJEWEL_Damage;
	public static List<JEWEL>			m_lstJEWEL_Critical_Dmg;
	public static List<JEWEL>			m_lstJEWEL_Critical_Rate;

	/// <summary>
	/// The row index is also the index of the quest's progress in
	/// DataManager.Quest_List.m_arrQuestValue, so both must list quests in the same order.
	/// </summary>
	public static List<QUEST>			m_lstQuest;
	public static List<MONSTER>			m_lstMonster;
	/// <summary>
	/// StageSelcte_Wnd shows Count/10 + 1 stage buttons, one per block of 10. Example: 25 stages
	/// give 3 buttons, starting at stages 0, 10 and 20. Its button handler ignores indices at or
	/// past Count.
	/// </summary>
	public static List<HUNT_STAGE>		m_lstHuntStage;
	/// <summary>
	/// StageSelcte_Wnd builds one boss row per entry, with the entry's index as the row number.
	/// </summary>
	public static List<BOSS_STAGE>		m_lstBossStage;

	public static List<INCREASE_ITEM>	m_lstSword_AutoEnchant_Time;
	public static List<INCREASE_ITEM>	m_lstSword_AutoEnchant_Rate;
	public static List<INCREASE_ITEM>	m_lstSword_AutoEnchant_Hunt;

	public static List<INCREASE_ITEM>	m_lstJewelSkill_Number;
	public static List<INCREASE_ITEM>	m_lstJewelSkill_Recharge;
	public static List<INCREASE_ITEM>	m_lstJewelSkill_Capacity;
	public static List<INCREASE_ITEM>	m_lstJewelSkill_Drop;
	public static List<INCREASE_ITEM>	m_lstJewelSkill_Combine;
	public static List<INCREASE_ITEM>	m_lstJewelSkill_Growth;
	public static List<INCREASE_ITEM>	m_lstJewelSkill_Abrasive;

	public static List<INCREASE_ITEM>	m_lstSWORD_Increase_Attack;
	public static List<INCREASE_ITEM>	m_lstSWORD_Increase_CD;
	public static List<INCREASE_ITEM>	m_lstSWORD_Increase_CR;
	public static List<INCREASE_ITEM>	m_lstSWORD_Increase_Stamina;
	public static List<INCREASE_ITEM>	m_lstSWORD_Increase_Range;

	public static List<INCREASE_ITEM>	m_lstSWORD_Extra_Attack;
	public static List<INCREASE_ITEM>	m_lstSWORD_Extra_CD;
	public static List<INCREASE_ITEM>	m_lstSWORD_Extra_CR;
	public static List<INCREASE_ITEM>	m_lstSWORD_Extra_Stamina;
	public static List<INCREASE_ITEM>	m_lstSWORD_Extra_Range;

	public static List<EQUIPMENT_ITEM>	m_lstEquipment_Helmet;
	public static List<EQUIPMENT_ITEM>	m_lstEquipment_Armor;
	public static List<EQUIPMENT_ITEM>	m_lstEquipment_Gloves;
	public static List<EQUIPMENT_ITEM>	m_lstEquipment_Boots;
	public static List<EQUIPMENT_ITEM>	m_lstEquipment_Necklace;
	public static List<EQUIPMENT_ITEM>	m_lstEquipment_Earring;
	public static List<EQUIPMENT_ITEM>	m_lstEquipment_Ring;

	public static List<FEVER_JEWEL>		m_lstFeverJewel;
	public static List<COUPON>			m_lstCoupon;

	// 보스 상세 테이블은 한 줄짜리라 리스트가 아닌 구조체 하나에 담는다
	public static BOSS_1				m_stBoss_1;
	/// <summary>
	/// These are whole values, not lists: reading m_stBoss_2 gives a copy, and only a direct
	/// assignment to the static field changes it.
	/// </summary>
	public static BOSS_2				m_stBoss_2;
	public static BOSS_3				m_stBoss_3;
	public static BOSS_4				m_stBoss_4;
	public static BOSS_5				m_stBoss_5;

	// 모든 리스트를 새로 만들고 보스 구조체를 비운다 (Table_Loader.Initialize 가 처음에 부른다)
	public static void Initialize()
	{
		// Calling Initialize again throws away every loaded row. Code that kept a reference to an
		// old list keeps seeing the old rows, not the new list.
		m_lstSWORD_LEVEL				= new List<SWORD_LEVEL>();

		m_lstJEWEL_Damage				= new List<JEWEL>();
		m_lstJEWEL_Critical_Dmg			= new List<JEWEL>();
		m_lstJEWEL_Critical_Rate		= new List<JEWEL>();

		m_lstQuest						= new List<QUEST>();
		m_lstMonster					= new List<MONSTER>();
		m_lstHuntStage					= new List<HUNT_STAGE>();
		m_lstBossStage					= new List<BOSS_STAGE>();

		m_lstSword_AutoEnchant_Time		= new List<INCREASE_ITEM>();
		m_lstSword_AutoEnchant_Rate		= new List<INCREASE_ITEM>();
		m_lstSword_AutoEnchant_Hunt		= new List<INCREASE_ITEM>();

		m_lstJewelSkill_Number			= new List<INCREASE_ITEM>();
		m_lstJewelSkill_Recharge		= new List<INCREASE_ITEM>();
		m_lstJewelSkill_Capacity		= new List<INCREASE_ITEM>();
		m_lstJewelSkill_Drop			= new List<INCREASE_ITEM>();
		m_lstJewelSkill_Combine			= new List<INCREASE_ITEM>();
		m_lstJewelSkill_Growth			= new List<INCREASE_ITEM>();
		m_lstJewelSkill_Abrasive		= new List<INCREASE_ITEM>();

		m_lstSWORD_Increase_Attack		= new List<INCREASE_ITEM>();
		m_lstSWORD_Increase_CD			= new List<INCREASE_ITEM>();
		m_lstSWORD_Increase_CR			= new List<INCREASE_ITEM>();
		m_lstSWORD_Increase_Stamina		= new List<INCREASE_ITEM>();
		m_lstSWORD_Increase_Range		= new List<INCREASE_ITEM>();

		m_lstSWORD_Extra_Attack			= new List<INCREASE_ITEM>();
		m_lstSWORD_Extra_CD				= new List<INCREASE_ITEM>();
		m_lstSWORD_Extra_CR				= new List<INCREASE_ITEM>();
		m_lstSWORD_Extra_Stamina		= new List<INCREASE_ITEM>();
		m_lstSWORD_Extra_Range			= new List<INCREASE_ITEM>();

		m_lstEquipment_Helmet			= new List<EQUIPMENT_ITEM>();
		m_lstEquipment_Armor			= new List<EQUIPMENT_ITEM>();
		m_lstEquipment_Gloves			= new List<EQUIPMENT_ITEM>();
		m_lstEquipment_Boots			= new List<EQUIPMENT_ITEM>();
		m_lstEquipment_Necklace			= new List<EQUIPMENT_ITEM>();
		m_lstEquipment_Earring			= new List<EQUIPMENT_ITEM>();
		m_lstEquipment_Ring				= new List<EQUIPMENT_ITEM>();

		m_lstFeverJewel					= new List<FEVER_JEWEL>();
		m_lstCoupon						= new List<COUPON>();

		// new on a struct zeroes its numbers and leaves its strings null until Table_Loader fills
		// the single row.
		m_stBoss_1						= new BOSS_1();
		m_stBoss_2						= new BOSS_2();
		m_stBoss_3						= new BOSS_3();
		m_stBoss_4						= new BOSS_4();
		m_stBoss_5						= new BOSS_5();
	}
}
