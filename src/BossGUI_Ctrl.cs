/*
 * Drives the boss-stage interface: the rule popup shown before a fight, the result window after
 * it, and the quit confirmation. m_nBossNum, set on activation and again on stage over, selects
 * which rule text is shown and which boss controller Evt_Btn_Rule_OK starts, while m_bClear
 * decides whether leaving the stage records the boss cooldown. Opening the result or quit window
 * sets DataManager.m_bStopAttack, and cancelling the quit window clears it. Confirming the exit
 * returns to the sword upgrade screen and saves all data.
 */
using UnityEngine;

public class BossGUI_Ctrl : MonoBehaviour {
    #region Reperence Class
    [Header("Reperence Class")]
    public GUIManager m_cGUIManager;
    public Boss_Ctrl_1 m_cBossCtrl_1;
    public Boss_Ctrl_3 m_cBossCtrl_3;
    public Boss_Ctrl_4 m_cBossCtrl_4;
    public Boss_Ctrl_5 m_cBossCtrl_5;
    public Sound_Manager m_cSoundManager;
    #endregion



    #region Unity Interface Linkage
    [Header("Object")]
    public GameObject m_objWnd_StageClear;
    public GameObject m_objWnd_StageClose;
    public GameObject m_objMsg_Rule;

    [Header("GUI")]
    public UIButton m_BtnMain; // 광고 및 상단 메뉴 버튼.
    public UILabel m_LbGoldCnt;
    public UILabel m_LbAbrasiveCnt;
    public UILabel m_LbRule;

    [Header("Language Label")]
    public UILabel m_LbMsgQuit;
    public UILabel m_LbBattleEnd;
    public UILabel m_LbBtnOK;
    public UILabel m_LbBtnNo;
    public UILabel m_LbBtnDone;
    public UILabel m_LbBtnClose;
    public UILabel m_LbBtnQuit;
    public UILabel m_LbStamina;
    #endregion

    #region Values
    /// <summary>
    /// Boss index; 0, 2, 3 and 4 have rule texts and controllers below, and any other value leaves
    /// m_LbRule unchanged and starts no boss.
    /// </summary>
    int m_nBossNum;
    /// <summary>
    /// True only after Req_Stage_Over reports a clear; reset on each activation.
    /// </summary>
    bool m_bClear;
    #endregion

    #region Control Functions
    public void Initialize()
    {
        Init_Language();
        gameObject.SetActive(false);
    }
    void Init_Language()
    {
        m_LbMsgQuit.text = Language_Data.Req_Get_Language_GUI("ID_WND_BATTLE_QUIT");
        m_LbBattleEnd.text = Language_Data.Req_Get_Language_GUI("ID_BATTLE_END");
        m_LbBtnQuit.text = Language_Data.Req_Get_Language_GUI("ID_BATTLE_END");
        m_LbBtnOK.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_OK");
        m_LbBtnNo.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_NO");
        m_LbBtnDone.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_DONE");
        m_LbBtnClose.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_QUIT");
        m_LbStamina.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_STAMINA");
    }

    /// <summary>
    /// Hides both windows, enables the main button and lifts the attack block before showing the
    /// rule popup, so a previous stage's result or quit window does not carry over.
    /// </summary>
    public void Req_Activate_Ctrl(int nBossIDX)
    {
        m_nBossNum = nBossIDX;
        m_bClear = false;

        m_BtnMain.isEnabled = true;
        m_objWnd_StageClear.SetActive(false);
        m_objWnd_StageClose.SetActive(false);
        DataManager.m_bStopAttack = false;
        Activate_RuleMsgBox();

        this.gameObject.SetActive(true);

    }

