/*
 * Restarts the scene in the same data folder to check three things: the title's language, what
 * survives a quit, and cool times counting down with game time.
 */
using Xunit;

/// <summary>The start, save and load, and the cool times.</summary>
public class StartSaveTests : GameTest
{
	[Fact]
	public void Start_shows_the_title_in_the_system_language()
	{
		Start();
		TitleGUI_Ctrl cTitle = m_cScene.Get<TitleGUI_Ctrl>();
		Assert.Equal(DataManager.GAME_STATE.TITLE, DataManager.m_nGameState);
		Assert.True(cTitle.gameObject.active);
		Assert.Equal("Start", cTitle.m_lbBtnStart.text);
		Assert.True(m_cScene.Get<Title_Ctrl>().gameObject.active);

		Start("Korean");
		Assert.Equal("시작하기", m_cScene.Get<TitleGUI_Ctrl>().m_lbBtnStart.text);
		Assert.True(m_cScene.Get<TitleGUI_Ctrl>().m_objTitleKor.active);

		// A language the files leave empty reads as English.
		Start("German");
		Assert.Equal("Start", m_cScene.Get<TitleGUI_Ctrl>().m_lbBtnStart.text);
	}

	[Fact]
	public void Play_survives_a_restart()
	{
		Start();
		// Skip and close leave the story done, and music is switched off before the quit.
		Run("click TitleGUI_Ctrl Evt_Btn_GameStart", "click StoryGUI_Ctrl Evt_Btn_Skip", "click StoryGUI_Ctrl Evt_Btn_Close", "click Setup_Ctrl Evt_Btn_Music");
		DataManager.Update_GoldPoint(1234);
		DataManager.Equipment_Data.nRing_LV = 2;
		Run("quit");

		Start();
		Assert.True(DataManager.Tutorial.bStoryDone);
		Assert.False(DataManager.Setup_Data.bMusic);
		// 1334 is the 1234 added on top of the 100 gold held at that point.
		Assert.Equal(1334, DataManager.Point_Data.nGold_Point);
		Assert.Equal(2, DataManager.Equipment_Data.nRing_LV);
	}

	[Fact]
	public void Cool_times_fall_each_second_of_game_time()
	{
		Start();
		DataManager.Cool_Time.nPVP = 10;
		DataManager.Cool_Time.nGold_Buff_Sec = 5;
		DataManager.Set_Boss_CoolTime(0);
		int nBoss = DataManager.Get_Boss_CoolTime(0);

		Run("wait 3");

		// Each cool time drops by one per second of wait, so 10 falls to 7 and 5 falls to 2. Five
		// more seconds stop the gold buff at 0 rather than -3.
		Assert.Equal(7, DataManager.Cool_Time.nPVP);
		Assert.Equal(2, DataManager.Cool_Time.nGold_Buff_Sec);
		Assert.Equal(nBoss - 3, DataManager.Get_Boss_CoolTime(0));
		Run("wait 5");
		Assert.Equal(0, DataManager.Cool_Time.nGold_Buff_Sec);
	}
}
