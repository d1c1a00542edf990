/*
 * Drives the GUI of a fight screen with two modes chosen by the bBoss argument of
 * Req_Activate_Ctrl. In boss mode, the play GUI and close button show at once, and a rule box
 * blocks the play buttons until its OK starts the AI. In PVP mode, a matching animation runs until
 * Evt_Matching_Finish is called from outside; if that has not happened within 7 seconds,
 * Invoke_Matching_TimeLimit sets up an AI enemy and finishes the matching itself. A per-second
 * countdown then enables the buttons and starts a per-second time limit, and when that runs out,
 * HP decides the result. Results arrive through Req_Stage_Over (boss) or Req_Fight_Result (PVP);
 * both stop attacks through DataManager.m_bStopAttack and show the result window, and
 * Evt_Btn_StageClose_OK leaves the screen. The timers are started by method name, so renaming an
 * Invoke_ method stops its timer without a compile error.
 */
using UnityEngine;

public class PVPGUI_Ctrl : MonoBehaviour {

	[Header("Reperence Class")]
	public GUIManager			m_cGUIManager;
	public PVP_Ctrl     m_cPVP_Ctrl;
	public PVP_FindPlayerGUI_Ctrl	m_cPVP_FindPlayerGUI_Ctrl;
	
	[Header("Object")]
	public GameObject     m_objWnd_StageClear;
	public GameObject			m_objWnd_StageClose;
	public GameObject			m_objWnd_FindPlayer;
	public GameObject     m_objPlayGUI;
	public GameObject     m_objMsg_Rule;
	
	[Header("GUI")]
	public UILabel        m_LbGoldCnt;
	public UILabel        m_LbAbrasiveCnt;
	public UILabel			  m_lbCountDown;
	public UILabel			  m_lbTimeLimit;
	public UISlider				m_sdMatching;
	public UITexture			m_texVS;
	public UITexture			m_texWin;
	public UITexture			m_texLose;

	[Header("Play Btns")]
	public UIButton				m_btnClose;
	public UIButton				m_btnMove_F;
	public UIButton				m_btnMove_B;
	public UIButton				m_btnDefence;
	public UIButton				m_btnAttack;
	public UIButton				m_btnAttackHeavy;

	[Header("Language Label")]
	public UILabel				m_LbMsgHelp;
	public UILabel				m_LbMsgQuit;
	public UILabel        m_LbBattleEnd;
	public UILabel				m_LbBtnOK;
	public UILabel				m_LbBtnNo;
	public UILabel        m_LbBtnDone;
	public UILabel        m_LbBtnClose;
	public UILabel        m_LbBtnQuit;
	public UILabel        m_LbPVPTitle;
	public UILabel        m_LbPlayer;
	public UILabel        m_LbEnemy;
	public UILabel        m_LbMatching;
	public UILabel        m_LbMatching_2;


	//===============================================
	//	Local Values
	//-----------------------------------------------
	private int           m_nCountDown;
	/// <summary>
	/// Remaining time limit. It is decremented before it is shown.
	/// </summary>
	private int						m_nTimeLimit;
	/// <summary>
	/// Set by Req_Stage_Over and used when the screen is closed to start that boss's cooldown.
	/// </summary>
	private int           m_nBossNum;
	/// <summary>
	/// Set only by Req_Stage_Over. In boss mode it decides whether closing the screen starts a boss
	/// cooldown.
	/// </summary>
	private bool          m_bClear;
	private bool					m_bBoss;
	/// <summary>
	/// True only after matching timed out and an AI enemy was set up. The countdown starts the AI
	/// only when this is set.
	/// </summary>
	private bool					m_bAI;
	/// <summary>
	/// Target alpha of the matching slider's fade. It flips between 1 and 0 each time a fade
	/// finishes.
	/// </summary>
	private float					m_fAlpha;
	
	//===============================================
	//	초기화.
	//-----------------------------------------------
	public void Initialize() {

		m_bBoss = false;
		m_bAI = false;
		Init_Language();

		gameObject.SetActive(false);
	}

