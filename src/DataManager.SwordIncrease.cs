/// <summary>
/// The sword increase page's part of DataManager: the levels bought for each sword stat, the
/// values they give (Sword_Increase_Value, from the Table_Data.m_lstSWORD_Increase_* and
/// m_lstSWORD_Extra_* tables), and the gold and exp double buffs.
/// </summary>
public static partial class DataManager
{
	// 검 강화 레벨 (표의 줄 번호, 0 = 강화 없음)
	public struct SWORD_INCREASE_DATA
	{
		public int		nDamage_LV;
		public int		nCriticalDmg_LV;
		public int		nCriticalRate_LV;
		public int		nStamina_LV;
		public int		nRange_LV;
		public int		nExtra_Damage_LV;
		public int		nExtra_CriticalDmg_LV;
		public int		nExtra_CriticalRate_LV;
		public int		nExtra_Stamina_LV;
		public int		nExtra_Range_LV;
	}

	// 광고 보상: 골드 2배, 경험치 2배 버프 시간 (초)
	public const int	GOLD_BUFF_SEC		= 600;
	public const int	EXP_BUFF_SEC		= 600;

	public static SWORD_INCREASE_DATA	Sword_Increase_Data;

	// 검 강화 레벨의 값 (IncreaseSword_ScrollItem 이 보여주는 표의 fValue)
	public static void Set_Sword_Increase_Value()
	{
		Sword_Increase_Value.nDamage				= (int)Get_Value(Table_Data.m_lstSWORD_Increase_Attack,		Sword_Increase_Data.nDamage_LV);
		Sword_Increase_Value.nCriticalDmg			= (int)Get_Value(Table_Data.m_lstSWORD_Increase_CD,			Sword_Increase_Data.nCriticalDmg_LV);
		Sword_Increase_Value.fCriticalRate			= Get_Value(Table_Data.m_lstSWORD_Increase_CR,				Sword_Increase_Data.nCriticalRate_LV);
		Sword_Increase_Value.fStamina				= Get_Value(Table_Data.m_lstSWORD_Increase_Stamina,			Sword_Increase_Data.nStamina_LV);
		Sword_Increase_Value.nExtra_Damage			= (int)Get_Value(Table_Data.m_lstSWORD_Extra_Attack,		Sword_Increase_Data.nExtra_Damage_LV);
		Sword_Increase_Value.nExtra_CriticalDmg		= (int)Get_Value(Table_Data.m_lstSWORD_Extra_CD,			Sword_Increase_Data.nExtra_CriticalDmg_LV);
		Sword_Increase_Value.fExtra_CriticalRate	= Get_Value(Table_Data.m_lstSWORD_Extra_CR,					Sword_Increase_Data.nExtra_CriticalRate_LV);
		Sword_Increase_Value.fExtra_Stamina			= Get_Value(Table_Data.m_lstSWORD_Extra_Stamina,			Sword_Increase_Data.nExtra_Stamina_LV);
	}

	// 사정거리 증가: 기본 + 추가 (SWORD_INCREASE_VALUE 에는 자리가 없다)
	public static float Get_Sword_Range()
	{
		return Get_Value(Table_Data.m_lstSWORD_Increase_Range, Sword_Increase_Data.nRange_LV)
			+ Get_Value(Table_Data.m_lstSWORD_Extra_Range, Sword_Increase_Data.nExtra_Range_LV);
	}

	// 골드 2배 시작 (광고 보상, 광고 스킵이면 바로)
	public static void Set_Gold_Buff()
	{
		Cool_Time.nGold_Buff_Sec = GOLD_BUFF_SEC;
		Update_GUI();
	}

	// 경험치 2배 시작 (광고 보상, 광고 스킵이면 바로)
	public static void Set_Exp_Buff()
	{
		Cool_Time.nExp_Buff_Sec = EXP_BUFF_SEC;
		Update_GUI();
	}
}
