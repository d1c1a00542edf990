/*
 * Plays the title, the story and the forge through scripted clicks, touches, waits and keys, and
 * checks the game state, the exp, the gold and the flags they change. To_Forge steps from the
 * title through the story, and Tap forges with touches at the origin. Some tests restart to show
 * what persists between runs.
 */
using System.IO;
using Xunit;

/// <summary>The title, the story, the forge, fever and jewel time, the auto forge, the sword view and the back key.</summary>
public class ForgeTests : GameTest
{
	private void To_Forge() => Run("click TitleGUI_Ctrl Evt_Btn_GameStart", "click StoryGUI_Ctrl Evt_Btn_Skip", "click StoryGUI_Ctrl Evt_Btn_Next");

	/// <summary>
	/// Each tap is a touch at the origin, a release and a tenth of a second's wait.
	/// </summary>
	private void Tap(int nCount)
	{
		for (int i = 0; i < nCount; i++)
			Run("touch 0 0", "release", "wait 0.1");
	}

	[Fact]
	public void Title_plays_its_music_and_shows_the_sword_fan()
	{
		Start();
		Sound_Manager cSound = m_cScene.Get<Sound_Manager>();
		Assert.Equal("Music/TITLE", cSound.m_asMusic.clip.name);
		Assert.True(cSound.m_asMusic.isPlaying);
		Assert.True(m_cScene.Get<Title_Ctrl>().gameObject.active);
	}

	[Fact]
	public void Story_pages_lead_to_the_forge_once()
	{
		Start();
		StoryGUI_Ctrl cStory = m_cScene.Get<StoryGUI_Ctrl>();
		Run("click TitleGUI_Ctrl Evt_Btn_GameStart");
		Assert.True(cStory.m_objPage_1.active);
		Run("click StoryGUI_Ctrl Evt_Btn_Next", "click StoryGUI_Ctrl Evt_Btn_Next");
		Assert.True(cStory.m_objPage_3.active);
		Run("click StoryGUI_Ctrl Evt_Btn_Next");
		Assert.False(cStory.gameObject.active);
		Assert.Equal(DataManager.GAME_STATE.SWORD_UPGRADE, DataManager.m_nGameState);
		Run("quit");

		// The second start finds the story already seen, so starting the game goes straight to the
		// forge.
		Start();
		Run("click TitleGUI_Ctrl Evt_Btn_GameStart");
		Assert.False(m_cScene.Get<StoryGUI_Ctrl>().gameObject.active);
		Assert.Equal(DataManager.GAME_STATE.SWORD_UPGRADE, DataManager.m_nGameState);
	}

	[Fact]
	public void Forging_raises_exp_and_a_level_up_opens_the_object_view()
	{
		Start();
		To_Forge();
		Tap(3);
		Assert.True(DataManager.Sword_Data.nSword_EXP > 0);
		// Taps one at a time, capped at 200, until level 2 is reached.
		for (int i = 0; i < 200 && DataManager.Sword_Value.nLevel < 2; i++)
			Tap(1);
		Assert.Equal(2, DataManager.Sword_Value.nLevel);
		Assert.True(m_cScene.Get<ObjectView_Ctrl>().gameObject.active);
	}

	[Fact]
	public void Touch_on_an_open_page_does_not_forge()
	{
		Start_At_Forge(true);
		// With the skill page open, two taps give no exp. After the page closes, a single tap
		// does.
		Run("click MainGUI_Ctrl Evt_Btn_SKillIncrease", "touch 0 0", "release", "touch 0 0", "release", "wait 1");
		Assert.Equal(0, DataManager.Sword_Data.nSword_EXP);
		Run("click MainGUI_Ctrl Evt_Btn_PageClose", "touch 0 0", "release", "wait 1");
		Assert.True(DataManager.Sword_Data.nSword_EXP > 0);
	}

	[Fact]
	public void Full_fever_gives_gold_and_jewel_time_adds_exp()
	{
		Start();
		To_Forge();
		// Preset so that the single tap below turns on both fever and jewel time, as the asserts
		// after it require.
		DataManager.Sword_Data.fSword_Fever = 695f;
		int nGold = DataManager.Point_Data.nGold_Point;
		Tap(1);
		Assert.True(DataManager.m_bFeverTime);
		Assert.True(DataManager.m_bJewelTime);
		int nExp = DataManager.Sword_Data.nSword_EXP;
		Run("wait 5");
		Assert.False(DataManager.m_bJewelTime);
		// Either condition passes, since the extra exp may already have ended in a level up.
		Assert.True(DataManager.Sword_Data.nSword_EXP > nExp || DataManager.Sword_Value.nLevel > 1);
		Tap(2);
		Assert.True(DataManager.Point_Data.nGold_Point > nGold);
	}

	[Fact]
	public void Auto_forge_hits_on_its_cool_time()
	{
		Start();
		To_Forge();
		DataManager.Skill_Data.nAuto_Forge_LV = 1;
		// Recomputes the skill values after the level is set directly, before waiting for the auto
		// forge to hit.
		DataManager.Set_Skill_Increase_Value();
		Run("wait 25");
		Assert.True(DataManager.Sword_Data.nSword_EXP > 0 || DataManager.Sword_Value.nLevel > 1);
	}

	[Fact]
	public void Sword_view_and_back_key_return_to_the_screen()
	{
		Start();
		To_Forge();
		Run("click GUIManager Evt_Btn_SwordView");
		Assert.Equal(DataManager.GAME_STATE.SWORD_VIEW, DataManager.m_nGameState);
		Run("click SwordViewGUI_Ctrl Evt_Btn_Main");
		Assert.Equal(DataManager.GAME_STATE.SWORD_UPGRADE, DataManager.m_nGameState);
		Run("click GUIManager Evt_Btn_SwordView", "key escape");
		Assert.Equal(DataManager.GAME_STATE.SWORD_UPGRADE, DataManager.m_nGameState);

		Start();
		// Escape on the title quits, and quitting writes SaveData.json under the test's data
		// folder.
		Run("key escape");
		Assert.True(m_cScene.Quit);
		Assert.True(File.Exists(Path.Combine(m_strDataPath, "SaveData.json")));
	}
}
