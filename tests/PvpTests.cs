/*
 * Plays PVP against the computer and checks the forge's reports to the Play Games platform.
 * Results are read from DataManager, PVPDataManager and the platform's recorded scores and
 * achievements.
 */
using GooglePlayGames;
using Xunit;

/// <summary>PVP, and the leaderboard and achievements.</summary>
public class PvpTests : GameTest
{
	[Fact]
	public void Pvp_warns_under_level_15_and_duels_the_computer_to_a_result()
	{
		// Sword index 13 gets the warning; once it is closed, index 19 enters PVP.
		Start_At_Forge(true, 13);
		Run("click MainGUI_Ctrl Evt_Btn_PvP");
		Assert.True(m_cScene.Get<MainGUI_Ctrl>().m_objPVPWarn_Wnd.active);
		Run("click MainGUI_Ctrl Evt_Btn_PVPWarn_Done");

		DataManager.Sword_Data.nSword_IDX = 19;
		DataManager.Set_Sword_Value();
		Run("click MainGUI_Ctrl Evt_Btn_PvP");
		Assert.Equal(DataManager.GAME_STATE.PVP, DataManager.m_nGameState);
		PVPGUI_Ctrl cPVP = m_cScene.Get<PVPGUI_Ctrl>();
		Run("wait 8");
		Assert.Contains(Language_Data.Req_Get_Language_Name(1, ref Language_Data.m_lstLanguageBoss), m_cScene.Get<PVP_FindPlayerGUI_Ctrl>().lb_Enermy_Inform.text);
		int nGold = DataManager.Point_Data.nGold_Point;
		Run("wait 120");
		Assert.True(cPVP.m_objWnd_StageClear.active);
		bool bWin = cPVP.m_texWin.gameObject.active;
		// A win both starts the PVP cool time and pays gold, while a loss does neither. Another
		// 120 seconds must pay nothing more.
		Assert.Equal(bWin, DataManager.Cool_Time.nPVP > 0);
		Assert.Equal(bWin, DataManager.Point_Data.nGold_Point > nGold);
		int nPaid = DataManager.Point_Data.nGold_Point;
		Run("wait 120");
		Assert.Equal(nPaid, DataManager.Point_Data.nGold_Point);
	}

	[Fact]
	public void Knockout_in_the_last_seconds_of_the_clock_pays_once()
	{
		Start_At_Forge(true, 19);
		Run("click MainGUI_Ctrl Evt_Btn_PvP", "wait 16");
		PVPGUI_Ctrl cPVP = m_cScene.Get<PVPGUI_Ctrl>();
		// The clock shortened to its last second, as with a fight that ran long.
		typeof(PVPGUI_Ctrl).GetField("m_nTimeLimit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(cPVP, 1);
		int nGold = DataManager.Point_Data.nGold_Point;
		PVPDataManager.m_nEnemyHP = 0;
		Run("click PVP_Ctrl Evt_Attack PLAYER", "wait 4");
		Assert.True(cPVP.m_texWin.gameObject.active);
		Assert.Equal(nGold + PVPDataManager.Get_PVP_Gold_Point(), DataManager.Point_Data.nGold_Point);
	}

	[Fact]
	public void Forging_reports_the_sword_leaderboard_and_achievements()
	{
		Start_At_Forge(true, 0);
		for (int i = 0; i < 12; i++)
			Run("touch 0 0", "release", "wait 0.1");
		Assert.True(PlayGamesPlatform.Instance.Scores.ContainsKey("YOUR_LEADERBOARD_ID_SWORD"));
		Assert.True(PlayGamesPlatform.Instance.Scores["YOUR_LEADERBOARD_ID_SWORD"] >= 10);
		Assert.NotEmpty(PlayGamesPlatform.Instance.Achievements);
	}
}