	//===============================================
	//	언어 초기화.
	//-----------------------------------------------
	void Init_Language() {
		m_LbMsgHelp.text = Language_Data.Req_Get_Language_GUI("ID_BOSS_HELP_2");
		m_LbMsgQuit.text = Language_Data.Req_Get_Language_GUI("ID_WND_BATTLE_QUIT");
		m_LbBattleEnd.text = Language_Data.Req_Get_Language_GUI("ID_BATTLE_END");
		m_LbBtnQuit.text = Language_Data.Req_Get_Language_GUI("ID_BATTLE_END");
		m_LbBtnOK.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_OK");
		m_LbBtnNo.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_NO");
		m_LbBtnDone.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_DONE");
		m_LbBtnClose.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_QUIT");
		
		m_LbPVPTitle.text = Language_Data.Req_Get_Language_GUI("ID_PVP_TITLE");
		m_LbPlayer.text = Language_Data.Req_Get_Language_GUI("ID_PVP_PLAYER");
		m_LbEnemy.text = Language_Data.Req_Get_Language_GUI("ID_PVP_ENEMY");
		m_LbMatching.text = Language_Data.Req_Get_Language_GUI("ID_PVP_MACHING");
		m_LbMatching_2.text = Language_Data.Req_Get_Language_GUI("ID_PVP_MACHING_SCRIPT");
	}

	//===============================================
	//	활성화.
	//-----------------------------------------------
	public void Req_Activate_Ctrl( bool bBoss) {

		m_nCountDown = PVPDataManager.FIGHT_COUNTDOWN;
		m_nTimeLimit = PVPDataManager.TIME_LIMIT;
		m_nBossNum = 0;
		m_bClear = false;
		m_bBoss = bBoss;
		m_bAI = false;

		// CancelInvoke with no argument stops every pending Invoke on this component, so
		// countdown, time-limit or matching timers from an earlier fight do not carry over.
		CancelInvoke();

		// Attacks are allowed again. Results, the quit confirmation and the close flow set this
		// flag back to true.
		DataManager.m_bStopAttack = false;

		// 플레이어 정보 세팅
		PVPDataManager.Set_PVP_PlayerInfo();

		// 창 비활성화
		m_objWnd_StageClear.SetActive( false);
		m_objWnd_StageClose.SetActive(false);

		if (m_bBoss) {

			m_btnClose.isEnabled = true;
			m_btnClose.gameObject.SetActive(true);
			m_objPlayGUI.SetActive(true);
			m_lbTimeLimit.gameObject.SetActive(false);
			m_objWnd_FindPlayer.SetActive(false);
			m_lbCountDown.gameObject.SetActive(false);

			// 보스 정보 설정
			PVPDataManager.Set_PVP_EnemyInfo(true, 0, 0, 0, 0, 0);
			// 적 정보 설정
			m_cPVP_Ctrl.Req_Load_EnemySwordImage(30);

			// The rule box disables all play buttons, including close, until Evt_Btn_Rule_OK. Boss
			// mode runs no countdown and no time limit.
			Activate_RuleMsgBox();

		}
		else {
			m_objMsg_Rule.SetActive (false);
			m_btnClose.gameObject.SetActive(false);
			m_objPlayGUI.SetActive(false);
			m_lbTimeLimit.gameObject.SetActive(true);
			m_cPVP_FindPlayerGUI_Ctrl.Req_Activate_Ctrl();
			Start_Matching_Ani();

			// Matching gives up after 7 seconds. Evt_Matching_Finish cancels this call when a
			// match is found first.
			Invoke( "Invoke_Matching_TimeLimit", 7);
		}

		gameObject.SetActive(true);
	}
	
	//===============================================
	//	비활성화.
	//-----------------------------------------------
	public void Req_Deactivate_Ctrl() {

		// Clearing the AI flag and every timer before hiding means a later activation cannot
		// inherit a running countdown or time limit.
		m_bAI = false;

		CancelInvoke ();

		Deactivate_Ctrl();
	}

	//===============================================
	//	Stage Clear
	//-----------------------------------------------
	public void Req_Stage_Over(int GoldCnt, int AbrasiveCnt, int nBossIDX, bool bClear) {		

		m_nBossNum = nBossIDX;
		m_bClear = bClear;

		if(bClear) {
			
			m_texWin.gameObject.SetActive(true);
			m_texLose.gameObject.SetActive(false);

			// Only a cleared boss fight is reported to analytics.
			AdbrixManager.Instance.Report_Clear_Boss (m_nBossNum);

		}
		else { 
			
			m_texWin.gameObject.SetActive(false);
			m_texLose.gameObject.SetActive(true);
		}
		
		m_LbGoldCnt.text = Language_Data.Req_Get_Language_GUI("ID_GOT_GOLD") + ": " + GoldCnt.ToString();
		m_LbAbrasiveCnt.text = Language_Data.Req_Get_Language_GUI("ID_GOT_ABRASIVE") + ": " + AbrasiveCnt.ToString();

		// Stops attacks while the result window is shown. The window's OK then goes through
		// Evt_Btn_StageClose_OK.
		DataManager.m_bStopAttack = true;
		
		m_objWnd_StageClear.SetActive(true);
		m_objPlayGUI.SetActive(false);
	}
	
