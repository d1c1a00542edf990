/*
 * Opens each menu page from the forge by clicking its button and rows, then checks prices paid and
 * levels gained in DataManager and what the page or a buff icon shows. Row paths end in "#", so a
 * test appends the row's index in the scroll grid; EQUIP_ROW already carries row 0.
 */
using Xunit;

/// <summary>The quest, library, sword increase, skill increase and equipment pages, and the sword increase's double exp buff with its icon.</summary>
public class PageTests : GameTest
{
	private const string SWORD_ROW = "SwordIncerase_Ctrl/m_Increase_Scroll_Grid/IncreaseSword_ScrollItem(Clone)#";
	private const string SKILL_ROW = "SkillIncrease_Ctrl/m_Skill_Scroll_Grid/IncreaseSkill_ScrollItem(Clone)#";
	private const string EQUIP_ROW = "Equipment_Ctrl/m_Equipment_Scroll_Grid/Equipment_ScrollItem(Clone)#0";

	[Fact]
	public void Sword_increase_is_bought_with_its_price_and_refused_without()
	{
		Start_At_Forge();
		Run("click MainGUI_Ctrl Evt_Btn_SwordIncrease");
		int nDamage = DataManager.Sword_Increase_Value.nDamage;
		// With 100 gold, row 3 costs all of it, so gold reads 0. The second click then has no gold
		// to spend and leaves nDamage_LV as it was.
		DataManager.Point_Data.nGold_Point = 100;
		Run("click " + SWORD_ROW + "3 Evt_Btn_Purchace");
		Assert.Equal(0, DataManager.Point_Data.nGold_Point);
		Assert.True(DataManager.Sword_Increase_Value.nDamage > nDamage);
		int nLevel = DataManager.Sword_Increase_Data.nDamage_LV;
		Run("click " + SWORD_ROW + "3 Evt_Btn_Purchace");
		Assert.Equal(nLevel, DataManager.Sword_Increase_Data.nDamage_LV);

		DataManager.Point_Data.nGold_Point = 1000000;
		// At the table's last row, a purchase is refused even with a million gold, and no gold is
		// taken.
		DataManager.Sword_Increase_Data.nDamage_LV = Table_Data.m_lstSWORD_Increase_Attack.Count - 1;
		Run("click " + SWORD_ROW + "3 Evt_Btn_Purchace");
		Assert.Equal(Table_Data.m_lstSWORD_Increase_Attack.Count - 1, DataManager.Sword_Increase_Data.nDamage_LV);
		Assert.Equal(1000000, DataManager.Point_Data.nGold_Point);
	}

	[Fact]
	public void Skill_level_is_bought_with_gold()
	{
		Start_At_Forge();
		DataManager.Point_Data.nGold_Point = 1000;
		Run("click MainGUI_Ctrl Evt_Btn_SKillIncrease", "click " + SKILL_ROW + "4 Evt_Btn_Purchace");
		Assert.Equal(1, DataManager.Skill_Data.nDrop_Number_Max_LV);
		// Row 4 raises nDrop_Number_Max_LV to 1 and charges the price held in row 1 of its table.
		Assert.Equal(1000 - Table_Data.m_lstJewelSkill_Number[1].nPrice, DataManager.Point_Data.nGold_Point);
	}

	[Fact]
	public void Ad_row_refuses_a_click_in_its_cool_time()
	{
		Start_At_Forge(true);
		// Row 0 is the ad row: the first click starts its cool time, and "wait 6" lets that time
		// run on. A second click is then refused by the disabled button with the message shown,
		// and it pays nothing.
		Run("click MainGUI_Ctrl Evt_Btn_SKillIncrease", "click " + SKILL_ROW + "0 Evt_Btn_Purchace", "wait 6");
		int nGold = DataManager.Point_Data.nGold_Point;
		Assert.Equal("refused: IncreaseSkill_ScrollItem.m_btnPurchase is disabled\n", Run("click " + SKILL_ROW + "0 Evt_Btn_Purchace"));
		Run("wait 6");
		Assert.Equal(nGold, DataManager.Point_Data.nGold_Point);
	}

	[Fact]
	public void Equipment_takes_300_abrasive_for_a_level()
	{
		Start_At_Forge();
		DataManager.Point_Data.nAbrasive_Point = 350;
		Run("click MainGUI_Ctrl Evt_Btn_Equipmnet", "click " + EQUIP_ROW + " Evt_Btn_Purchase");
		// 350 - 300 = 50, paying for one level of one piece, as the sum of the seven levels
		// checks.
		Assert.Equal(50, DataManager.Point_Data.nAbrasive_Point);
		DataManager.EQUIPMENT_DATA stEquip = DataManager.Equipment_Data;
		Assert.Equal(1, stEquip.nHelmet_LV + stEquip.nArmor_LV + stEquip.nGloves_LV + stEquip.nBoots_LV + stEquip.nNecklace_LV + stEquip.nEarring_LV + stEquip.nRing_LV);
		// Purchase row, split header and the piece bought stand one cell apart.
		float fCell = m_cScene.Get<Equipment_Ctrl>().m_Equipment_Scroll_Grid.GetComponent<UIGrid>().cellHeight;
		for (int i = 0; i < 3; i++)
			Assert.Equal(-i * fCell, m_cScene.Find(EQUIP_ROW.Replace("#0", "#" + i)).transform.localPosition.y);
	}

