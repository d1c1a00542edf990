/*
 * Walks the tutorial through forging, two skill purchases, a jewel merge and setting the jewel
 * into a hole, checking nTutorialStep after each. It then checks that the finished tutorial
 * survives a restart, and that the auto-forge buff icon appears.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>The tutorial and the buff icons.</summary>
public class TutorialTests : GameTest
{
	private const string SKILL_ROW = "SkillIncrease_Ctrl/m_Skill_Scroll_Grid/IncreaseSkill_ScrollItem(Clone)#";

	private void Drag(Vector3 vecFrom, Vector3 vecTo) =>
		Run(string.Format(CultureInfo.InvariantCulture, "drag {0} {1} {2} {3}", vecFrom.x, vecFrom.y, vecTo.x, vecTo.y), "release", "wait 1");

	[Fact]
	public void Tutorial_steps_follow_the_player_to_its_saved_reward()
	{
		Start();
		Run("click TitleGUI_Ctrl Evt_Btn_GameStart", "click StoryGUI_Ctrl Evt_Btn_Skip", "click StoryGUI_Ctrl Evt_Btn_Next");
		Assert.True(m_cScene.Get<TutorialGUI_Ctrl>().gameObject.active);
		// Forges by touch until the sword reaches level 2, with at most 200 touches.
		for (int i = 0; i < 200 && DataManager.Sword_Value.nLevel < 2; i++)
			Run("touch 0 0", "release", "wait 0.1");
		Assert.Equal(1, DataManager.Tutorial.nTutorialStep);

		Run("click MainGUI_Ctrl Evt_Btn_SKillIncrease", "click " + SKILL_ROW + "4 Evt_Btn_Purchace", "click " + SKILL_ROW + "2 Evt_Btn_Purchace");
		// The two purchases move the step from 1 to 4.
		Assert.Equal(4, DataManager.Tutorial.nTutorialStep);

		Run("click MainGUI_Ctrl Evt_Btn_PageClose", "click GUIManager Evt_Btn_Upgrade");
		Gem_Ctrl cGem = m_cScene.Get<Gem_Ctrl>();
		cGem.Req_Make_Gem_Test(Enum.GEM_KIND.DAMAGE);
		cGem.Req_Make_Gem_Test(Enum.GEM_KIND.DAMAGE);
		Run("wait 1");
		Assert.Equal(5, DataManager.Tutorial.nTutorialStep);
		Drag(cGem.m_lstGem[1].transform.position, cGem.m_lstGem[0].transform.position);
		Assert.Equal(6, DataManager.Tutorial.nTutorialStep);

		// The waits give the merge and the setting time to finish before the next drag and the
		// done flag are read.
		Run("wait 3");
		Drag(cGem.m_lstGem[0].transform.position, cGem.m_arrGemHole[0].transform.position);
		Assert.True(DataManager.Gem_Bonus.nDamage > 0);
		Run("wait 2");
		Assert.True(DataManager.Tutorial.bTutorialDone);
		Run("quit");
		Start();
		Assert.True(DataManager.Tutorial.bTutorialDone);
	}

	[Fact]
	public void Buff_icon_shows_while_the_auto_forge_runs()
	{
		Start_At_Forge(true);
		Buff_Object cBuff = m_cScene.Get<MainGUI_Ctrl>().m_cBuff_Auto_Forge;
		Assert.False(cBuff.gameObject.active);
		DataManager.Skill_Data.nAuto_Forge_LV = 1;
		DataManager.Set_Skill_Increase_Value();
		// The icon stays hidden until the auto forge has a level; two seconds after it gets one,
		// the icon shows.
		Run("wait 2");
		Assert.True(cBuff.gameObject.active);
	}
}