	//===============================================
	//	Stage Close.
	//-----------------------------------------------
	public void Req_Fight_End() {

		// A knockout ends the fight: the time-limit clock stops here, before the result comes 2 s
		// later, so the result is given once. Only boss fights lock the close button here. In PVP
		// the close button is shown and enabled only through the play buttons.
		CancelInvoke( "Invoke_TimeLimit");
		if (m_bBoss) {
			m_objWnd_StageClose.SetActive(false);
			m_btnClose.isEnabled = false;
		}
	}


	//===============================================
	//	PVP 결과
	//-----------------------------------------------
	public void Req_Fight_Result( bool bWin) {

		// 데이터 저장
		DataManager.Update_PVP_Data( bWin);

		// A loss keeps gold and abrasive at 0, but both update calls still run with 0.
		int t_nGold = 0;
		int t_nAbrasive = 0;
		
		if ( bWin) {
			m_texWin.gameObject.SetActive(true);
			m_texLose.gameObject.SetActive(false);
			
			t_nGold = PVPDataManager.Get_PVP_Gold_Point();
			t_nAbrasive = PVPDataManager.Get_PVP_Avrasive_Point();

			// Only a win sets the PVP cooldown, to 300. A loss leaves it unchanged.
			DataManager.Cool_Time.nPVP = 300;
		}
		else { 
			
			m_texWin.gameObject.SetActive(false);
			m_texLose.gameObject.SetActive(true);
		}

		DataManager.Update_GoldPoint( t_nGold);
		DataManager.Update_AbrasivePoint( t_nAbrasive);
		
		m_LbGoldCnt.text = Language_Data.Req_Get_Language_GUI("ID_GOT_GOLD") + ": " + t_nGold.ToString();
		m_LbAbrasiveCnt.text = Language_Data.Req_Get_Language_GUI("ID_GOT_ABRASIVE") + ": " + t_nAbrasive.ToString();

		// 공격멈추기
		DataManager.m_bStopAttack = true;

		// 창 활성화
		m_objWnd_StageClear.SetActive(true);
		m_objWnd_StageClose.SetActive(false);
		m_objPlayGUI.SetActive(false);

		// Every PVP result is reported, win or loss.
		AdbrixManager.Instance.Report_PVP_Num ();
	}
	
	//===============================================
	//	GUI Control.
	//-----------------------------------------------
	public void Req_BackKey() {
		
		// The back key acts only in boss mode and does nothing in PVP. With no window open and
		// close enabled, it opens the quit confirmation. With the confirmation open, it cancels
		// it. With the result window open, it confirms closing. While the rule box is up or after
		// a knockout, close is disabled and the key does nothing.
		if ( m_bBoss ) {
			if ( !m_objWnd_StageClose.active && !m_objWnd_StageClear.active && m_btnClose.isEnabled ) {
				Evt_Btn_Close();
			}
			else if ( m_objWnd_StageClose.active ) {
				Evt_Btn_StageClose_No();
			}
			else if ( m_objWnd_StageClear.active ) {
				Evt_Btn_StageClose_OK();
			}
		}
	}
	
	//===============================================
	//	Match
	//-----------------------------------------------
	public void Evt_Matching_Finish() {
		// Runs both when a real match is found and from Invoke_Matching_TimeLimit. Cancelling the
		// matching timeout keeps the AI setup from firing after a real match.
		CancelInvoke ("Invoke_Matching_TimeLimit");
		Stop_Matching_Ani ();
		Start_CountDown ();
	}
	
