/*
 * Plays hunt stages by swiping across the screen at monster heights and checks what the hunt
 * leaves in DataManager: stamina, gold, the unlocked stage and the quest count. It also checks the
 * double attack, the bought range and the back key. Live_Enemy tells spawned monsters from the
 * scene's template by the "(Clone)" suffix, and the helpers read its position to aim.
 */
using System.Globalization;
using System.Linq;
using Xunit;

/// <summary>The hunt and the rules it rests on.</summary>
public class HuntTests : GameTest
{
	/// <summary>
	/// These are heights for fixed horizontal swipes, so the double-attack test strikes without
	/// first looking for a monster.
	/// </summary>
	private static readonly string[] SWIPES = { "0.6", "-0.4", "-1.4", "-2.4", "-3.4" };

	private void To_Hunt(int nStage)
	{
		Start_At_Forge();
		Run("click MainGUI_Ctrl Evt_Btn_Hunt", "click MainGUI_Ctrl Evt_Hunt_Stage " + nStage);
	}

	// A monster of the stage still standing (not the scene's template), or null.
	private static UnityEngine.GameObject Live_Enemy() => UnityEngine.Player.Objects.FirstOrDefault(o => o.active && o.GetComponent<Enemy_Object>() != null && o.name.EndsWith("(Clone)"));

	private void Swipe_Until_Over(HuntGUI_Ctrl cHunt)
	{
		// Each swipe aims at a monster's height, as a player does.
		for (int i = 0; i < 150 && !cHunt.m_objWnd_StageOver.active; i++)
		{
			UnityEngine.GameObject objEnemy = Live_Enemy();
			Run(string.Format(CultureInfo.InvariantCulture, "drag -3 {0} 3 {0}", objEnemy == null ? 0f : objEnemy.transform.position.y), "release", "wait 0.3");
		}
	}

	[Fact]
	public void Swiping_kills_monsters_for_gold_until_stamina_runs_out()
	{
		To_Hunt(0);
		Assert.Equal(DataManager.GAME_STATE.HUNT, DataManager.m_nGameState);
		int nGold = DataManager.Point_Data.nGold_Point;
		HuntGUI_Ctrl cHunt = m_cScene.Get<HuntGUI_Ctrl>();
		Swipe_Until_Over(cHunt);

		Assert.True(cHunt.m_objWnd_StageOver.active);
		Assert.True(DataManager.m_fSword_Stamina_Hunt <= 0f);
		Assert.True(DataManager.Point_Data.nGold_Point > nGold);
		Assert.True(DataManager.Get_Attack_Damage(true) > DataManager.Get_Attack_Damage(false));
		// A StageIDX of 1 means the stage after 0 is open, and the hunt quest value must reach at
		// least 20.
		Assert.Equal(1, DataManager.UnLock.StageIDX);
		Assert.True(DataManager.Quest_List.m_arrQuestValue[(int)Enum.QUEST_VALUE.HUNT] >= 20);
	}

	[Theory]
	[InlineData(0, false)]	// switched on but never bought: the hunt switches it off
	[InlineData(1, true)]
	public void Double_attack_strikes_twice_only_when_bought_and_on(int nBought, bool bDouble)
	{
		Start_At_Forge();
		AddOnDataManager.nHUNT_ATTACK = nBought;
		AddOnDataManager.bHUNT_ATTACK_ON = true;
		Run("click MainGUI_Ctrl Evt_Btn_Hunt", "click MainGUI_Ctrl Evt_Hunt_Stage 0");
		string strOut = "";
		foreach (string y in SWIPES)
			strOut += Run("drag -3 " + y + " 3 " + y, "release");
		Assert.Contains("ENEMY_", strOut);
		// Each hit prints an "ENEMY_" line. The double strike's marker must appear exactly when
		// bDouble says, so an attack that is switched on but not bought stays single.
		Assert.Equal(bDouble, strOut.Contains("HUNT_ATTACK_DOUBLE"));
	}

	// Monsters one touch beside the first monster hits, with the sword's range bought to nLevel.
	private int Hits_Beside_A_Monster(int nLevel)
	{
		Start_At_Forge();
		DataManager.Sword_Increase_Data.nRange_LV = nLevel;
		DataManager.Sword_Increase_Data.nExtra_Range_LV = nLevel;
		Run("click MainGUI_Ctrl Evt_Btn_Hunt", "click MainGUI_Ctrl Evt_Hunt_Stage 0", "wait 0.5");
		UnityEngine.Vector3 vecEnemy = Live_Enemy().transform.position;
		// The touch lands a fixed distance to the right of the first monster, and the method
		// counts the ENEMY_HIT effect lines. A wider range reaches more monsters from the same
		// point.
		string strOut = Run(string.Format(CultureInfo.InvariantCulture, "touch {0} {1}", vecEnemy.x + 1.07f, vecEnemy.y));
		return strOut.Split('\n').Count(l => l.StartsWith("+ EffectManager/ENEMY_HIT"));
	}

	[Fact]
	public void Bought_range_hits_monsters_further_from_the_finger()
	{
		int nHits = Hits_Beside_A_Monster(0);
		Assert.True(Hits_Beside_A_Monster(4) > nHits);
	}

	[Fact]
	public void Back_key_in_a_first_hunt_keeps_the_quit_dialog_shut_while_the_rest_button_is_disabled()
	{
		To_Hunt(0);
		HuntGUI_Ctrl cHunt = m_cScene.Get<HuntGUI_Ctrl>();
		Assert.False(cHunt.m_BtnMain.isEnabled);
		Run("key escape");
		Assert.False(cHunt.m_objWnd_StageClose.active);
		Assert.False(DataManager.m_bStopAttack);
	}

	[Fact]
	public void Closing_a_hunt_goes_back_to_the_forge()
	{
		To_Hunt(0);
		Run("click HuntGUI_Ctrl Evt_Btn_StageClose", "click HuntGUI_Ctrl Evt_Btn_StageClose_OK");
		Assert.Equal(DataManager.GAME_STATE.SWORD_UPGRADE, DataManager.m_nGameState);
	}
}
