/*
 * Shows one boss stage as a row in a scroll list. Initialize stores the row's index, fills the
 * name, gold and abrasive labels from the boss tables, loads the enabled and locked background
 * textures, sets the localized labels, and hides both backgrounds. After that, each OnGUI call
 * checks the unlock state again. A boss whose index is above DataManager.UnLock.BossIDX shows the
 * locked background with no cooldown; otherwise Update_CoolTime picks the enabled or locked look
 * from the remaining cooldown. ENABLE gives callers the result of the latest check.
 */
using UnityEngine;

public class Boss_ScrollItem : MonoBehaviour {

	[Header("Reperence Class")]
	public StageSelcte_Wnd		m_cStageSelcte_Wnd;

	[Header("GUI")]
	public UILabel				m_lbBossName;
	public UILabel				m_lbGold;
	public UILabel				m_lbAbresive;
	public UILabel				m_lbCoolTime;
	public UILabel				m_lbReward;
	public UITexture			m_texBack_Enable;
	public UITexture			m_texBack_Disable;

	[Header("Language Label")]
	public UILabel				m_lbEnable;
	public UILabel				m_lbDisable;

	//======================================================
	//	Local Values.
	//------------------------------------------------------
	private int					m_nIDX;
	/// <summary>
	/// True only while the boss is unlocked and its cooldown has reached zero. It is false right
	/// after Initialize and is rewritten on every OnGUI pass.
	/// </summary>
	private bool				m_bEnable;

	public int IDX {
		get {
			return m_nIDX;
		}
	}

	public bool ENABLE {
		get {
			return m_bEnable;
		}
	}

	//======================================================
	//	초기화.
	//------------------------------------------------------
	public void Initialize( int IDX) {
		m_nIDX = IDX;
		m_bEnable = false;
		Set_GUI();
		Init_Language ();

		// Both backgrounds start hidden. The first OnGUI pass after Initialize shows exactly one
		// of them.
		m_texBack_Enable.gameObject.SetActive( false);
		m_texBack_Disable.gameObject.SetActive( false);
	}

	//=========================================================
	//	언어 초기화 (Init language)
	//---------------------------------------------------------
	void Init_Language() {
		m_lbReward.text = Language_Data.Req_Get_Language_GUI( "ID_TUTORIAL_REWARD");
		m_lbEnable.text = Language_Data.Req_Get_Language_GUI("ID_ENTER_ENABLE");
		m_lbDisable.text = Language_Data.Req_Get_Language_GUI("ID_ENTER_DISABLE");
	}

	//======================================================
	//	갱신.
	//------------------------------------------------------
	void OnGUI() {
		
		// Unity can call OnGUI several times per frame, and only while this component is enabled
		// and its object is active, so the unlock and cooldown state is read again on each of
		// those calls.
		Check_UnLock();
	}

	//======================================================
	//	쿨타임 표시.
	//------------------------------------------------------
	private void Update_CoolTime() {
		// Any value above zero counts as cooling down. Zero or less makes the row enterable.
		int t_nWaitTimer = DataManager.Get_Boss_CoolTime( m_nIDX);
		
		if ( t_nWaitTimer > 0) {
			
			m_bEnable = false;
			m_texBack_Enable.gameObject.SetActive(false);
			m_texBack_Disable.gameObject.SetActive(true);
			m_lbCoolTime.gameObject.SetActive(true);
		}
		else {
			
			m_bEnable = true;
			m_texBack_Enable.gameObject.SetActive(true);
			m_texBack_Disable.gameObject.SetActive(false);
			m_lbCoolTime.gameObject.SetActive(false);
		}
		
		// The wait is split into minutes and seconds; for example, 125 becomes "02:05". The text
		// is written even when the cooldown label is hidden.
		string t_strMinute = (t_nWaitTimer / 60).ToString("00");
		string t_strSecond = (t_nWaitTimer % 60).ToString("00");
		m_lbCoolTime.text = Language_Data.Req_Get_Language_GUI("ID_COOLTIME") + " " + t_strMinute + ":" + t_strSecond;
	}

	//======================================================
	//	이미지 세팅.
	//------------------------------------------------------
	private void Set_GUI() {

		m_lbBossName.text = Language_Data.Req_Get_Language_Name( m_nIDX, ref Language_Data.m_lstLanguageBoss);
		// With the "#,###" pattern, 12345 shows as 12,345 (separator from the current culture),
		// and a value of 0 formats as an empty string.
		m_lbGold.text = string.Format("{0:#,###}", Table_Data.m_lstBossStage[m_nIDX].nGold);
		m_lbAbresive.text = string.Format("{0:#,###}", Table_Data.m_lstBossStage[m_nIDX].nAbresive);
		
		Load_BackImage();
	}
	
	//======================================================
	//	배경 이미지 로드.
	//------------------------------------------------------
	private void Load_BackImage() {
		
		// Texture names are numbered from 1, so row index 0 loads Boss_1 and Boss_Lock_1.
		int t_nIndex = m_nIDX + 1;
		
 		m_texBack_Enable.mainTexture = Resources.Load( "Image/GUI/Main_GUI/Page/StageSelect/Boss_" + t_nIndex.ToString()) as Texture;
		m_texBack_Disable.mainTexture = Resources.Load( "Image/GUI/Main_GUI/Page/StageSelect/Boss_Lock_" + t_nIndex.ToString()) as Texture;
	}

	//======================================================
	//	언락 확인.
	//------------------------------------------------------
	private void Check_UnLock() {
		// The comparison is inclusive: if BossIDX is 2, rows 0, 1 and 2 are unlocked.
		if ( m_nIDX <= DataManager.UnLock.BossIDX) {
			Update_CoolTime();
		}
		else {
			m_bEnable = false;
			m_texBack_Enable.gameObject.SetActive(false);
			m_texBack_Disable.gameObject.SetActive(true);
			m_lbCoolTime.gameObject.SetActive(false);
		}
	}

}
