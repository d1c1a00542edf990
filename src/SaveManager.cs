/*
 * Saves and loads the game through one JSON file. SaveData_All first copies the board's jewels
 * into m_lstGem_Record, then gathers the DataManager groups, the AddOnDataManager flags, the used
 * coupons and those records into one SAVE_DATA. LoadData_All resets to DataManager.New_Game, reads
 * the file and copies every group back, resizing the two count-bound arrays and replacing null
 * lists with empty ones. m_lstGem_Record is shared between the two methods: a save refreshes it
 * from the board only when m_cGem_Ctrl and its list are set, otherwise it writes the records
 * already held, such as the ones last loaded.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

/// <summary>
/// Saves everything play changes in one file, Application.persistentDataPath/SaveData.json: the
/// DataManager groups, the boss cool times, AddOnDataManager and the jewels of Gem_Ctrl's board
/// (written to a temporary file, then moved over the old one). LoadData_All puts the new-game
/// values first and the saved ones over them.
/// </summary>
public static class SaveManager
{
	public const string FILE_NAME = "SaveData.json";

	// 보석 하나 (Gem_Object.Initialize(kind, level, equipped, equippedIdx, bonus) 로 되살린다)
	public struct GEM_RECORD
	{
		public Enum.GEM_KIND	nKind;
		public int				nLevel;
		public bool				bEquiped;
		public int				nEquiped_IDX;
		public float			fEquiped_Bonus;
	}

	// 파일의 내용
	class SAVE_DATA
	{
		/// <summary>
		/// Each save writes 1 here; LoadData_All does not read it.
		/// </summary>
		public int										nVersion = 1;
		public DataManager.SWORD_DATA					Sword_Data;
		public DataManager.SWORD_INCREASE_DATA			Sword_Increase_Data;
		public DataManager.EQUIPMENT_DATA				Equipment_Data;
		public DataManager.GEM_BONUS					Gem_Bonus;
		public DataManager.JEWEL_DATA					Jewel_Data;
		public DataManager.POINT_DATA					Point_Data;
		public DataManager.COOL_TIME					Cool_Time;
		public DataManager.SKILL_DATA					Skill_Data;
		public DataManager.SKILL_BUFF_STATE				Skill_Buff_State;
		public DataManager.SHOP_DATA					Shop_Data;
		public DataManager.SETUP_DATA					Setup_Data;
		public DataManager.TUTORIAL						Tutorial;
		public DataManager.UNLOCK						UnLock;
		public DataManager.QUEST_LIST					Quest_List;
		public DataManager.READER_BOARD					ReaderBoard;
		/// <summary>
		/// Kept apart from Cool_Time. On load it is refitted to DataManager.BOSS_COUNT entries.
		/// </summary>
		public int[]									Boss_CoolTime;

		public bool										bEXP_HAMMER;
		public bool										bHUNT_ATTACK_ON;
		public int										nHUNT_ATTACK;
		public bool										bJEWEL_GROWTH_3;
		public bool										bJEWEL_GROWTH_RATE;
		public bool										bJEWEL_SLOT_OPEN;
		public bool										bREVIEW;
		public List<int>								Coupon_Used;

		public List<GEM_RECORD>							Gem;
	}

	/// <summary>
	/// IncludeFields is needed because SAVE_DATA and GEM_RECORD hold only public fields, which
	/// System.Text.Json skips by default. The named-literal setting lets NaN or Infinity floats be
	/// written and read as strings instead of throwing.
	/// </summary>
	static readonly JsonSerializerOptions s_stOptions = new JsonSerializerOptions
	{
		IncludeFields		= true,
		WriteIndented		= true,
		NumberHandling		= JsonNumberHandling.AllowNamedFloatingPointLiterals,
	};

	// 보석판 (MainManager 가 시작할 때 넘겨준다). 저장할 때 m_lstGem 의 보석을 기록한다
	public static Gem_Ctrl				m_cGem_Ctrl;

	// 불러온 (또는 마지막으로 저장한) 보석 기록: Gem_Ctrl 이 보석판을 되살릴 때 쓴다
	public static List<GEM_RECORD>		m_lstGem_Record = new List<GEM_RECORD>();

	public static string Req_Get_FilePath()
	{
		return Path.Combine(Application.persistentDataPath, FILE_NAME);
	}

	public static void SaveData_All()
	{
		// Runs before the record list is taken below, so Gem holds the board as it is now rather
		// than as it was at the last load.
		Update_Gem_Record();

		SAVE_DATA stData = new SAVE_DATA
		{
			Sword_Data				= DataManager.Sword_Data,
			Sword_Increase_Data		= DataManager.Sword_Increase_Data,
			Equipment_Data			= DataManager.Equipment_Data,
			Gem_Bonus				= DataManager.Gem_Bonus,
			Jewel_Data				= DataManager.Jewel_Data,
			Point_Data				= DataManager.Point_Data,
			Cool_Time				= DataManager.Cool_Time,
			Skill_Data				= DataManager.Skill_Data,
			Skill_Buff_State		= DataManager.Skill_Buff_State,
			Shop_Data				= DataManager.Shop_Data,
			Setup_Data				= DataManager.Setup_Data,
			Tutorial				= DataManager.Tutorial,
			UnLock					= DataManager.UnLock,
			Quest_List				= DataManager.Quest_List,
			ReaderBoard				= DataManager.ReaderBoard,
			Boss_CoolTime			= DataManager.m_arrBoss_CoolTime,

			bEXP_HAMMER				= AddOnDataManager.bEXP_HAMMER,
			bHUNT_ATTACK_ON			= AddOnDataManager.bHUNT_ATTACK_ON,
			nHUNT_ATTACK			= AddOnDataManager.nHUNT_ATTACK,
			bJEWEL_GROWTH_3			= AddOnDataManager.bJEWEL_GROWTH_3,
			bJEWEL_GROWTH_RATE		= AddOnDataManager.bJEWEL_GROWTH_RATE,
			bJEWEL_SLOT_OPEN		= AddOnDataManager.bJEWEL_SLOT_OPEN,
			bREVIEW					= AddOnDataManager.bREVIEW,
			Coupon_Used				= AddOnDataManager.USED_COUPON.m_lstCouponUsed,

			Gem						= m_lstGem_Record,
		};

		string strPath = Req_Get_FilePath();
		// The JSON goes to a side file first, and the move then replaces the old save in one step,
		// so a failed write does not leave a half-written SaveData.json. Any exception is only
		// logged, so the caller cannot tell that the save failed.
		string strTemp = strPath + ".tmp";

		try
		{
			File.WriteAllText(strTemp, JsonSerializer.Serialize(stData, s_stOptions));
			File.Move(strTemp, strPath, true);
		}
		catch (System.Exception e)
		{
			Debug.Log("[SAVE] " + strPath + ": " + e.Message);
		}
	}

	// 새 게임 값을 넣고, 저장 파일이 있으면 그 값을 덮는다. 저장 파일이 있었으면 true
	public static bool LoadData_All()
	{
		// Runs before any check, so every false return leaves a fresh new game in DataManager and
		// an empty jewel record list.
		DataManager.New_Game();
		m_lstGem_Record = new List<GEM_RECORD>();

		string strPath = Req_Get_FilePath();
		if (File.Exists(strPath) == false)
			return false;

		SAVE_DATA stData;
		try
		{
			// An unreadable file or malformed JSON lands in the catch and counts as no save.
			stData = JsonSerializer.Deserialize<SAVE_DATA>(File.ReadAllText(strPath), s_stOptions);
		}
		catch (System.Exception e)
		{
			Debug.Log("[LOAD] " + strPath + ": " + e.Message);
			return false;
		}

		// A file holding the JSON literal null deserializes to null.
		if (stData == null)
			return false;

		// The assignments are unconditional, so a group missing from the file comes back as its
		// type's default value, not as the New_Game value.
		DataManager.Sword_Data				= stData.Sword_Data;
		DataManager.Sword_Increase_Data		= stData.Sword_Increase_Data;
		DataManager.Equipment_Data			= stData.Equipment_Data;
		DataManager.Gem_Bonus				= stData.Gem_Bonus;
		DataManager.Jewel_Data				= stData.Jewel_Data;
		DataManager.Point_Data				= stData.Point_Data;
		DataManager.Cool_Time				= stData.Cool_Time;
		DataManager.Skill_Data				= stData.Skill_Data;
		DataManager.Skill_Buff_State		= stData.Skill_Buff_State;
		DataManager.Shop_Data				= stData.Shop_Data;
		DataManager.Setup_Data				= stData.Setup_Data;
		DataManager.Tutorial				= stData.Tutorial;
		DataManager.UnLock					= stData.UnLock;
		DataManager.Quest_List				= stData.Quest_List;
		DataManager.ReaderBoard				= stData.ReaderBoard;

		// 길이가 달라진 배열 (테이블이 바뀐 경우) 은 새 길이로 옮긴다
		DataManager.Quest_List.m_arrQuestValue	= Resize(stData.Quest_List.m_arrQuestValue, DataManager.Get_Quest_Count());
		// A missing Boss_CoolTime becomes an all-zero array of BOSS_COUNT entries.
		DataManager.m_arrBoss_CoolTime			= Resize(stData.Boss_CoolTime, DataManager.BOSS_COUNT);

		AddOnDataManager.bEXP_HAMMER		= stData.bEXP_HAMMER;
		AddOnDataManager.bHUNT_ATTACK_ON	= stData.bHUNT_ATTACK_ON;
		AddOnDataManager.nHUNT_ATTACK		= stData.nHUNT_ATTACK;
		AddOnDataManager.bJEWEL_GROWTH_3	= stData.bJEWEL_GROWTH_3;
		AddOnDataManager.bJEWEL_GROWTH_RATE	= stData.bJEWEL_GROWTH_RATE;
		AddOnDataManager.bJEWEL_SLOT_OPEN	= stData.bJEWEL_SLOT_OPEN;
		AddOnDataManager.bREVIEW			= stData.bREVIEW;
		// Older or hand-edited files may lack these lists; empty lists keep later calls off null.
		AddOnDataManager.USED_COUPON.m_lstCouponUsed = stData.Coupon_Used ?? new List<int>();

		m_lstGem_Record = stData.Gem ?? new List<GEM_RECORD>();

		return true;
	}

	// 보석판에 있는 보석을 기록으로
	static void Update_Gem_Record()
	{
		// With no board, the records held so far are left as they are.
		if (m_cGem_Ctrl == null || m_cGem_Ctrl.m_lstGem == null)
			return;

		List<GEM_RECORD> lstRecord = new List<GEM_RECORD>();
		foreach (Gem_Object cGem in m_cGem_Ctrl.m_lstGem)
		{
			// Null entries are skipped, so the record count can be smaller than the board's list.
			if (cGem == null)
				continue;

			lstRecord.Add(new GEM_RECORD
			{
				nKind			= cGem.nGEM_KIND,
				nLevel			= cGem.nGEM_LEVEL,
				bEquiped		= cGem.bEQUIPED,
				nEquiped_IDX	= cGem.nEQUIPED_IDX,
				fEquiped_Bonus	= cGem.fEQUIPED_BONUS,
			});
		}
		// Replaces the records instead of appending to them, so repeated saves do not duplicate
		// jewels.
		m_lstGem_Record = lstRecord;
	}

	/// <summary>
	/// Returns a new zero-filled array of nCount entries and copies over as many leading values as
	/// fit. Example: 12 saved values and nCount 15 give those 12 followed by 3 zeros; with nCount
	/// 10 the last 2 values are dropped. A null input gives all zeros.
	/// </summary>
	static int[] Resize(int[] arrValue, int nCount)
	{
		int[] arrNew = new int[nCount];
		if (arrValue != null)
			System.Array.Copy(arrValue, arrNew, System.Math.Min(arrValue.Length, nCount));
		return arrNew;
	}
}
