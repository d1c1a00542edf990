using System.Collections.Generic;

/// <summary>
/// Data added after release: paid options from the shop, the hunt double attack, the review
/// prompt and the coupons already used. Saved with DataManager by SaveManager.
/// </summary>
public static class AddOnDataManager
{
	public static bool		bEXP_HAMMER;			// 최대 단조 확률
	public static bool		bHUNT_ATTACK_ON;		// 사냥 2배 공격 켜짐
	public static int		nHUNT_ATTACK;			// 1 : 사냥 2배 공격 구매함
	public static bool		bJEWEL_GROWTH_3;
	public static bool		bJEWEL_GROWTH_RATE;
	public static bool		bJEWEL_SLOT_OPEN;
	public static bool		bREVIEW;				// 리뷰 안내 이미 보임

	public static class USED_COUPON
	{
		// Table_Data.COUPON.nIDX
		public static List<int>	m_lstCouponUsed = new List<int>();
	}

	// 새 게임 값 (DataManager.New_Game)
	public static void Initialize()
	{
		bEXP_HAMMER			= false;
		bHUNT_ATTACK_ON		= false;
		nHUNT_ATTACK		= 0;
		bJEWEL_GROWTH_3		= false;
		bJEWEL_GROWTH_RATE	= false;
		bJEWEL_SLOT_OPEN	= false;
		bREVIEW				= false;
		USED_COUPON.m_lstCouponUsed = new List<int>();
	}
}
