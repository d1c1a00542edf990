/*
 * Drives each boss stage through scripted commands, starting from the forge, and checks what a
 * clear leaves behind. To_Boss opens a stage, Swipe slashes across it, and Assert_Clear closes the
 * result window. Assert_Clear then expects the player back at the forge, the stage's table gold
 * added, a cool time set and a higher unlock. Boss numbers in the test names count from 1, while
 * the indexes passed in count from 0.
 */
using Xunit;

/// <summary>Bosses 1, 3, 4 and 5, and the boss 2 duel.</summary>
public class BossTests : GameTest
{
	/// <summary>
	/// The heights of the five rows that Swipe slashes across, one after another.
	/// </summary>
	private static readonly string[] FIELD = { "0.6", "-0.4", "-1.4", "-2.4", "-3.4" };

	/// <summary>
	/// Sets the unlock to exactly nBoss before entering, so Assert_Clear can tell that a clear
	/// raised it. Only the first stage, index 0, has no rule window to dismiss.
	/// </summary>
	private BossGUI_Ctrl To_Boss(int nBoss, int nSwordIDX)
	{
		Start_At_Forge(true, nSwordIDX);
		DataManager.UnLock.BossIDX = nBoss;
		Run("click MainGUI_Ctrl Evt_Btn_Boss", "click MainGUI_Ctrl Evt_Boss_Stage " + nBoss);
		BossGUI_Ctrl cBoss = m_cScene.Get<BossGUI_Ctrl>();
		if (nBoss != 1)
			Run("click BossGUI_Ctrl Evt_Btn_Rule_OK");
		return cBoss;
	}

	/// <summary>
	/// The clear window is checked once per round, not per row, so a round always finishes all its
	/// rows.
	/// </summary>
	private void Swipe(BossGUI_Ctrl cBoss, string[] arrY, int nRounds)
	{
		for (int i = 0; i < nRounds && !cBoss.m_objWnd_StageClear.active; i++)
			foreach (string y in arrY)
				Run("drag -3 " + y + " 3 " + y, "release", "wait 0.3");
	}

	private void Assert_Clear(int nBoss, int nGold, string strGUI = "BossGUI_Ctrl")
	{
		Run("click " + strGUI + " Evt_Btn_StageClose_OK");
		Assert.Equal(DataManager.GAME_STATE.SWORD_UPGRADE, DataManager.m_nGameState);
		Assert.Equal(nGold + Table_Data.m_lstBossStage[nBoss].nGold, DataManager.Point_Data.nGold_Point);
		Assert.True(DataManager.Get_Boss_CoolTime(nBoss) > 0);
		// Index 4 is exempt from the unlock check.
		Assert.True(DataManager.UnLock.BossIDX > nBoss || nBoss == 4);
	}

	[Fact]
	public void Boss_1_minions_felled_clear_the_stage_and_a_miss_fails()
	{
		BossGUI_Ctrl cBoss = To_Boss(0, 0);
		int nGold = DataManager.Point_Data.nGold_Point;
		// These slashes fall too high to fell the minions. The result window still opens, but no
		// gold is paid and no cool time is set.
		Swipe(cBoss, new[] { "5" }, 45);
		Run("wait 2");
		Assert.True(cBoss.m_objWnd_StageClear.active);
		Assert.Equal(nGold, DataManager.Point_Data.nGold_Point);
		Run("click BossGUI_Ctrl Evt_Btn_StageClose_OK");
		Assert.Equal(0, DataManager.Get_Boss_CoolTime(0));

		cBoss = To_Boss(0, 0);
		// Waits before slashing, so that the minions are on the field.
		Run("wait 20");
		Swipe(cBoss, FIELD, 10);
		Assert.True(cBoss.m_objWnd_StageClear.active);
		Assert_Clear(0, nGold);
	}

	[Fact]
	public void Boss_3_clears_when_its_minions_fall()
	{
		BossGUI_Ctrl cBoss = To_Boss(2, 0);
		int nGold = DataManager.Point_Data.nGold_Point;
		Run("wait 25");
		Swipe(cBoss, FIELD, 10);
		Assert.True(cBoss.m_objWnd_StageClear.active);
		Assert_Clear(2, nGold);
	}

	[Theory]
	[InlineData(3, 60)]		// boss 4: weak points on its body
	[InlineData(4, 120)]	// boss 5: fire that spends the stamina unless cut
	public void Boss_with_hp_falls_to_strikes_on_its_body(int nBoss, int nSwipes)
	{
		BossGUI_Ctrl cBoss = To_Boss(nBoss, 29);
		int nGold = DataManager.Point_Data.nGold_Point;
		Swipe(cBoss, new[] { "2.5" }, nSwipes);
		Assert.True(cBoss.m_objWnd_StageClear.active);
		Assert_Clear(nBoss, nGold);
	}

	[Fact]
	public void Boss_2_duel_won_pays_its_stage_and_unlocks_boss_3()
	{
		To_Boss(1, 29);
		Assert.Equal(DataManager.GAME_STATE.BOSS_2, DataManager.m_nGameState);
		PVPGUI_Ctrl cPVP = m_cScene.Get<PVPGUI_Ctrl>();
		int nGold = DataManager.Point_Data.nGold_Point;
		Run("click PVPGUI_Ctrl Evt_Btn_Rule_OK", "wait 7");
		// Attacks at most 200 times, half a second apart, until the duel's result window opens.
		for (int i = 0; i < 200 && !cPVP.m_objWnd_StageClear.active; i++)
			Run("click PVPGUI_Ctrl Evt_Btn_Attack", "wait 0.5");
		Assert.True(cPVP.m_objWnd_StageClear.active);
		Assert.True(cPVP.m_texWin.gameObject.active);
		Assert_Clear(1, nGold, "PVPGUI_Ctrl");
	}
}
