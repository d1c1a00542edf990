using UnityEngine;
using Xunit;

/// <summary>Jobs 7 (jewels) and 8 (the sword view's dust), and the rules they rest on.</summary>
public class GemTests : GameTest
{
	private Gem_Ctrl To_Gem_Screen()
	{
		Start();
		DataManager.Tutorial.bStoryDone = true;
		DataManager.Tutorial.bTutorialDone = true;
		Run("click TitleGUI_Ctrl Evt_Btn_GameStart", "click GUIManager Evt_Btn_Upgrade");
		return m_cScene.Get<Gem_Ctrl>();
	}

	private void Drag(Gem_Object cGem, Vector3 vecTo)
	{
		Vector3 vecFrom = cGem.transform.position;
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
		Assert.Single(cGem.m_lstGem);

		cGem.Req_Make_Gem_Test(Enum.GEM_KIND.DAMAGE);
		cGem.Req_Make_Gem_Test(Enum.GEM_KIND.CRITICAL_RATE);
		cGem.Req_Make_Gem_Test(Enum.GEM_KIND.DAMAGE);
		Run("wait 1");
		Gem_Object cFirst = cGem.m_lstGem[1], cOther = cGem.m_lstGem[2], cTwin = cGem.m_lstGem[3];
		Drag(cOther, cFirst.transform.position);
		Assert.Equal(4, cGem.m_lstGem.Count);
		Drag(cTwin, cFirst.transform.position);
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
}