	//===============================================
	//	버튼: 앞으로 움직이기
	//-----------------------------------------------
	public void Evt_Btn_Forward() {

		// Pressing a play button sends its action to PVP_Ctrl. The release handlers below all send
		// NONE.
		m_cPVP_Ctrl.Req_PlayerAction( Enum.ACTION.ACT_MOVE_FORWARD);

		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	//===============================================
	//	버튼: 뒤로 움직이기
	//-----------------------------------------------
	public void Evt_Btn_Backward() {

		m_cPVP_Ctrl.Req_PlayerAction( Enum.ACTION.ACT_MOVE_BACKWARD);

		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}
	
	//===============================================
	//	버튼: 공격
	//-----------------------------------------------
	public void Evt_Btn_Attack() {

		m_cPVP_Ctrl.Req_PlayerAction( Enum.ACTION.ACT_ATTACK);

		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	//===============================================
	//	버튼: 강공격
	//-----------------------------------------------
	public void Evt_Btn_Critical() {

		m_cPVP_Ctrl.Req_PlayerAction( Enum.ACTION.ACT_HEAVY_ATTACK);

		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	//===============================================
	//	버튼: 방어
	//-----------------------------------------------
	public void Evt_Btn_Deffence() {

		m_cPVP_Ctrl.Req_PlayerAction( Enum.ACTION.ACT_DEFENSE);

		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	//===============================================
	//	버튼: 앞으로 움직이기 해제
	//-----------------------------------------------
	public void Evt_Btn_ForwardRelease() {

		// Releasing any held button sends NONE, whichever action is currently running.
		m_cPVP_Ctrl.Req_PlayerAction(Enum.ACTION.NONE);

		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}
	
	//===============================================
	//	버튼: 뒤로 움직이기 해제
	//-----------------------------------------------
	public void Evt_Btn_BackRelease() {

		m_cPVP_Ctrl.Req_PlayerAction(Enum.ACTION.NONE);

		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}
	
	//===============================================
	//	버튼: 방어 해제
	//-----------------------------------------------
	public void Evt_Btn_DefenceRelease() {

		m_cPVP_Ctrl.Req_PlayerAction(Enum.ACTION.NONE);

		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	//===============================================
	//	버튼: 룰 메시지 박스 OK
	//-----------------------------------------------
	public void Evt_Btn_Rule_OK() {

		// The rule box is only shown in boss mode, so this is where a boss fight actually starts.
		// The play buttons, including close, are enabled again before the AI starts.
		Set_Enable_PlayButtons (true);
		
		m_objMsg_Rule.SetActive (false);

		m_cPVP_Ctrl.Req_Start_AI ();

		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}
	
	//===============================================
	//	보스: 닫기 버튼
	//-----------------------------------------------
	public void Evt_Btn_Close() {
		
		// Opening the quit confirmation pauses attacks. Evt_Btn_StageClose_No resumes them.
		DataManager.m_bStopAttack = true;
		
		m_objWnd_StageClose.SetActive(true);
		m_objWnd_StageClear.SetActive(false);
		m_objWnd_FindPlayer.SetActive(false);


		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}
	
	//===============================================
	//	보스: 닫기 버튼 취소
	//-----------------------------------------------
	public void Evt_Btn_StageClose_No() {
		
		DataManager.m_bStopAttack = false;
		
		m_objWnd_StageClose.SetActive(false);

		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}
	
	//===============================================
	//	보스: 닫기 버튼 확인
	//-----------------------------------------------
	public void Evt_Btn_StageClose_OK() {

		// In PVP, OK does nothing while the play GUI is showing, so a running fight cannot be left
		// this way. Req_Fight_Result hides the play GUI, after which OK proceeds. Boss mode always
		// proceeds.
		if( (!m_bBoss && m_objPlayGUI.active)) {
			return;
		}

		// A boss cooldown starts only after a cleared boss fight, using the index stored by
		// Req_Stage_Over.
		if ( m_bBoss && m_bClear) {
			DataManager.Set_Boss_CoolTime(m_nBossNum);
		}

		// The room is closed on every exit, including boss fights and AI matches.
		GooglePlayManager.instance.CloseRoom ();
		
		m_cPVP_FindPlayerGUI_Ctrl.Req_Deactive_Ctrl();
		m_cGUIManager.Req_Activate_Sword_Upgrade();

		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);

		// Saving runs after the screen has switched to sword upgrade, so it includes the results
		// and cooldowns written above.
		SaveManager.SaveData_All ();
	}

	//===============================================
	//	비활성화.
	//-----------------------------------------------
	void Deactivate_Ctrl() {
		
		gameObject.SetActive(false);
	}

	//===============================================
	//	매칭 아니메 시작.
	//-----------------------------------------------
	void Start_Matching_Ani() {
		// The fade starts at alpha 0 and rises toward a target of 1.
		m_fAlpha = 1.0f;
		m_sdMatching.alpha = 0;
		CancelInvoke ("Invoke_MatchingAni");
		// Repeats every 0.0165 s starting now. At 0.03 alpha per tick, each fade in or out takes
		// 34 ticks.
		InvokeRepeating( "Invoke_MatchingAni", 0f, 0.0165f);
		m_sdMatching.gameObject.SetActive (true);
		m_texVS.gameObject.SetActive (true);
		m_lbCountDown.gameObject.SetActive (false);
	}

	//===============================================
	//	매칭 아니메 종료.
	//-----------------------------------------------
	void Stop_Matching_Ani() {
		CancelInvoke ("Invoke_MatchingAni");
		m_sdMatching.gameObject.SetActive (false);
		m_texVS.gameObject.SetActive (false);
	}

	//===============================================
	//	시작 카운트 다운
	//-----------------------------------------------
	void Start_CountDown() {

		// Boss mode has no countdown; the fight starts from the rule box instead.
		if (m_bBoss) {
			return;
		}

		// The starting value is shown at once. The first tick, with 0 delay, writes the same
		// number and then decrements.
		m_lbCountDown.text = m_nCountDown.ToString();
		
		CancelInvoke( "Invoke_CountDown");
		InvokeRepeating( "Invoke_CountDown", 0, 1);
		
		m_objPlayGUI.SetActive(true);

		// All play buttons, including close, stay disabled until the countdown drops below zero.
		Set_Enable_PlayButtons (false);

		m_lbCountDown.gameObject.SetActive (true);
	}

	//===============================================
	//	시간 경과.
	//-----------------------------------------------
	void TmeLimit_Over() {
		// Player HP must be strictly higher to win, so a tie counts as a loss.
		if (PVPDataManager.m_nPlayerHP > PVPDataManager.m_nEnemyHP) {
			Req_Fight_Result( true);
		}
		else {
			Req_Fight_Result( false);
		}
	}

	//===============================================
	//	플레이 버튼 OnOff
	//-----------------------------------------------
	void Set_Enable_PlayButtons( bool bEnable) {
		m_btnClose.isEnabled = bEnable;
		m_btnMove_F.isEnabled = bEnable;
		m_btnMove_B.isEnabled = bEnable;
		m_btnDefence.isEnabled = bEnable;
		m_btnAttack.isEnabled = bEnable;
		m_btnAttackHeavy.isEnabled = bEnable;
	}
	
	//===============================================
	//	룰 메시지 박스 활성화.
	//-----------------------------------------------
	void Activate_RuleMsgBox() {
		Set_Enable_PlayButtons (false);
		m_objMsg_Rule.SetActive (true);
	}
	
	//===============================================
	//	AI 레벨 설정.
	//-----------------------------------------------
	void Set_AI_Level() {
		// The enemy level is picked within 20 of the player's sword level, kept at least 15 and at
		// most the sword table count. For example, player level 10 gives 15 to 30. Random.Range
		// with ints excludes the upper bound, hence the +1.
		int t_nSwordMaxLV = DataManager.Sword_Value.nLevel + 20;
		int t_nSwordMinLV = DataManager.Sword_Value.nLevel - 20;
		
		if (t_nSwordMinLV < 15) {
			t_nSwordMinLV = 15;
		}
		
		if (t_nSwordMaxLV > Table_Data.m_lstSWORD_LEVEL.Count) {
			t_nSwordMaxLV = Table_Data.m_lstSWORD_LEVEL.Count;
		}
		
		int t_nLevel = Random.RandomRange (t_nSwordMinLV, t_nSwordMaxLV + 1);
		// Enemy stats scale with the player's damage per level. Example: damage 1000 at level 50
		// gives ratio 20, so an enemy of level 40 gets HP 800, damage 80, heavy damage 160 and
		// defence damage 40.
		float t_fRatio = (float)(DataManager.Get_Attack_Damage (false)) / (float)DataManager.Sword_Value.nLevel;
		int t_nMaxHp = (int)(t_nLevel * t_fRatio);
		int t_nDamage = (int)(t_nMaxHp * PVPDataManager.ATTACK_DAMAGE_RATE);
		int t_nHeavyDamage = (int)(t_nMaxHp * PVPDataManager.HEAVY_DAMAGE_RATE);
		int t_nDefenceDamage = (int)(t_nMaxHp * PVPDataManager.DEFENCE_DAMAGE_RATE);
		
		PVPDataManager.Set_PVP_EnemyInfo (false, t_nLevel, t_nMaxHp, t_nDamage, t_nHeavyDamage, t_nDefenceDamage);
		m_cPVP_Ctrl.Req_Load_EnemySwordImage(t_nLevel);
	}
	
	//===============================================
	//	매칭 애니메이션.
	//-----------------------------------------------
	void Invoke_MatchingAni() {
		
		// While below the target, alpha rises by 0.03. Reaching the target snaps it to 1 and sets
		// the target to 0. Alpha then falls by 0.03 until it drops below 0, where it snaps to 0
		// and the target goes back to 1.
		if (m_sdMatching.alpha < m_fAlpha) {
			m_sdMatching.alpha += 0.03f;

			if (m_sdMatching.alpha >= m_fAlpha) {
				m_fAlpha = 0;
				m_sdMatching.alpha = 1;
			}
		}
		else {
			m_sdMatching.alpha -= 0.03f;
			
			if (m_sdMatching.alpha < m_fAlpha) {
				m_fAlpha = 1.0f;
				m_sdMatching.alpha = 0.0f;
			}
		}
	}

	//===============================================
	//	카운트 다운
	//-----------------------------------------------
	void Invoke_CountDown() {
		
		// With FIGHT_COUNTDOWN 3, ticks at 0, 1 and 2 s show 3, 2 and 1, the tick at 3 s shows
		// "FIGHT!", and the tick at 4 s starts the fight. So N takes N+2 ticks.
		if(m_nCountDown > 0) {
			m_lbCountDown.text = m_nCountDown.ToString();
		}
		else if ( m_nCountDown == 0) {
			m_lbCountDown.text = "FIGHT!";
			m_objWnd_FindPlayer.SetActive(false);
		}
		else if(m_nCountDown < 0) {
			m_lbCountDown.gameObject.SetActive(false);
			Set_Enable_PlayButtons( true);
			m_cPVP_FindPlayerGUI_Ctrl.Req_Deactive_Ctrl();

			// The AI starts only when matching timed out. A real match runs without it.
			if (m_bAI) {
				m_cPVP_Ctrl.Req_Start_AI();
			}
			
			CancelInvoke( "Invoke_CountDown");
			// The first time-limit tick runs at once and decrements, so the label first shows
			// TIME_LIMIT - 1, and time runs out TIME_LIMIT - 1 seconds after the fight starts.
			InvokeRepeating( "Invoke_TimeLimit", 0, 1);
			
			return;
		}

		m_nCountDown--;
	}

	//===============================================
	//	Time limit.
	//-----------------------------------------------
	void Invoke_TimeLimit() {
		m_nTimeLimit--;
		m_lbTimeLimit.text = m_nTimeLimit.ToString();
		
		// The repeat is cancelled before the result is computed, so the time-limit result is
		// handled only once.
		if ( m_nTimeLimit <= 0 ) {
			CancelInvoke ("Invoke_TimeLimit");
			TmeLimit_Over();
		}
	}
	
	//===============================================
	//	Time limit for matching.
	//-----------------------------------------------
	void Invoke_Matching_TimeLimit() {
		// The AI flag must be set before the countdown ends, because Invoke_CountDown reads it to
		// decide whether to start the AI.
		m_bAI = true;
		GooglePlayManager.instance.CloseRoom ();
		Evt_Matching_Finish ();
		Set_AI_Level ();

		// Set_AI_Level must have run first, because the level, damage and max HP shown here are
		// the ones it stored in PVPDataManager. The enemy is named with entry 1 of the boss name
		// list.
		string t_strName = Language_Data.Req_Get_Language_GUI("ID_PVP_PLAYER_NAME") + ": " + Language_Data.Req_Get_Language_Name(1, ref Language_Data.m_lstLanguageBoss);
		string t_strLevel = Language_Data.Req_Get_Language_GUI("ID_PVP_SWORD_LEVEL") + ": " + PVPDataManager.m_nEnemy_Lv.ToString();
		string t_strAttack = Language_Data.Req_Get_Language_GUI("ID_VIEW_ATTACK") + ": " + PVPDataManager.m_nEnemyDamage.ToString();
		string t_strHP = Language_Data.Req_Get_Language_GUI("ID_PVP_HP") + ": " + PVPDataManager.m_nEnemyHP_MAX.ToString();

		m_cPVP_FindPlayerGUI_Ctrl.Evt_Matching_OK ();
		m_cPVP_FindPlayerGUI_Ctrl.lb_Enermy_Inform.text = t_strName + "\n" + t_strLevel + "\n" + t_strAttack + "\n" + t_strHP;
		
		DataManager.Update_GUI ();
	}

}