    public void Req_Deactivate_Ctrl()
    {
        Deactivate_Ctrl();
    }
    /// <summary>
    /// Shows the result window with the earned gold and abrasive counts and blocks attacks; the
    /// main button is disabled, so the back key cannot open the quit window over the result.
    /// </summary>
    public void Req_Stage_Over(int GoldCnt, int AbrasiveCnt, int nBossIDX, bool bClear)
    {
        m_nBossNum = nBossIDX;
        m_bClear = bClear;
        // Set Label
        m_LbGoldCnt.text = Language_Data.Req_Get_Language_GUI("ID_GOT_GOLD") + ": " + GoldCnt.ToString();
        m_LbAbrasiveCnt.text = Language_Data.Req_Get_Language_GUI("ID_GOT_ABRASIVE") +": " + AbrasiveCnt.ToString();
        DataManager.m_bStopAttack = true;
        // Set Window Active
        m_objWnd_StageClear.SetActive(true);
        m_objWnd_StageClose.SetActive(false);
        m_BtnMain.isEnabled = false;
    }
	public void Req_Boss_End()
	{
		m_objWnd_StageClose.SetActive(false);
		m_BtnMain.isEnabled = false;
	}

    /// <summary>
    /// Back key order: with no window open and the main button enabled it opens the quit window;
    /// with the quit window open it cancels; with the result window open it confirms and leaves the
    /// stage.
    /// </summary>
    public void Req_BackKey()
    {
        if (!m_objWnd_StageClose.active && !m_objWnd_StageClear.active && m_BtnMain.isEnabled)
            Evt_Btn_Close();
        else if (m_objWnd_StageClose.active)
            Evt_Btn_StageClose_No();
        else if (m_objWnd_StageClear.active)
            Evt_Btn_StageClose_OK();
    }
    #endregion



    #region Control Event
    /// <summary>
    /// The boss starts only here, once the player dismisses the rule popup.
    /// </summary>
    public void Evt_Btn_Rule_OK()
    {
        switch (m_nBossNum)
        {
            case 0:
                m_cBossCtrl_1.Req_Start_Boss();
                break;
            case 2:
                m_cBossCtrl_3.Req_Start_Boss();
                break;
            case 3: 
                m_cBossCtrl_4.Req_Start_Boss();
                break;
            case 4:
                m_cBossCtrl_5.Req_Start_Boss();
                break;
        }
        m_objMsg_Rule.SetActive(false);
        m_cSoundManager.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    public void Evt_Btn_Close() // 상단 메뉴 닫기 버튼
    {
        DataManager.m_bStopAttack = true;
        m_objWnd_StageClose.SetActive(true);
        m_objWnd_StageClear.SetActive(false);
        m_cSoundManager.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    public void Evt_Btn_StageClose_No() // 보스 스테이지 닫을 때의 윈도우에서 취소 누를 경우
    {
        DataManager.m_bStopAttack = false;
        m_objWnd_StageClose.SetActive(false);
        m_cSoundManager.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    public void Evt_Btn_StageClose_OK() // 보스 스테이지 닫을 때의 윈도우에서 확인 누를 경우
    {
        // The cooldown and the clear report happen only for a cleared stage; quitting mid-fight
        // just leaves.
        if (m_bClear)
        {
            DataManager.Set_Boss_CoolTime(m_nBossNum);
            AdbrixManager.Instance.Report_Clear_Boss(m_nBossNum);
        }
        m_cGUIManager.Req_Activate_Sword_Upgrade();
        m_cSoundManager.Req_Play_Sound(Enum.SOUND.BUTTON);

        // Saving comes after the cooldown is set above, so the save includes it.
        SaveManager.SaveData_All();
    }
    #endregion



    #region Local Functions
    private void Activate_RuleMsgBox() // 보스 마다 규칙 텍스트가 다르다
    {
        switch (m_nBossNum)
        {
            case 0:
                m_LbRule.text = Language_Data.Req_Get_Language_GUI("ID_BOSS_HELP_1");
                break;
            case 2:
                m_LbRule.text = Language_Data.Req_Get_Language_GUI("ID_BOSS_HELP_3");
                break;
            case 3:
                m_LbRule.text = Language_Data.Req_Get_Language_GUI("ID_BOSS_HELP_4");
                break;
            case 4:
                m_LbRule.text = Language_Data.Req_Get_Language_GUI("ID_BOSS_HELP_5");
                break;
        }
        m_objMsg_Rule.SetActive(true);
    }

    void Deactivate_Ctrl()
    {
        this.gameObject.SetActive(false);
    }
    #endregion

}