	[Fact]
	public void Earring_and_ring_raise_the_gold_gained()
	{
		Start_At_Forge();
		DataManager.Equipment_Data.nEarring_LV = 1;
		DataManager.Equipment_Data.nRing_LV = 1;
		DataManager.Set_Equipment_Value();
		float fPercent = Table_Data.m_lstEquipment_Earring[1].fValue_2 + Table_Data.m_lstEquipment_Ring[1].fValue_2;
		int nGold = DataManager.Point_Data.nGold_Point;
		// Update_GoldBuffPoint both returns and adds 1000 raised by the two percents. If they
		// summed to 50, both sides would read (int)(1000 × 1.5) = 1500.
		Assert.Equal((int)(1000 * (1 + fPercent / 100)), DataManager.Update_GoldBuffPoint(1000));
		Assert.Equal(nGold + (int)(1000 * (1 + fPercent / 100)), DataManager.Point_Data.nGold_Point);
	}

	[Fact]
	public void Auto_abrasive_gains_one_every_interval_and_its_icon_counts_down()
	{
		Start_At_Forge(true);
		DataManager.Point_Data.nAbrasive_Point = 100;
		Run("click MainGUI_Ctrl Evt_Btn_SKillIncrease", "click " + SKILL_ROW + "14 Evt_Btn_Purchace", "click MainGUI_Ctrl Evt_Btn_PageClose", "wait 1");
		Assert.Equal(1, DataManager.Skill_Data.nAuto_Abrasive_LV);
		int nAbrasive = DataManager.Point_Data.nAbrasive_Point;
		// After 30 seconds nothing has been gained yet, and the icon shows the seconds left as
		// "00:" plus two digits, so 5 reads "00:05". The next 31 seconds bring exactly one
		// abrasive.
		Run("wait 30");
		Assert.Equal(nAbrasive, DataManager.Point_Data.nAbrasive_Point);
		Assert.Equal("00:" + DataManager.Cool_Time.nAuto_Abrasive_Sec.ToString("00"), m_cScene.Get<MainGUI_Ctrl>().m_cBuff_Auto_Abrasive.m_lbTime.text);
		Run("wait 31");
		Assert.Equal(nAbrasive + 1, DataManager.Point_Data.nAbrasive_Point);
	}

	[Fact]
	public void Forging_fills_a_quest_that_pays_once()
	{
		Start_At_Forge();
		DataManager.Quest_List.m_arrQuestValue[(int)Enum.QUEST_VALUE.FORGE] = Table_Data.m_lstQuest[0].ClearValue;
		Run("click MainGUI_Ctrl Evt_Btn_Quest");
		int nAbrasive = DataManager.Point_Data.nAbrasive_Point;
		Run("click Quest_Ctrl Evt_Btn_GetPointAll");
		Assert.Equal(nAbrasive + Table_Data.m_lstQuest[0].GemPoint, DataManager.Point_Data.nAbrasive_Point);
		// A claimed quest pays its GemPoint in abrasive once; claiming all a second time adds
		// nothing.
		Run("click Quest_Ctrl Evt_Btn_GetPointAll");
		Assert.Equal(nAbrasive + Table_Data.m_lstQuest[0].GemPoint, DataManager.Point_Data.nAbrasive_Point);
	}

	[Fact]
	public void Library_shows_swords_up_to_the_level()
	{
		Start_At_Forge();
		Run("click MainGUI_Ctrl Evt_Btn_Library");
		Assert.Contains("1 / 30", m_cScene.Show());
	}

	[Fact]
	public void Exp_double_buff_by_ad_shows_its_icon_until_it_ends()
	{
		Start_At_Forge(true);
		Run("click MainGUI_Ctrl Evt_Btn_SwordIncrease", "click " + SWORD_ROW + "1 Evt_Btn_Purchace", "wait 6");
		Assert.True(DataManager.Cool_Time.nExp_Buff_Sec > 0);
		Run("click MainGUI_Ctrl Evt_Btn_PageClose", "wait 1");
		Assert.NotEqual("00:00", m_cScene.Get<AD_Buf_Ctrl>().m_lbExpBuf_Time.text);
		// 700 seconds is long enough for the buff to run out, taking nExp_Buff_Sec to 0.
		Run("wait 700");
		Assert.Equal(0, DataManager.Cool_Time.nExp_Buff_Sec);
	}
}
