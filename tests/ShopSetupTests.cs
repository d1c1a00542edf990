/*
 * Covers paid purchases, coupons, the music setting, cloud save and reload, analytics sessions and
 * the speed check through the scene. The purchasing answer and the analytics events are read
 * through their test hooks.
 */
using IgaworksUnityAOS;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>The shop, setup and the cloud save, analytics and the speed-hack defence.</summary>
public class ShopSetupTests : GameTest
{
	private const string AD_SKIP_ROW = "Shop_Ctrl/m_Shop_Scroll_Grid/Shop_ScrollItem(Clone)#1";

	[Fact]
	public void Purchase_answered_unpaid_grants_nothing_and_paid_grants_the_item()
	{
		Start_At_Forge();
		Run("click MainGUI_Ctrl Evt_Btn_PageShop");
		Run("click " + AD_SKIP_ROW + " Evt_Btn_Purchase");
		Assert.False(DataManager.Shop_Data.bAD_SKIP);

		// The first click is answered unpaid and grants nothing. Only the click between these two
		// calls is answered paid.
		UnityPurchasing.AnswerPaidForTest(true);
		Run("click " + AD_SKIP_ROW + " Evt_Btn_Purchase");
		UnityPurchasing.AnswerPaidForTest(false);
		Assert.True(DataManager.Shop_Data.bAD_SKIP);
		Assert.Contains("buy", string.Join(" ", IgaworksUnityPluginAOS.Events));
	}

	[Fact]
	public void Coupon_pays_once_and_music_toggle_is_kept()
	{
		Start_At_Forge();
		int nGold = DataManager.Point_Data.nGold_Point;
		Run("click MainGUI_Ctrl Evt_Btn_PageSetup", "click Setup_Ctrl Evt_Btn_Coupon", "type Setup_Ctrl.m_lbCouponInput WELCOME", "click Setup_Ctrl Evt_Btn_Coupon_Done");
		Assert.Equal(nGold + Table_Data.m_lstCoupon[0].nGold, DataManager.Point_Data.nGold_Point);
		Run("click Setup_Ctrl Evt_Btn_Coupon", "type Setup_Ctrl.m_lbCouponInput WELCOME", "click Setup_Ctrl Evt_Btn_Coupon_Done");
		Assert.Equal(nGold + Table_Data.m_lstCoupon[0].nGold, DataManager.Point_Data.nGold_Point);

		// Quit saves and Start reloads from the same data folder, so the music setting and the
		// single used coupon must survive.
		Run("click Setup_Ctrl Evt_Btn_Music", "quit");
		Start();
		Assert.False(DataManager.Setup_Data.bMusic);
		Assert.Single(AddOnDataManager.USED_COUPON.m_lstCouponUsed);
	}

	[Fact]
	public void Cloud_load_brings_back_the_cloud_save()
	{
		Start_At_Forge();
		Run("click MainGUI_Ctrl Evt_Btn_PageSetup", "click Setup_Ctrl Evt_Btn_SaveData", "click Setup_Ctrl Evt_Btn_SaveData_OK");
		int nGold = DataManager.Point_Data.nGold_Point;
		// Gold added after the cloud save is lost on reload, which brings gold back to the saved
		// value.
		DataManager.Update_GoldPoint(5000);
		Run("click Setup_Ctrl Evt_Btn_ReloadData", "click Setup_Ctrl Evt_Btn_ReloadData_OK");
		Assert.Equal(nGold, DataManager.Point_Data.nGold_Point);
	}

	[Fact]
	public void Sessions_are_reported_to_analytics()
	{
		// The session count is read before Start, so its rise shows that Start opened a session;
		// quit must then close it.
		int nSessions = IgaworksUnityPluginAOS.Common.Sessions;
		Start();
		Run("wait 0.1");
		Assert.True(IgaworksUnityPluginAOS.Initialized);
		Assert.True(IgaworksUnityPluginAOS.Common.Sessions > nSessions);
		Run("quit");
		Assert.False(IgaworksUnityPluginAOS.Common.InSession);
	}

	[Fact]
	public void Speed_hack_quits_the_game()
	{
		Start();
		// At factor 1, five seconds pass without quitting; at factor 3, the same wait makes the
		// game quit.
		m_cScene.SpeedFactor = 1f;
		Run("wait 5");
		Assert.False(m_cScene.Quit);
		m_cScene.SpeedFactor = 3f;
		Run("wait 5");
		Assert.True(m_cScene.Quit);
	}
}
