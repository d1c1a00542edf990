/*
 * Reads DataManager.m_nGameState each frame to choose which controller's UpdateInput runs, then
 * runs both auto-skill updates in every state except TITLE. The Req_Activate methods go through
 * Change_State, which switches off the controller of the old state before storing the new one.
 * Only after that do they activate the new controller. Because of this order, a controller's
 * deactivate always runs before the next controller's activate.
 */
using UnityEngine;

/// <summary>
/// The game side of the screens: sets DataManager.m_nGameState, switches the game controllers of
/// the states on and off, hands each frame's touches to the controller of the current state and
/// runs the forge's auto skill on its cool time.
/// </summary>
public class GameManager : MonoBehaviour
{
	[Header("Reperence Class")]
	public Title_Ctrl m_cTitle_Ctrl;
	public SwordUpgrade_Ctrl m_cSwordUpgrade_Ctrl;
	public Gem_Ctrl m_cGem_Ctrl;
	public SwordView_Ctrl m_cSwordView_Ctrl;
	public Hunt_Ctrl m_cHunt_Ctrl;
	public PVP_Ctrl m_cPVP_Ctrl;
	public Boss_Ctrl_1 m_cBoss_Ctrl_1;
	public Boss_Ctrl_3 m_cBoss_Ctrl_3;
	public Boss_Ctrl_4 m_cBoss_Ctrl_4;
	public Boss_Ctrl_5 m_cBoss_Ctrl_5;

	void Update()
	{
		// 타이틀(시작 전)에서는 아무것도 하지 않는다
		if (DataManager.m_nGameState == DataManager.GAME_STATE.TITLE)
			return;

		// BOSS_2 uses the PVP controller. Any state without a case here, such as SWORD_VIEW, gets
		// no touch input.
		switch (DataManager.m_nGameState)
		{
			case DataManager.GAME_STATE.SWORD_UPGRADE:	m_cSwordUpgrade_Ctrl.UpdateInput();	break;
			case DataManager.GAME_STATE.GEM_UPGRADE:	m_cGem_Ctrl.UpdateInput();			break;
			case DataManager.GAME_STATE.HUNT:			m_cHunt_Ctrl.UpdateInput();			break;
			case DataManager.GAME_STATE.PVP:
			case DataManager.GAME_STATE.BOSS_2:			m_cPVP_Ctrl.UpdateInput();			break;
			case DataManager.GAME_STATE.BOSS_1:			m_cBoss_Ctrl_1.UpdateInput();		break;
			case DataManager.GAME_STATE.BOSS_3:			m_cBoss_Ctrl_3.UpdateInput();		break;
			case DataManager.GAME_STATE.BOSS_4:			m_cBoss_Ctrl_4.UpdateInput();		break;
			case DataManager.GAME_STATE.BOSS_5:			m_cBoss_Ctrl_5.UpdateInput();		break;
		}

		// 자동 강화는 어느 화면에서나 쿨타임마다 (효과는 강화 화면에서만)
		m_cSwordUpgrade_Ctrl.Update_Auto_Skill();
		// These calls run outside the switch, so the cool times count down even while the sword
		// view or a boss fight is open.
		m_cGem_Ctrl.Update_Auto_Skill();
	}

	public void Req_Activate_Sword_View()
	{
		Change_State(DataManager.GAME_STATE.SWORD_VIEW);
		m_cSwordView_Ctrl.Req_Activate_Ctrl();
	}

	public void Req_Activate_Sword_Upgrade()
	{
		Change_State(DataManager.GAME_STATE.SWORD_UPGRADE);
		m_cSwordUpgrade_Ctrl.Req_Activate_Ctrl();
	}

	public void Req_Activate_Gem_Upgrade()
	{
		Change_State(DataManager.GAME_STATE.GEM_UPGRADE);
		m_cGem_Ctrl.Req_Activate_Ctrl();
	}

	public void Req_Activate_PvP()
	{
		Change_State(DataManager.GAME_STATE.PVP);
		// The same controller also runs the second boss. Req_Activate_Boss passes true for that
		// case.
		m_cPVP_Ctrl.Req_Activate_Ctrl(false);
	}

	public void Req_Activate_Hunt(int StageNum)
	{
		// The stage number is stored before activation because Hunt_Ctrl builds its monsters from
		// DataManager.m_nHunt_StageNum when it activates.
		DataManager.m_nHunt_StageNum = StageNum;
		Change_State(DataManager.GAME_STATE.HUNT);
		m_cHunt_Ctrl.Req_Activate_Ctrl();
	}

	// StageNum 0..4 (1 : PVP 방식 보스)
	public void Req_Activate_Boss(int StageNum)
	{
		// A StageNum outside 0 to 4 matches no case, so both the state and every controller stay
		// as they were.
		switch (StageNum)
		{
			case 0:
				Change_State(DataManager.GAME_STATE.BOSS_1);
				m_cBoss_Ctrl_1.Req_Activate_Ctrl();
				break;
			case 1:
				Change_State(DataManager.GAME_STATE.BOSS_2);
				m_cPVP_Ctrl.Req_Activate_Ctrl(true);
				break;
			case 2:
				Change_State(DataManager.GAME_STATE.BOSS_3);
				m_cBoss_Ctrl_3.Req_Activate_Ctrl();
				break;
			case 3:
				Change_State(DataManager.GAME_STATE.BOSS_4);
				m_cBoss_Ctrl_4.Req_Activate_Ctrl();
				break;
			case 4:
				Change_State(DataManager.GAME_STATE.BOSS_5);
				m_cBoss_Ctrl_5.Req_Activate_Ctrl();
				break;
		}
	}

	/// <summary>
	/// Switches off the controller of the state being left, then sets the new state.
	/// </summary>
	void Change_State(DataManager.GAME_STATE nGameState)
	{
		// The old state picks which controller to switch off. If the new state equals the old one,
		// that controller is switched off here and its Req_Activate caller switches it back on
		// afterwards.
		switch (DataManager.m_nGameState)
		{
			case DataManager.GAME_STATE.TITLE:			m_cTitle_Ctrl.Req_Deactivate_Ctrl();			break;
			case DataManager.GAME_STATE.SWORD_UPGRADE:	m_cSwordUpgrade_Ctrl.Req_Deactivate_Ctrl();	break;
			case DataManager.GAME_STATE.GEM_UPGRADE:	m_cGem_Ctrl.Req_Deactivate_Ctrl();				break;
			case DataManager.GAME_STATE.SWORD_VIEW:		m_cSwordView_Ctrl.Req_Deactivate_Ctrl();		break;
			case DataManager.GAME_STATE.HUNT:			m_cHunt_Ctrl.Req_Deactivate_Ctrl();				break;
			case DataManager.GAME_STATE.PVP:
			case DataManager.GAME_STATE.BOSS_2:			m_cPVP_Ctrl.Req_Deactivate_Ctrl();				break;
			case DataManager.GAME_STATE.BOSS_1:			m_cBoss_Ctrl_1.Req_Deactivate_Ctrl();			break;
			case DataManager.GAME_STATE.BOSS_3:			m_cBoss_Ctrl_3.Req_Deactivate_Ctrl();			break;
			case DataManager.GAME_STATE.BOSS_4:			m_cBoss_Ctrl_4.Req_Deactivate_Ctrl();			break;
			case DataManager.GAME_STATE.BOSS_5:			m_cBoss_Ctrl_5.Req_Deactivate_Ctrl();			break;
		}

		// The assignment has to come after the switch. Otherwise the switch would read the new
		// state and deactivate the wrong controller.
		DataManager.m_nGameState = nGameState;
	}
}
