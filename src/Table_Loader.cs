/*
 * Fills the lists and records held by Table_Data with game tables read from comma-separated text.
 * Initialize prepares Table_Data and then calls one Load_ method per table. Each Load_ method
 * builds two locations for the same file and passes them to Load_Table_File with a TABLE_DATA
 * kind: a .csv under Application.persistentDataPath, and an extension-less path under a Resources
 * folder. Load_Table_File prefers the persistent copy, falls back to the bundled TextAsset, and
 * sends each line before the first one holding a semicolon to Call_Parser. Call_Parser picks the
 * parser for the kind, which splits the line on commas and either appends a record to a list or
 * overwrites a boss record.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Globalization;

/// <summary>
/// Holds no fields of its own; every parsed value goes to Table_Data. The Load_ methods are public,
/// so one table can be loaded alone, but loading a list table again appends its rows a second time
/// because nothing here clears a list.
/// </summary>
public class Table_Loader : MonoBehaviour
{
	// 기본 초기화 수행
	public void Initialize()
	{
		// 테이블 데이타를 담을 리스트 객체들을 초기화 한다
		Table_Data.Initialize();

		// Table_Data.Initialize has to run before these calls, since every parser appends to lists
		// held by Table_Data. No parser shown here reads another table, so this order only decides
		// which file is read first. Nothing here catches exceptions, so a malformed row stops
		// Initialize and leaves every table after it unloaded.
		Load_Table_Sword_Level();
		Load_Table_Jewel_Damage();
		Load_Table_Jewel_Critical_Dmg();
		Load_Table_Jewel_Critical_Rate();
		Load_Quest();
		// AddList_HuntStage_Data keeps only the monster numbers from its rows and never looks them
		// up in this list, so loading monsters before stages is not required by the parsers.
		Load_Table_Monster();
		Load_Hunt_Stage();
		Load_Boss_Stage();
		// The five boss tables each fill one record rather than a list, so row order inside those
		// files matters: the last row read replaces the earlier ones.
		Load_Boss_1();
		Load_Boss_2();
		Load_Boss_3();
		Load_Boss_4();
		Load_Boss_5();
		// The three auto-enchant tables and the seven jewel skill tables share two generic parsers
		// and differ only in the list that Call_Parser passes by ref.
		Load_Sword_AutoEnchant_Time();
		Load_Sword_AutoEnchant_Rate();
		Load_Sword_AutoEnchant_Hunt();
		Load_JewelSkill_Number();
		Load_JewelSkill_Recharge();
		Load_JewelSkill_Capacity();
		Load_JewelSkill_Drop();
		Load_JewelSkill_Combine();
		Load_JewelSkill_Growth();
		Load_JewelSkill_Abrasive();
		// The ten sword increase and extra tables each have their own parser, but all ten read the
		// same cells into INCREASE_ITEM.
		Load_Table_Sword_Attack_Increase();
		Load_Table_Sword_CD_Increase();
		Load_Table_Sword_CR_Increase();
		Load_Table_Sword_Stamina_Increase();
		Load_Table_Sword_Range_Increase();
		Load_Table_Sword_Attack_Increase_Extra();
		Load_Table_Sword_CD_Increase_Extra();
		Load_Table_Sword_CR_Increase_Extra();
		Load_Table_Sword_Stamina_Increase_Extra();
		Load_Table_Sword_Range_Increase_Extra();
		// All seven equipment tables go through AddList_Equipment, each with its own Table_Data
		// list.
		Load_Table_Equipment_Helmet();
		Load_Table_Equipment_Armor();
		Load_Table_Equipment_Gloves();
		Load_Table_Equipment_Boots();
		Load_Table_Equipment_Necklace();
		Load_Table_Equipment_Earring();
		Load_Table_Equipment_Ring();
		Load_Table_FeverJewel();
		Load_Table_Coupon();
	}

	/// <summary>
	/// 검에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Sword_Level()
	{
		// The file name appears twice. The persistent copy carries the .csv extension, while the
		// Resources path omits it because Resources.Load looks assets up by path without
		// extension, relative to a Resources folder. Here Load_Table_File opens persistentDataPath
		// + "/1.TB_Sword.csv" when that file exists, and otherwise loads TableFile/1.TB_Sword from
		// Resources.
		string strPersistentPath = Application.persistentDataPath + "/1.TB_Sword.csv";
		string strResourcePath = "TableFile/1.TB_Sword";
		// Call_Parser matches TB_SWORD to AddList_Sword_Level_Data. A kind with no case in that
		// switch would read the whole file and drop every line.
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_SWORD);
	}

	/// <summary>
	/// 보석-대미지 에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Jewel_Damage()
	{
		string strPersistentPath = Application.persistentDataPath + "/2-1.TB_Jewel_Attack.csv";
		string strResourcePath = "TableFile/2-1.TB_Jewel_Attack";
		// TB_JEWER_ATTACK routes these rows to m_lstJEWEL_Damage, with only the damage range
		// filled.
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_JEWER_ATTACK);
	}

	/// <summary>
	/// 보석-치명타대미지 에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Jewel_Critical_Dmg()
	{
		string strPersistentPath = Application.persistentDataPath + "/2-2.TB_Jewel_CriticalDmage.csv";
		string strResourcePath = "TableFile/2-2.TB_Jewel_CriticalDmage";
		// Rows from this file reach m_lstJEWEL_Critical_Dmg with only the critical damage range
		// filled.
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_JEWER_CRITICAL_DMG);
	}

	/// <summary>
	/// 보석-치명타확률 에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Jewel_Critical_Rate()
	{
		string strPersistentPath = Application.persistentDataPath + "/2-3.TB_Jewel_CriticalRate.csv";
		string strResourcePath = "TableFile/2-3.TB_Jewel_CriticalRate";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_JEWER_CRITICAL_RATE);
	}

	/// <summary>
	/// 퀘스트  에 대한 데이타 초기화
	/// </summary>
	public void Load_Quest()
	{
		string strPersistentPath = Application.persistentDataPath + "/3.TB_Mission.csv";
		string strResourcePath = "TableFile/3.TB_Mission";
		// The mission file is loaded with kind TB_MISSION, and its rows land in m_lstQuest.
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_MISSION);
	}

	/// <summary>
	/// 몬스터 에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Monster()
	{
		string strPersistentPath = Application.persistentDataPath + "/4.TB_Monster.csv";
		string strResourcePath = "TableFile/4.TB_Monster";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_MONSTER);
	}

	/// <summary>
	/// 일반사냥터 에 대한 데이타 초기화
	/// </summary>
	public void Load_Hunt_Stage()
	{
		string strPersistentPath = Application.persistentDataPath + "/5-1.TB_Hunt_Stage.csv";
		string strResourcePath = "TableFile/5-1.TB_Hunt_Stage";
		// Kind TB_STAGE selects AddList_HuntStage_Data, which needs at least 24 cells in every row
		// of this file.
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_STAGE);
	}

	/// <summary>
	/// 보스에 대한 데이타 초기화
	/// </summary>
	public void Load_Boss_Stage()
	{
		string strPersistentPath = Application.persistentDataPath + "/5-2.TB_Boss_Stage.csv";
		string strResourcePath = "TableFile/5-2.TB_Boss_Stage";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_BOSS_STAGE);
	}

	/// <summary>
	/// Each boss loader reads one 5-2-n file into the matching m_stBoss_n record through
	/// AddList_Boss_n.
	/// </summary>
	public void Load_Boss_1()
	{
		string strPersistentPath = Application.persistentDataPath + "/5-2-1.TB_Boss_1.csv";
		string strResourcePath = "TableFile/5-2-1.TB_Boss_1";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_BOSS_1);
	}

	public void Load_Boss_2()
	{
		string strPersistentPath = Application.persistentDataPath + "/5-2-2.TB_Boss_2.csv";
		string strResourcePath = "TableFile/5-2-2.TB_Boss_2";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_BOSS_2);
	}

	public void Load_Boss_3()
	{
		string strPersistentPath = Application.persistentDataPath + "/5-2-3.TB_Boss_3.csv";
		string strResourcePath = "TableFile/5-2-3.TB_Boss_3";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_BOSS_3);
	}

	public void Load_Boss_4()
	{
		string strPersistentPath = Application.persistentDataPath + "/5-2-4.TB_Boss_4.csv";
		string strResourcePath = "TableFile/5-2-4.TB_Boss_4";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_BOSS_4);
	}

	public void Load_Boss_5()
	{
		string strPersistentPath = Application.persistentDataPath + "/5-2-5.TB_Boss_5.csv";
		string strResourcePath = "TableFile/5-2-5.TB_Boss_5";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_BOSS_5);
	}

	/// <summary>
	/// 자동 연마에 대한 시간별 데이타 초기화
	/// </summary>
	public void Load_Sword_AutoEnchant_Time()
	{
		string strPersistentPath = Application.persistentDataPath + "/6-1.TB_Sword_AutoEnchant_Time.csv";
		string strResourcePath = "TableFile/6-1.TB_Sword_AutoEnchant_Time";
		// Call_Parser sends these rows to AddList_Sword_SKill_Increase with
		// m_lstSword_AutoEnchant_Time as the target list.
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_SWORD_AUTOENCHANT_TIME);
	}

	/// <summary>
	/// 자동 연마에 대한 확률증가별 데이타 초기화
	/// </summary>
	public void Load_Sword_AutoEnchant_Rate()
	{
		string strPersistentPath = Application.persistentDataPath + "/6-2.TB_Sword_AutoEnchant_Rate.csv";
		string strResourcePath = "TableFile/6-2.TB_Sword_AutoEnchant_Rate";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_SWORD_AUTOENCHANT_RATE);
	}

	/// <summary>
	/// 자동 연마에 대한 사냥증가별 데이타 초기화
	/// </summary>
	public void Load_Sword_AutoEnchant_Hunt()
	{
		string strPersistentPath = Application.persistentDataPath + "/6-3.TB_Sword_AutoEnchant_Hunt.csv";
		string strResourcePath = "TableFile/6-3.TB_Sword_AutoEnchant_Hunt";
		// Uses the same parser as the time and rate tables; only the target list,
		// m_lstSword_AutoEnchant_Hunt, differs.
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_SWORD_AUTOENCHANT_HUNT);
	}

	/// <summary>
	/// 보석 스킬에 대한 개수증가별 데이타 초기화
	/// </summary>
	public void Load_JewelSkill_Number()
	{
		string strPersistentPath = Application.persistentDataPath + "/7-1.TB_JewelSkill_Number.csv";
		string strResourcePath = "TableFile/7-1.TB_JewelSkill_Number";
		// The jewel skill files go through AddList_Jewel_SKill_Increase, whose image and script
		// cells are in the reverse order of the auto-enchant parser. A file moved between the two
		// groups would need those two columns swapped.
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_JEWERSKILL_NUMBER);
	}
	
	/// <summary>
	/// 보석 스킬에 대한 무게감소별 데이타 초기화
	/// </summary>
	public void Load_JewelSkill_Recharge()
	{
		string strPersistentPath = Application.persistentDataPath + "/7-2.TB_JewelSkill_Recharge.csv";
		string strResourcePath = "TableFile/7-2.TB_JewelSkill_Recharge";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_JEWERSKILL_RECHARGE);
	}

	/// <summary>
	/// 보석 스킬에 대한 용량별 데이타 초기화
	/// </summary>
	public void Load_JewelSkill_Capacity()
	{
		string strPersistentPath = Application.persistentDataPath + "/7-3.TB_JewelSkill_Capacity.csv";
		string strResourcePath = "TableFile/7-3.TB_JewelSkill_Capacity";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_JEWERSKILL_CAPACITY);
	}

	/// <summary>
	/// 보석 스킬에 대한 체력감소별 데이타 초기화
	/// </summary>
	public void Load_JewelSkill_Drop()
	{
		string strPersistentPath = Application.persistentDataPath + "/7-4.TB_JewelSkill_Drop.csv";
		string strResourcePath = "TableFile/7-4.TB_JewelSkill_Drop";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_JEWERSKILL_DROP);
	}

	/// <summary>
	/// 보석 스킬에 대한 조합시간별 데이타 초기화
	/// </summary>
	public void Load_JewelSkill_Combine()
	{
		string strPersistentPath = Application.persistentDataPath + "/7-5.TB_JewelSkill_Combine.csv";
		string strResourcePath = "TableFile/7-5.TB_JewelSkill_Combine";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_JEWERSKILL_COMBINE);
	}

	/// <summary>
	/// 보석 스킬에 대한 성장별 데이타 초기화
	/// </summary>
	public void Load_JewelSkill_Growth()
	{
		string strPersistentPath = Application.persistentDataPath + "/7-6.TB_JewelSkill_Growth.csv";
		string strResourcePath = "TableFile/7-6.TB_JewelSkill_Growth";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_JEWERSKILL_GROWTH);
	}

	/// <summary>
	/// 보석 스킬에 대한 연마별 데이타 초기화
	/// </summary>
	public void Load_JewelSkill_Abrasive()
	{
		string strPersistentPath = Application.persistentDataPath + "/7-7.TB_JewelSkill_Abrasive.csv";
		string strResourcePath = "TableFile/7-7.TB_JewelSkill_Abrasive";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_JEWERSKILL_ABRASIVE);
	}

	/// <summary>
	/// 검 증가스킬  -  공격력 증가에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Sword_Attack_Increase()
	{
		string strPersistentPath = Application.persistentDataPath + "/8-1.TB_Sword_Increase_Attack.csv";
		string strResourcePath = "TableFile/8-1.TB_Sword_Increase_Attack";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_SWORD_INCREASE_ATTACK);
	}
	
	/// <summary>
	/// 검 증가스킬  -  치명타대미지 증가에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Sword_CD_Increase()
	{
		string strPersistentPath = Application.persistentDataPath + "/8-2.TB_Sword_Increase_CriticalDamage.csv";
		string strResourcePath = "TableFile/8-2.TB_Sword_Increase_CriticalDamage";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_SWORD_INCREASE_CD);
	}

	/// <summary>
	/// 검 증가스킬  -  치명타확률 증가에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Sword_CR_Increase()
	{
		string strPersistentPath = Application.persistentDataPath + "/8-3.TB_Sword_Increase_CriticalRate.csv";
		string strResourcePath = "TableFile/8-3.TB_Sword_Increase_CriticalRate";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_SWORD_INCREASE_CR);
	}

	/// <summary>
	/// 검 증가스킬  -  지속 증가에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Sword_Stamina_Increase()
	{
		string strPersistentPath = Application.persistentDataPath + "/8-4.TB_Sword_Increase_Duration.csv";
		string strResourcePath = "TableFile/8-4.TB_Sword_Increase_Duration";
		// The file is named Duration while the kind is TB_SWORD_INCREASE_STAMINA. This pairing is
		// what sends the rows to m_lstSWORD_Increase_Stamina.
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_SWORD_INCREASE_STAMINA);
	}
	
	/// <summary>
	/// 검 증가스킬  -  사거리 증가에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Sword_Range_Increase()
	{
		string strPersistentPath = Application.persistentDataPath + "/8-5.TB_Sword_Increase_Range.csv";
		string strResourcePath = "TableFile/8-5.TB_Sword_Increase_Range";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_SWORD_INCREASE_RANGE);
	}

	/// <summary>
	/// 검 확률증가  -  대미지 증가에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Sword_Attack_Increase_Extra()
	{
		string strPersistentPath = Application.persistentDataPath + "/9-1.TB_Sword_ExtraIncrease_Attack.csv";
		string strResourcePath = "TableFile/9-1.TB_Sword_ExtraIncrease_Attack";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_SWORD_EXTRA_ATTACK);
	}

	/// <summary>
	/// 검 확률증가  -  치명타대미지 증가에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Sword_CD_Increase_Extra()
	{
		string strPersistentPath = Application.persistentDataPath + "/9-2.TB_Sword_ExtraIncrease_CriticalDamage.csv";
		string strResourcePath = "TableFile/9-2.TB_Sword_ExtraIncrease_CriticalDamage";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_SWORD_EXTRA_CD);
	}

	/// <summary>
	/// 검 확률증가  -  치명타확률 증가에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Sword_CR_Increase_Extra()
	{
		string strPersistentPath = Application.persistentDataPath + "/9-3.TB_Sword_ExtraIncrease_CriticalRate.csv";
		string strResourcePath = "TableFile/9-3.TB_Sword_ExtraIncrease_CriticalRate";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_SWORD_EXTRA_CR);
	}

	/// <summary>
	/// 검 확률증가  -  지속 증가에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Sword_Stamina_Increase_Extra()
	{
		string strPersistentPath = Application.persistentDataPath + "/9-4.TB_Sword_ExtraIncrease_Duration.csv";
		string strResourcePath = "TableFile/9-4.TB_Sword_ExtraIncrease_Duration";
		// As with the increase table, the Duration file is paired with the STAMINA kind, so its
		// rows reach m_lstSWORD_Extra_Stamina.
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_SWORD_EXTRA_STAMINA);
	}
	
	/// <summary>
	/// 검 확률증가  -  사거리 증가에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Sword_Range_Increase_Extra()
	{
		string strPersistentPath = Application.persistentDataPath + "/9-5.TB_Sword_ExtraIncrease_Range.csv";
		string strResourcePath = "TableFile/9-5.TB_Sword_ExtraIncrease_Range";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_SWORD_EXTRA_RANGE);
	}
	
	/// <summary>
	/// 착용 아이템  -  네페르템 투구에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Equipment_Helmet()
	{
		string strPersistentPath = Application.persistentDataPath + "/10-1.TB_Equipment_Helmet.csv";
		string strResourcePath = "TableFile/10-1.TB_Equipment_Helmet";
		// Equipment rows keep only a name and two float values. AddList_Equipment ignores any
		// image cell these files may hold.
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_EQUIPMENT_HELMET);
	}
	
	/// <summary>
	/// 착용 아이템  -  카프라 방어구에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Equipment_Armor()
	{
		string strPersistentPath = Application.persistentDataPath + "/10-2.TB_Equipment_Armor.csv";
		string strResourcePath = "TableFile/10-2.TB_Equipment_Armor";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_EQUIPMENT_ARMOR);
	}

	/// <summary>
	/// 착용 아이템  -  사비스 장갑에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Equipment_Gloves()
	{
		string strPersistentPath = Application.persistentDataPath + "/10-3.TB_Equipment_Gloves.csv";
		string strResourcePath = "TableFile/10-3.TB_Equipment_Gloves";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_EQUIPMENT_GLOVES);
	}

	/// <summary>
	/// 착용 아이템  -  폴 신발에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Equipment_Boots()
	{
		string strPersistentPath = Application.persistentDataPath + "/10-4.TB_Equipment_Boots.csv";
		string strResourcePath = "TableFile/10-4.TB_Equipment_Boots";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_EQUIPMENT_BOOTS);
	}

	/// <summary>
	/// 착용 아이템  -  아누비스 목걸이에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Equipment_Necklace()
	{
		string strPersistentPath = Application.persistentDataPath + "/10-5.TB_Equipment_Necklace.csv";
		string strResourcePath = "TableFile/10-5.TB_Equipment_Necklace";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_EQUIPMENT_NECKLACE);
	}
	
	/// <summary>
	/// 착용 아이템  -  타누아 귀걸지에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Equipment_Earring()
	{
		string strPersistentPath = Application.persistentDataPath + "/10-6.TB_Equipment_Earring.csv";
		string strResourcePath = "TableFile/10-6.TB_Equipment_Earring";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_EQUIPMENT_EARRING);
	}
	
	/// <summary>
	/// 착용 아이템  -  미트 반지에 대한 데이타 초기화
	/// </summary>
	public void Load_Table_Equipment_Ring()
	{
		string strPersistentPath = Application.persistentDataPath + "/10-7.TB_Equipment_Ring.csv";
		string strResourcePath = "TableFile/10-7.TB_Equipment_Ring";
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_EQUIPMENT_RING);
	}

	/// <summary>
	/// 보석스킬  -  단원(Lv ~ EXP)
	/// </summary>
	public void Load_Table_FeverJewel()
	{
		string strPersistentPath = Application.persistentDataPath + "/11.TB_FeverJewelEXP.csv";
		string strResourcePath = "TableFile/11.TB_FeverJewelEXP";
		// Rows from this file fill m_lstFeverJewel with level and experience pairs read from cells
		// 1 and 2.
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_FEVER_JEWEL);
	}

	/// <summary>
	/// 쿠폰
	/// </summary>
	public void Load_Table_Coupon()
	{
		string strPersistentPath = Application.persistentDataPath + "/12.TB_Coupon.csv";
		string strResourcePath = "TableFile/12.TB_Coupon";
		// The coupon parser is one of two that read cell 0, so every row of this file needs a
		// numeric first cell.
		Load_Table_File(strPersistentPath, strResourcePath, Enum.TABLE_DATA.TB_COUPON);
	}

	/// <summary>
	/// File을 읽어, List객체에 데이타 수집
	/// </summary>
	public void Load_Table_File(string strPersistentData_Path, string strResourceData_Path, Enum.TABLE_DATA nTableKind)
	{
		// (하드접촉이 있는 디바이스) 다운로드 한 파일이 있는 경우, 하드에서 로드
		if (File.Exists(strPersistentData_Path))
		{
			// The persistent copy wins whenever it exists, even if the bundled asset differs.
			// Removing that file is the only way this method falls back to the Resources asset.
			FileInfo fileinfo = new FileInfo(strPersistentData_Path);
			using StreamReader dataReader = fileinfo.OpenText();
					
			// Every line is handed to the parser, the first one included, so no header row is
			// skipped. Text in a numeric cell makes int.Parse or float.Parse throw.
			string tempLine = dataReader.ReadLine();
			// Reading stops at end of file or at the first line containing a semicolon anywhere,
			// which acts as an end marker; no line after it is parsed. A blank line before that
			// point still reaches the parser, where Split yields a single empty cell. Depending on
			// the first cell the parser touches, that throws either FormatException or
			// IndexOutOfRangeException.
			while (tempLine != null && !tempLine.Contains(";"))
			{
				// Call_Parser runs once per line with the same kind, so list tables keep file
				// order: the n-th line read becomes index n-1 of its list.
				Call_Parser(nTableKind, tempLine);
				tempLine = dataReader.ReadLine();
			}

			// The using declaration closes the reader also when a parser throws.
			dataReader.Close();
		}
		// (하드접촉이 없는 디바이스) 다운로드 한 파일이 있는 경우, Resource폴더 경로에서 파일 로드
		else
		{
			// Resources.Load returns null when no asset exists at the path, and the as cast also
			// gives null when the asset is not a TextAsset. Both cases take the logging branch
			// below.
			TextAsset tempDataFileReader = Resources.Load(strResourceData_Path) as TextAsset;

			// When the asset is missing, only a log line is written and nothing is thrown.
			// Initialize then moves on, leaving this table empty.
			if (tempDataFileReader != null)
			{
				// The asset text goes through a StringReader so the bundled table follows the same
				// line loop and semicolon end marker as the persistent file.
				StringReader dataReader = new StringReader(tempDataFileReader.text);
				string tempLine = dataReader.ReadLine();
				while (tempLine != null && !tempLine.Contains(";"))
				{
					Call_Parser(nTableKind, tempLine);
					tempLine = dataReader.ReadLine();
				}
			}
			else
				Debug.Log("[ERROR] CAN'T FIND FILE!");
		}
	}

	/// <summary>
	/// Routes one line to the parser for its table kind. Some parsers always write to a fixed list.
	/// For the auto-enchant, jewel skill and equipment kinds, Call_Parser passes a Table_Data list
	/// by ref so one parser can serve several tables. There is no default case, so a kind not
	/// listed drops the line without error.
	/// </summary>
	private void Call_Parser(Enum.TABLE_DATA nTableKind, string strData)
	{
		switch (nTableKind)
		{
		case Enum.TABLE_DATA.TB_SWORD:
			AddList_Sword_Level_Data(strData);
			break;
		case Enum.TABLE_DATA.TB_JEWER_ATTACK:
			AddList_Jewel_Damage_Data(strData);
			break;
		case Enum.TABLE_DATA.TB_JEWER_CRITICAL_DMG:
			AddList_Jewel_Critical_Damage_Data(strData);
			break;
		case Enum.TABLE_DATA.TB_JEWER_CRITICAL_RATE:
			AddList_Jewel_Critical_Rate_Data(strData);
			break;
		case Enum.TABLE_DATA.TB_MISSION:
			AddList_Quest_Data(strData);
			break;
		case Enum.TABLE_DATA.TB_MONSTER:
			AddList_Monster_Data(strData);
			break;
		case Enum.TABLE_DATA.TB_STAGE:
			AddList_HuntStage_Data(strData);
			break;
		case Enum.TABLE_DATA.TB_BOSS_STAGE :
			AddList_BossStage_Data(strData);
			break;
		case Enum.TABLE_DATA.TB_BOSS_1:
			 AddList_Boss_1(strData);
			break;
		case Enum.TABLE_DATA.TB_BOSS_2:
			AddList_Boss_2(strData);
			break;
		case Enum.TABLE_DATA.TB_BOSS_3:
			AddList_Boss_3(strData);
			break;
		case Enum.TABLE_DATA.TB_BOSS_4:
			AddList_Boss_4(strData);
			break;
		case Enum.TABLE_DATA.TB_BOSS_5:
			AddList_Boss_5(strData);
			break;
		case Enum.TABLE_DATA.TB_SWORD_AUTOENCHANT_TIME:
			// All three auto-enchant kinds share this parser; only the list passed by ref differs.
			AddList_Sword_SKill_Increase(strData, ref Table_Data.m_lstSword_AutoEnchant_Time);
			break;
		case Enum.TABLE_DATA.TB_SWORD_AUTOENCHANT_RATE:
			AddList_Sword_SKill_Increase(strData, ref Table_Data.m_lstSword_AutoEnchant_Rate);
			break;
		case Enum.TABLE_DATA.TB_SWORD_AUTOENCHANT_HUNT:
			AddList_Sword_SKill_Increase(strData, ref Table_Data.m_lstSword_AutoEnchant_Hunt);
			break;
		case Enum.TABLE_DATA.TB_JEWERSKILL_NUMBER:
			// The seven jewel skill kinds share AddList_Jewel_SKill_Increase in the same way, one
			// list each.
			AddList_Jewel_SKill_Increase(strData, ref Table_Data.m_lstJewelSkill_Number);
			break;
		case Enum.TABLE_DATA.TB_JEWERSKILL_RECHARGE:
			AddList_Jewel_SKill_Increase(strData, ref Table_Data.m_lstJewelSkill_Recharge);
			break;
		case Enum.TABLE_DATA.TB_JEWERSKILL_CAPACITY:
			AddList_Jewel_SKill_Increase(strData, ref Table_Data.m_lstJewelSkill_Capacity);
			break;
		case Enum.TABLE_DATA.TB_JEWERSKILL_DROP:
			AddList_Jewel_SKill_Increase(strData, ref Table_Data.m_lstJewelSkill_Drop);
			break;
		case Enum.TABLE_DATA.TB_JEWERSKILL_COMBINE:
			AddList_Jewel_SKill_Increase(strData, ref Table_Data.m_lstJewelSkill_Combine);
			break;
		case Enum.TABLE_DATA.TB_JEWERSKILL_GROWTH:
			AddList_Jewel_SKill_Increase(strData, ref Table_Data.m_lstJewelSkill_Growth);
			break;
		case Enum.TABLE_DATA.TB_JEWERSKILL_ABRASIVE:
			AddList_Jewel_SKill_Increase(strData, ref Table_Data.m_lstJewelSkill_Abrasive);
			break;
		case Enum.TABLE_DATA.TB_SWORD_INCREASE_ATTACK:
			AddList_Sword_Increase_Attack_Data(strData);
			break;
		case Enum.TABLE_DATA.TB_SWORD_INCREASE_CD:
			AddList_Sword_Increase_CD_Data(strData);
			break;
		case Enum.TABLE_DATA.TB_SWORD_INCREASE_CR:
			AddList_Sword_Increase_CR_Data(strData);
			break;
		case Enum.TABLE_DATA.TB_SWORD_INCREASE_STAMINA:
			AddList_Sword_Increase_Stamina_Data(strData);
			break;
		case Enum.TABLE_DATA.TB_SWORD_INCREASE_RANGE:
			AddList_Sword_Increase_Range_Data(strData);
			break;
		case Enum.TABLE_DATA.TB_SWORD_EXTRA_ATTACK:
			AddList_Sword_Extra_Attack_Data(strData);
			break;
		case Enum.TABLE_DATA.TB_SWORD_EXTRA_CD:
			AddList_Sword_Extra_CD_Data(strData);
			break;
		case Enum.TABLE_DATA.TB_SWORD_EXTRA_CR:
			AddList_Sword_Extra_CR_Data(strData);
			break;
		case Enum.TABLE_DATA.TB_SWORD_EXTRA_STAMINA:
			AddList_Sword_Extra_Stamina_Data(strData);
			break;
		case Enum.TABLE_DATA.TB_SWORD_EXTRA_RANGE:
			AddList_Sword_Extra_Range_Data(strData);
			break;
		case Enum.TABLE_DATA.TB_EQUIPMENT_HELMET:
			// The seven equipment kinds share AddList_Equipment, each passing its own list.
			AddList_Equipment(strData, ref Table_Data.m_lstEquipment_Helmet);
			break;
		case Enum.TABLE_DATA.TB_EQUIPMENT_ARMOR:
			AddList_Equipment(strData, ref Table_Data.m_lstEquipment_Armor);
			break;
		case Enum.TABLE_DATA.TB_EQUIPMENT_GLOVES:
			AddList_Equipment(strData, ref Table_Data.m_lstEquipment_Gloves);
			break;
		case Enum.TABLE_DATA.TB_EQUIPMENT_BOOTS:
			AddList_Equipment(strData, ref Table_Data.m_lstEquipment_Boots);
			break;
		case Enum.TABLE_DATA.TB_EQUIPMENT_NECKLACE:
			AddList_Equipment(strData, ref Table_Data.m_lstEquipment_Necklace);
			break;
		case Enum.TABLE_DATA.TB_EQUIPMENT_EARRING:
			AddList_Equipment(strData, ref Table_Data.m_lstEquipment_Earring);
			break;
		case Enum.TABLE_DATA.TB_EQUIPMENT_RING:
			AddList_Equipment(strData, ref Table_Data.m_lstEquipment_Ring);
			break;
		case Enum.TABLE_DATA.TB_FEVER_JEWEL:
			AddList_FeverJewel_Data(strData);
			break;
		case Enum.TABLE_DATA.TB_COUPON:
			AddList_Coupon_Data(strData);
			break;
		}
	}

	/// <summary>
	/// 검 Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_Sword_Level_Data(string strData)
	{
		// Split breaks on every comma with no quote handling, so a cell such as a name must not
		// contain a comma, or every later cell shifts by one. Cell 2 is never read by this parser.
		string[] tempSplit = strData.Split(',');

		// The struct local is declared without new, so C# requires every field to be assigned
		// before it is passed to Add. A field added to SWORD_LEVEL needs an assignment here as
		// well.
		Table_Data.SWORD_LEVEL tempSopTable;
		// For the line "5,Blade,x,img,120,150,0.5,3.0,400" the record gets nLevel 5, strName
		// Blade, strImage img, nDamage 120 and nCritical_Dmg 150. It also gets fCritical_Rate 0.5,
		// fStamina 3.0 and nEXP 400.
		tempSopTable.nLevel = int.Parse(tempSplit[0]);
		tempSopTable.strName = tempSplit[1];
		tempSopTable.strImage = tempSplit[3];
		tempSopTable.nDamage = int.Parse(tempSplit[4]);
		tempSopTable.nCritical_Dmg = int.Parse(tempSplit[5]);
		// float.Parse and int.Parse throw on empty or malformed cells. Floats are read with the
		// invariant culture, as the tables write them with a dot.
		tempSopTable.fCritical_Rate = float.Parse(tempSplit[6], CultureInfo.InvariantCulture);
		tempSopTable.fStamina = float.Parse(tempSplit[7], CultureInfo.InvariantCulture);
		tempSopTable.nEXP = int.Parse(tempSplit[8]);

		// The record is appended in file order. Nothing here checks that nLevel matches its list
		// position or is unique.
		Table_Data.m_lstSWORD_LEVEL.Add(tempSopTable);
	}

	/// <summary>
	/// 대미지 보석 Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_Jewel_Damage_Data(string strData)
	{
		// Cells 4 and 5 are read as a min/max pair and cell 6 as nGold; nothing checks that min is
		// not above max.
		string[] tempSplit = strData.Split(',');

		Table_Data.JEWEL tempSopTable;
		tempSopTable.strName = tempSplit[1];
		tempSopTable.strImage = tempSplit[3];
		tempSopTable.nDamage_Min = int.Parse(tempSplit[4]);
		tempSopTable.nDamage_Max = int.Parse(tempSplit[5]);
		// The three jewel tables share the JEWEL struct and each fills only its own range. The
		// other ranges are set to zero because the struct local must be fully assigned, so a
		// caller reading m_lstJEWEL_Damage sees zero critical values.
		tempSopTable.nCritical_Dmg_Min = 0;
		tempSopTable.nCritical_Dmg_Max = 0;
		tempSopTable.fCritical_Rate_Min = 0.0f;
		tempSopTable.fCritical_Rate_Max = 0.0f;
		tempSopTable.nGold = int.Parse(tempSplit[6]);

		Table_Data.m_lstJEWEL_Damage.Add(tempSopTable);
	}

	/// <summary>
	/// 치명타대미지 보석 Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_Jewel_Critical_Damage_Data(string strData)
	{
		string[] tempSplit = strData.Split(',');
		Table_Data.JEWEL tempSopTable;

		tempSopTable.strName = tempSplit[1];
		tempSopTable.strImage = tempSplit[3];
		tempSopTable.nDamage_Min = 0;
		tempSopTable.nDamage_Max = 0;
		// Same cells as the damage table, with cells 4 and 5 placed in the critical damage range
		// instead.
		tempSopTable.nCritical_Dmg_Min = int.Parse(tempSplit[4]);
		tempSopTable.nCritical_Dmg_Max = int.Parse(tempSplit[5]);
		tempSopTable.fCritical_Rate_Min = 0.0f;
		tempSopTable.fCritical_Rate_Max = 0.0f;
		tempSopTable.nGold = int.Parse(tempSplit[6]);

		Table_Data.m_lstJEWEL_Critical_Dmg.Add(tempSopTable);
	}

	/// <summary>
	/// 치명타확률 보석 Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_Jewel_Critical_Rate_Data(string strData)
	{
		string[] tempSplit = strData.Split(',');
		Table_Data.JEWEL tempSopTable;

		tempSopTable.strName = tempSplit[1];
		tempSopTable.strImage = tempSplit[3];
		tempSopTable.nDamage_Min = 0;
		tempSopTable.nDamage_Max = 0;
		tempSopTable.nCritical_Dmg_Min = 0;
		tempSopTable.nCritical_Dmg_Max = 0;
		// Cells 4 and 5 are floats here, so a value like 0.5 is accepted, while nGold in cell 6
		// must still be a whole number.
		tempSopTable.fCritical_Rate_Min = float.Parse(tempSplit[4], CultureInfo.InvariantCulture);
		tempSopTable.fCritical_Rate_Max = float.Parse(tempSplit[5], CultureInfo.InvariantCulture);
		tempSopTable.nGold = int.Parse(tempSplit[6]);

		Table_Data.m_lstJEWEL_Critical_Rate.Add(tempSopTable);
	}

	/// <summary>
	/// 퀘스트 Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_Quest_Data(string strData)
	{
		// Quest rows use cells 1, 3, 4 and 5; cells 0 and 2 are not read.
		string[] tempSplit = strData.Split(',');

		Table_Data.QUEST tempSopTable;
		tempSopTable.strName = tempSplit[1];
		tempSopTable.strScript = tempSplit[3];
		// ClearValue and GemPoint must be plain integers. strScript is copied from cell 3 as it
		// stands.
		tempSopTable.ClearValue = int.Parse(tempSplit[4]);
		tempSopTable.GemPoint = int.Parse(tempSplit[5]);

		Table_Data.m_lstQuest.Add(tempSopTable);
	}
	
	/// <summary>
	/// 몬스터 Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_Monster_Data(string strData)
	{
		// Reads name, image, HP and gold from cells 1, 3, 4 and 5. HP and gold must each fit in an
		// int, or int.Parse throws OverflowException.
		string[] tempSplit = strData.Split(',');

		Table_Data.MONSTER tempSopTable;
		tempSopTable.strName = tempSplit[1];
		tempSopTable.strImage = tempSplit[3];
		tempSopTable.nHP = int.Parse(tempSplit[4]);
		tempSopTable.nGold = int.Parse(tempSplit[5]);

		Table_Data.m_lstMonster.Add(tempSopTable);
	}

	/// <summary>
	/// 사냥 Stage Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_HuntStage_Data(string strData)
	{
		string[] tempSplit = strData.Split(',');

		// Built with new, so any field not set below keeps its default.
		Table_Data.HUNT_STAGE tempSopTable = new Table_Data.HUNT_STAGE();
		// Each row gets its own new array, so records in m_lstHuntStage never share their monster
		// slots.
		tempSopTable.arrMonster_IDX = new int[20];

		tempSopTable.strName = tempSplit[1];
		tempSopTable.strImage = tempSplit[3];

		// The loop copies cells 4 through 23 into the 20 slots: i = 0 reads tempSplit[4] and i =
		// 19 reads tempSplit[23]. A row with fewer than 24 cells throws IndexOutOfRangeException,
		// and cells past 23 are ignored.
		for (int i = 0; i < tempSopTable.arrMonster_IDX.Length; i++)
		{
			tempSopTable.arrMonster_IDX[i] = int.Parse(tempSplit[i + 4]);
		}

		Table_Data.m_lstHuntStage.Add(tempSopTable);
	}

	private void AddList_BossStage_Data(string strData)
	{
		string[] tempSplit = strData.Split(',');

		// Built with new. The name, image and the integers in cells 4 to 6 are stored as nGold,
		// nAbresive and nCoolTime.
		Table_Data.BOSS_STAGE tempSopTable = new Table_Data.BOSS_STAGE();

		tempSopTable.strName = tempSplit[1];
		tempSopTable.strImage = tempSplit[3];
		tempSopTable.nGold = int.Parse(tempSplit[4]);
		tempSopTable.nAbresive = int.Parse(tempSplit[5]);
		tempSopTable.nCoolTime = int.Parse(tempSplit[6]);

		Table_Data.m_lstBossStage.Add(tempSopTable);

	}

	/// <summary>
	/// Writes straight into the single m_stBoss_1 record instead of adding to a list. Each line
	/// therefore overwrites the previous one, and only the last line before the end marker is kept.
	/// Cells 1 through 6 are all read, so a row needs at least seven cells.
	/// </summary>
	private void AddList_Boss_1(string strData)
	{
		string[] tempSplit = strData.Split(',');

		Table_Data.m_stBoss_1.nTotal = int.Parse(tempSplit[1]);
		Table_Data.m_stBoss_1.strImage = tempSplit[2];
		Table_Data.m_stBoss_1.fDelay_Min = float.Parse(tempSplit[3], CultureInfo.InvariantCulture);
		Table_Data.m_stBoss_1.fDelay_Max = float.Parse(tempSplit[4], CultureInfo.InvariantCulture);
		Table_Data.m_stBoss_1.nCount_Min = int.Parse(tempSplit[5]);
		Table_Data.m_stBoss_1.nCount_Max = int.Parse(tempSplit[6]);
	}

	/// <summary>
	/// Only the four integer cells 1 to 4 are read; this record gets no image.
	/// </summary>
	private void AddList_Boss_2(string strData)
	{
		string[] tempSplit = strData.Split(',');

		Table_Data.m_stBoss_2.nHP = int.Parse(tempSplit[1]);
		Table_Data.m_stBoss_2.nAttackDamage = int.Parse(tempSplit[2]);
		Table_Data.m_stBoss_2.nHeavyDamage = int.Parse(tempSplit[3]);
		Table_Data.m_stBoss_2.nDefenceDamage = int.Parse(tempSplit[4]);
	}

	/// <summary>
	/// Same first six cells as boss 1, plus a trap count range in cells 7 and 8, so a row needs at
	/// least nine cells.
	/// </summary>
	private void AddList_Boss_3(string strData)
	{
		string[] tempSplit = strData.Split(',');

		Table_Data.m_stBoss_3.nTotal = int.Parse(tempSplit[1]);
		Table_Data.m_stBoss_3.strImage = tempSplit[2];
		Table_Data.m_stBoss_3.fDelay_Min = float.Parse(tempSplit[3], CultureInfo.InvariantCulture);
		Table_Data.m_stBoss_3.fDelay_Max = float.Parse(tempSplit[4], CultureInfo.InvariantCulture);
		Table_Data.m_stBoss_3.nCount_Min = int.Parse(tempSplit[5]);
		Table_Data.m_stBoss_3.nCount_Max = int.Parse(tempSplit[6]);
		Table_Data.m_stBoss_3.nTrap_Min = int.Parse(tempSplit[7]);
		Table_Data.m_stBoss_3.nTrap_Max = int.Parse(tempSplit[8]);
	}

	/// <summary>
	/// Cells 3 to 6 and cell 8 are floats and cell 7 is an integer rate, so a row needs at least
	/// nine cells.
	/// </summary>
	private void AddList_Boss_4(string strData)
	{
		string[] tempSplit = strData.Split(',');

		Table_Data.m_stBoss_4.nBossHP = int.Parse(tempSplit[1]);
		Table_Data.m_stBoss_4.strImage = tempSplit[2];
		Table_Data.m_stBoss_4.fWeak_Delay_Min = float.Parse(tempSplit[3], CultureInfo.InvariantCulture);
		Table_Data.m_stBoss_4.fWeak_Delay_Max = float.Parse(tempSplit[4], CultureInfo.InvariantCulture);
		Table_Data.m_stBoss_4.fWeak_Keep_Min = float.Parse(tempSplit[5], CultureInfo.InvariantCulture);
		Table_Data.m_stBoss_4.fWeak_Keep_Max = float.Parse(tempSplit[6], CultureInfo.InvariantCulture);
		Table_Data.m_stBoss_4.nWeak_Make_Rate = int.Parse(tempSplit[7]);
		Table_Data.m_stBoss_4.fBonusDamage_Rate = float.Parse(tempSplit[8], CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Cells 3, 4 and 7 are floats and cells 5 and 6 integers. As with every boss table, the last
	/// row read is the one kept.
	/// </summary>
	private void AddList_Boss_5(string strData)
	{
		string[] tempSplit = strData.Split(',');

		Table_Data.m_stBoss_5.nBossHP = int.Parse(tempSplit[1]);
		Table_Data.m_stBoss_5.strImage = tempSplit[2];
		Table_Data.m_stBoss_5.fFire_Time_Min = float.Parse(tempSplit[3], CultureInfo.InvariantCulture);
		Table_Data.m_stBoss_5.fFire_Time_Max = float.Parse(tempSplit[4], CultureInfo.InvariantCulture);
		Table_Data.m_stBoss_5.nFire_Count_Min = int.Parse(tempSplit[5]);
		Table_Data.m_stBoss_5.nFire_Count_Max = int.Parse(tempSplit[6]);
		Table_Data.m_stBoss_5.fExplo_Delay_Time = float.Parse(tempSplit[7], CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// 자동연마 Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_Sword_SKill_Increase(string strData, ref System.Collections.Generic.List<Table_Data.INCREASE_ITEM> ItemList)
	{
		// Auto-enchant rows put the script in cell 3 and the image in cell 4, the reverse of
		// AddList_Jewel_SKill_Increase. The value in cell 5 is a float and the price in cell 6 an
		// integer.
		string[] tempSplit = strData.Split(',');

		Table_Data.INCREASE_ITEM tempSwordSkillTable;
		tempSwordSkillTable.strName = tempSplit[1];
		tempSwordSkillTable.strScript = tempSplit[3];
		tempSwordSkillTable.strImage = tempSplit[4];
		tempSwordSkillTable.fValue = float.Parse(tempSplit[5], CultureInfo.InvariantCulture);
		tempSwordSkillTable.nPrice = int.Parse(tempSplit[6]);

		// ItemList is the Table_Data list chosen in Call_Parser, so the row lands in that table.
		ItemList.Add(tempSwordSkillTable);
	}

	/// <summary>
	/// 보석스킬 Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_Jewel_SKill_Increase(string strData, ref System.Collections.Generic.List<Table_Data.INCREASE_ITEM> ItemList)
	{
		string[] tempSplit = strData.Split(',');

		Table_Data.INCREASE_ITEM tempSwordSkillTable;
		tempSwordSkillTable.strName = tempSplit[1];
		// Image comes from cell 3 and script from cell 4 here; the value and price stay in cells 5
		// and 6, as in the auto-enchant parser.
		tempSwordSkillTable.strImage = tempSplit[3];
		tempSwordSkillTable.strScript = tempSplit[4];
		tempSwordSkillTable.fValue = float.Parse(tempSplit[5], CultureInfo.InvariantCulture);
		tempSwordSkillTable.nPrice = int.Parse(tempSplit[6]);

		ItemList.Add(tempSwordSkillTable);
	}

	/// <summary>
	/// 검 증가스킬  -  공격력 증가  Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_Sword_Increase_Attack_Data(string strData)
	{
		// Increase and extra rows have no script cell. strScript is set to an empty string, and
		// value and price sit one cell earlier than in the skill tables, in cells 4 and 5.
		string[] tempSplit = strData.Split(',');

		Table_Data.INCREASE_ITEM tempSwordSkillTable;
		tempSwordSkillTable.strName = tempSplit[1];
		tempSwordSkillTable.strScript = string.Empty;
		tempSwordSkillTable.strImage = tempSplit[3];
		tempSwordSkillTable.fValue = float.Parse(tempSplit[4], CultureInfo.InvariantCulture);
		tempSwordSkillTable.nPrice = int.Parse(tempSplit[5]);

		Table_Data.m_lstSWORD_Increase_Attack.Add(tempSwordSkillTable);
	}

	/// <summary>
	/// 검 증가스킬  -  치명타대미지 증가  Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_Sword_Increase_CD_Data(string strData)
	{
		string[] tempSplit = strData.Split(',');

		Table_Data.INCREASE_ITEM tempSwordSkillTable;
		tempSwordSkillTable.strName = tempSplit[1];
		tempSwordSkillTable.strScript = string.Empty;
		tempSwordSkillTable.strImage = tempSplit[3];
		tempSwordSkillTable.fValue = float.Parse(tempSplit[4], CultureInfo.InvariantCulture);
		tempSwordSkillTable.nPrice = int.Parse(tempSplit[5]);

		// Same layout as the attack table; only the target list, m_lstSWORD_Increase_CD, differs.
		Table_Data.m_lstSWORD_Increase_CD.Add(tempSwordSkillTable);
	}

	/// <summary>
	/// 검 증가스킬  -  치명타확률 증가  Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_Sword_Increase_CR_Data(string strData)
	{
		string[] tempSplit = strData.Split(',');

		Table_Data.INCREASE_ITEM tempSwordSkillTable;
		tempSwordSkillTable.strName = tempSplit[1];
		tempSwordSkillTable.strScript = string.Empty;
		tempSwordSkillTable.strImage = tempSplit[3];
		tempSwordSkillTable.fValue = float.Parse(tempSplit[4], CultureInfo.InvariantCulture);
		tempSwordSkillTable.nPrice = int.Parse(tempSplit[5]);

		Table_Data.m_lstSWORD_Increase_CR.Add(tempSwordSkillTable);
	}

	/// <summary>
	/// 검 증가스킬  -  지속 증가  Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_Sword_Increase_Stamina_Data(string strData)
	{
		string[] tempSplit = strData.Split(',');

		Table_Data.INCREASE_ITEM tempSwordSkillTable;
		tempSwordSkillTable.strName = tempSplit[1];
		tempSwordSkillTable.strScript = string.Empty;
		tempSwordSkillTable.strImage = tempSplit[3];
		tempSwordSkillTable.fValue = float.Parse(tempSplit[4], CultureInfo.InvariantCulture);
		tempSwordSkillTable.nPrice = int.Parse(tempSplit[5]);

		// Same layout again, writing to m_lstSWORD_Increase_Stamina for the Duration file.
		Table_Data.m_lstSWORD_Increase_Stamina.Add(tempSwordSkillTable);
	}

	/// <summary>
	/// 검 증가스킬  -  사거리 증가  Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_Sword_Increase_Range_Data(string strData)
	{
		string[] tempSplit = strData.Split(',');

		Table_Data.INCREASE_ITEM tempSwordSkillTable;
		tempSwordSkillTable.strName = tempSplit[1];
		tempSwordSkillTable.strScript = string.Empty;
		tempSwordSkillTable.strImage = tempSplit[3];
		tempSwordSkillTable.fValue = float.Parse(tempSplit[4], CultureInfo.InvariantCulture);
		tempSwordSkillTable.nPrice = int.Parse(tempSplit[5]);

		Table_Data.m_lstSWORD_Increase_Range.Add(tempSwordSkillTable);
	}

	/// <summary>
	/// 검 확률 증가  -  대미지 증가  Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_Sword_Extra_Attack_Data(string strData)
	{
		// The five extra parsers read exactly the cells the five increase parsers read; only the
		// target list differs.
		string[] tempSplit = strData.Split(',');

		Table_Data.INCREASE_ITEM tempSwordSkillTable;
		tempSwordSkillTable.strName = tempSplit[1];
		tempSwordSkillTable.strScript = string.Empty;
		tempSwordSkillTable.strImage = tempSplit[3];
		tempSwordSkillTable.fValue = float.Parse(tempSplit[4], CultureInfo.InvariantCulture);
		tempSwordSkillTable.nPrice = int.Parse(tempSplit[5]);

		Table_Data.m_lstSWORD_Extra_Attack.Add(tempSwordSkillTable);
	}

	/// <summary>
	/// 검 확률 증가  -  치명타대미지 증가  Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_Sword_Extra_CD_Data(string strData)
	{
		string[] tempSplit = strData.Split(',');

		Table_Data.INCREASE_ITEM tempSwordSkillTable;
		tempSwordSkillTable.strName = tempSplit[1];
		tempSwordSkillTable.strScript = string.Empty;
		tempSwordSkillTable.strImage = tempSplit[3];
		tempSwordSkillTable.fValue = float.Parse(tempSplit[4], CultureInfo.InvariantCulture);
		tempSwordSkillTable.nPrice = int.Parse(tempSplit[5]);

		Table_Data.m_lstSWORD_Extra_CD.Add(tempSwordSkillTable);
	}

	/// <summary>
	/// 검 확률 증가  -  치명타확률 증가  Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_Sword_Extra_CR_Data(string strData)
	{
		string[] tempSplit = strData.Split(',');

		Table_Data.INCREASE_ITEM tempSwordSkillTable;
		tempSwordSkillTable.strName = tempSplit[1];
		tempSwordSkillTable.strScript = string.Empty;
		tempSwordSkillTable.strImage = tempSplit[3];
		tempSwordSkillTable.fValue = float.Parse(tempSplit[4], CultureInfo.InvariantCulture);
		tempSwordSkillTable.nPrice = int.Parse(tempSplit[5]);

		Table_Data.m_lstSWORD_Extra_CR.Add(tempSwordSkillTable);
	}

	/// <summary>
	/// 검 확률 증가  -  지속 증가  Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_Sword_Extra_Stamina_Data(string strData)
	{
		string[] tempSplit = strData.Split(',');

		Table_Data.INCREASE_ITEM tempSwordSkillTable;
		tempSwordSkillTable.strName = tempSplit[1];
		tempSwordSkillTable.strScript = string.Empty;
		tempSwordSkillTable.strImage = tempSplit[3];
		tempSwordSkillTable.fValue = float.Parse(tempSplit[4], CultureInfo.InvariantCulture);
		tempSwordSkillTable.nPrice = int.Parse(tempSplit[5]);

		// Rows from the ExtraIncrease_Duration file end up in m_lstSWORD_Extra_Stamina.
		Table_Data.m_lstSWORD_Extra_Stamina.Add(tempSwordSkillTable);
	}

	/// <summary>
	/// 검 확률 증가  -  사거리 증가  Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_Sword_Extra_Range_Data(string strData)
	{
		string[] tempSplit = strData.Split(',');

		Table_Data.INCREASE_ITEM tempSwordSkillTable;
		tempSwordSkillTable.strName = tempSplit[1];
		tempSwordSkillTable.strScript = string.Empty;
		tempSwordSkillTable.strImage = tempSplit[3];
		tempSwordSkillTable.fValue = float.Parse(tempSplit[4], CultureInfo.InvariantCulture);
		tempSwordSkillTable.nPrice = int.Parse(tempSplit[5]);

		Table_Data.m_lstSWORD_Extra_Range.Add(tempSwordSkillTable);
	}

	/// <summary>
	/// 착용 아이템  -  Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_Equipment(string strData, ref System.Collections.Generic.List<Table_Data.EQUIPMENT_ITEM> ItemList )
	{
		// Only the name and two float values are kept. Cells 0 and 2, and anything past cell 4,
		// are ignored.
		string[] tempSplit = strData.Split(',');

		Table_Data.EQUIPMENT_ITEM tempTable;
		tempTable.strName = tempSplit[1];
		// For the line "1,Helmet,x,2.5,10" the record gets strName Helmet, fValue_1 2.5 and
		// fValue_2 10. Both floats use the invariant culture, so the dot is the decimal separator.
		tempTable.fValue_1 = float.Parse(tempSplit[3], CultureInfo.InvariantCulture);
		tempTable.fValue_2 = float.Parse(tempSplit[4], CultureInfo.InvariantCulture);

		ItemList.Add(tempTable);
	}

	/// <summary>
	/// 보석스킬  -  단원(Lv ~ EXP)  Table에 대한 Data를 Parssing하여 List에 추가
	/// </summary>
	private void AddList_FeverJewel_Data(string strData)
	{
		// Level comes from cell 1 and Exp from cell 2, and cell 0 is ignored. For the line
		// "0,3,250" the record is Level 3, Exp 250.
		string[] tempSplit = strData.Split(',');

		Table_Data.FEVER_JEWEL tempTable;
		tempTable.Level = int.Parse(tempSplit[1]);
		tempTable.Exp = int.Parse(tempSplit[2]);

		Table_Data.m_lstFeverJewel.Add(tempTable);
	}

	/// <summary>
	/// 쿠폰
	/// </summary>
	private void AddList_Coupon_Data(string strData)
	{
		// Every cell from 0 to 5 is read, so a row needs at least six cells, and cell 0 must be an
		// integer.
		string [] tempSplit = strData.Split(',');

		Table_Data.COUPON tempTable;
		tempTable.nIDX = int.Parse(tempSplit[0]);
		tempTable.strUpper = tempSplit[1];
		tempTable.strLower = tempSplit[2];
		tempTable.nAbrasive = int.Parse(tempSplit[3]);
		tempTable.nGold = int.Parse(tempSplit[4]);
		// nEnable is stored as the parsed integer; this parser does not check its range.
		tempTable.nEnable = int.Parse(tempSplit[5]);

		Table_Data.m_lstCoupon.Add(tempTable);
	}
}
