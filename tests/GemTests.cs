/*
 * Drives the jewel screen through typed commands and checks dropping, merging, board capacity,
 * growth and holes against DataManager and Table_Data. To_Gem_Screen reaches the screen from the
 * forge with the tutorial done, and Drag moves a jewel from its world position, then waits for it
 * to settle. Jewels made by Req_Make_Gem_Test follow earlier ones in m_lstGem, so the indices a
 * test reads depend on the order of those calls.
 */
using UnityEngine;
using Xunit;

/// <summary>The jewels and the equipped values the sword view's dust reads, and the rules they rest on.</summary>
public class GemTests : GameTest
{
	private Gem_Ctrl To_Gem_Screen()
	{
		Start_At_Forge(true);
		Run("click GUIManager Evt_Btn_Upgrade");
		return m_cScene.Get<Gem_Ctrl>();
	}

	private void Drag(Gem_Object cGem, Vector3 vecTo)
	{
		Vector3 vecFrom = cGem.transform.position;
		// The invariant culture keeps a decimal point in the command whatever the device's number
		// format.
		Run(string.Format(System.Globalization.CultureInfo.InvariantCulture, "drag {0} {1} {2} {3}", vecFrom.x, vecFrom.y, vecTo.x, vecTo.y), "release", "wait 1");
	}

	[Fact]
	public void Jewels_drop_merge_equal_twins_and_set_into_their_hole()
	{
		Gem_Ctrl cGem = To_Gem_Screen();
		Assert.Equal(DataManager.GAME_STATE.GEM_UPGRADE, DataManager.m_nGameState);
		int nDrop = DataManager.Jewel_Data.nJewel_Drop_Cnt;
		Run("click GemGUI_Ctrl Evt_Btn_Make_Gem", "wait 1");
		Assert.Equal(nDrop - 1, DataManager.Jewel_Data.nJewel_Drop_Cnt);
		float fRecharge = m_cScene.Get<GemGUI_Ctrl>().m_sdGem_Recharge.value;
		Assert.True(fRecharge > 0f && fRecharge < 1f, "recharge slider " + fRecharge);
		Assert.Single(cGem.m_lstGem);

		cGem.Req_Make_Gem_Test(Enum.GEM_KIND.DAMAGE);
		cGem.Req_Make_Gem_Test(Enum.GEM_KIND.CRITICAL_RATE);
		cGem.Req_Make_Gem_Test(Enum.GEM_KIND.DAMAGE);
		Run("wait 1");
		// Indices 1 to 3 follow the dropped jewel at 0, so cFirst and cTwin are DAMAGE jewels and
		// cOther is not.
		Gem_Object cFirst = cGem.m_lstGem[1], cOther = cGem.m_lstGem[2], cTwin = cGem.m_lstGem[3];
		Drag(cOther, cFirst.transform.position);
		Assert.Equal(4, cGem.m_lstGem.Count);
		Drag(cTwin, cFirst.transform.position);
		// The odd kind leaves four jewels on the board; the twin merges, leaving three and a
		// DAMAGE jewel at level 2.
		Assert.Equal(3, cGem.m_lstGem.Count);
		Gem_Object cMerged = cGem.m_lstGem.Find(g => g.nGEM_KIND == Enum.GEM_KIND.DAMAGE && g.nGEM_LEVEL == 2);
		Assert.NotNull(cMerged);

		Drag(cMerged, cGem.m_arrGemHole[0].transform.position);
		Assert.True(cMerged.bEQUIPED);
		Assert.True(DataManager.Gem_Bonus.nDamage > 0);
		Assert.True(cGem.Req_Get_Equiped_Info(Enum.GEM_KIND.DAMAGE) > 0);
	}

	[Fact]
	public void Board_is_full_at_capacity()
	{
		Gem_Ctrl cGem = To_Gem_Screen();
		DataManager.Jewel_Data.nJewel_Drop_Cnt = 100;
		for (int i = 0; i < DataManager.Skill_Increase_Value.nCapacity_Max + 3; i++)
			Run("click GemGUI_Ctrl Evt_Btn_Make_Gem");
		Assert.Equal(DataManager.Skill_Increase_Value.nCapacity_Max, cGem.m_lstGem.Count);
	}

	[Fact]
	public void Merge_takes_only_a_free_twin_and_growth_jumps_up_to_the_last_level()
	{
		Gem_Ctrl cGem = To_Gem_Screen();
		cGem.Req_Make_Gem_Test(Enum.GEM_KIND.DAMAGE);
		cGem.Req_Make_Gem_Test(Enum.GEM_KIND.DAMAGE);
		Run("wait 1");
		Gem_Object cA = cGem.m_lstGem[0], cB = cGem.m_lstGem[1];
		// The call is refused for the wrong kind and for nGEM_LEVEL itself, and accepted for
		// nGEM_LEVEL - 1 of the same kind.
		Assert.False(cB.Req_Consume_Gem(Enum.GEM_KIND.CRITICAL_DMG, cA.nGEM_LEVEL - 1));
		Assert.False(cB.Req_Consume_Gem(Enum.GEM_KIND.DAMAGE, cA.nGEM_LEVEL));
		Assert.True(cB.Req_Consume_Gem(Enum.GEM_KIND.DAMAGE, cA.nGEM_LEVEL - 1));

		AddOnDataManager.bJEWEL_GROWTH_RATE = true;
		AddOnDataManager.bJEWEL_GROWTH_3 = true;
		DataManager.Skill_Data.nGrowth_Rate_LV = Table_Data.m_lstJewelSkill_Growth.Count - 1;
		DataManager.Set_Skill_Increase_Value();
		bool bJumped = false;
		for (int i = 0; i < 20; i++)
		{
			int nBefore = cA.nGEM_LEVEL;
			cA.Req_Combine_Gem();
			int nStep = cA.nGEM_LEVEL - nBefore;
			// With the growth rate at its last row and three-level growth on, each combine steps
			// by 1 or 3, or stops at the table's last level. Afterwards a jewel at that last level
			// is refused as a twin.
			Assert.True(nStep == 1 || nStep == 3 || cA.nGEM_LEVEL == Table_Data.m_lstJEWEL_Damage.Count);
			bJumped |= nStep == 3;
		}
		Assert.True(bJumped);
		Assert.Equal(Table_Data.m_lstJEWEL_Damage.Count, cA.nGEM_LEVEL);
		Assert.False(cA.Req_Consume_Gem(Enum.GEM_KIND.DAMAGE, cA.nGEM_LEVEL - 1));
	}

	[Fact]
	public void Holes_take_their_own_kind_when_open_and_cost_gold_to_empty()
	{
		Gem_Ctrl cGem = To_Gem_Screen();
		// Holes below nJewel_Hole_Cnt are open, so that index is the first locked hole. An
		// occupied hole refuses a second jewel, and emptying it costs the nGold of the level-4
		// row.
		GemHole_Object cRed = cGem.m_arrGemHole[0], cLocked = cGem.m_arrGemHole[DataManager.Jewel_Data.nJewel_Hole_Cnt];
		Assert.False(cRed.Req_Equip_Gem(Enum.GEM_KIND.CRITICAL_RATE, 0));
		Assert.False(cLocked.Req_Equip_Gem(Enum.GEM_KIND.DAMAGE, 0));
		Assert.True(cRed.Req_Equip_Gem(Enum.GEM_KIND.DAMAGE, 4));
		Assert.False(cRed.Req_Equip_Gem(Enum.GEM_KIND.DAMAGE, 4));
		Assert.Equal(Table_Data.m_lstJEWEL_Damage[4].nGold, cRed.Req_Get_RemoveGold());
	}
}
