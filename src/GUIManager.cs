/*
 * Coordinates the game's screen controllers. Initialize sets each controller up once, and the
 * Activate_* methods swap the visible screen. Each switch first calls Deactivate_GUI_Ctrl, which
 * hides the controller matching the current DataManager.m_nGameState, then shows the new
 * controller, notifies GameManager, refreshes DataManager and starts that screen's music. Update
 * turns the Escape key into the close or back action for whatever is open. OnGUI keeps buff icons,
 * PvP time, quest marks, the shop texture and gem recharge current, and Activate_Banner shows or
 * hides the ad banner unless ad skipping has been bought.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour
{
	/// <summary>
	/// Controllers this class drives. The methods below use them without null checks, so each one
	/// must be assigned before Initialize runs.
	/// </summary>
	[Header("Reperence Class")]
    public GameManager m_cGameManager;
    public TitleGUI_Ctrl m_cTitleGUI_Ctrl;
    public TutorialGUI_Ctrl m_cTutorialGUI_Ctrl;
    public StoryGUI_Ctrl m_cStoryGUI_Ctrl;
    public MainGUI_Ctrl m_cMainGUI_Ctrl;
    public SwordViewGUI_Ctrl m_cSwordViewGUI_Ctrl;
    public SwordGUI_Ctrl m_cSwordGUI_Ctrl;
    public GemGUI_Ctrl m_cGemGUI_Ctrl;
    public PVPGUI_Ctrl m_cPvPGUI_Ctrl;
    public HuntGUI_Ctrl m_cHuntGUI_Ctrl;
    public BossGUI_Ctrl m_cBossGUI_Ctrl;
    public GUI_Update_Ctrl m_cGUI_Update_Ctrl;
    public AD_Buf_Ctrl m_cAD_Buf_Ctrl;
    public AD_Manager m_cAD_Manager;
    public ObjectViewGUI_Ctrl m_cObjectViewGUI_Ctrl;
    public Sound_Manager m_cSound_Manager;

    /// <summary>
    /// Activate_Sword_Upgrade and Activate_Gem_Upgrade swap which background and label of this
    /// toggle button are visible. The button therefore shows the screen it leads to: the jewel look
    /// while on the sword screen, and the sword look while on the gem screen.
    /// </summary>
    [Header("GUI Object")]
    public UIButton m_btnUpgrade;
    public UITexture m_texBtnBack_Sword;
    public UITexture m_texBtnBack_Jewel;
    public GameObject m_objBtnLb_Sword;
    public GameObject m_objBtnLb_Jewel;
    public UITexture m_texBanner_Back;
    public GameObject m_objADWarningWnd;
    public GameObject m_objTEST_GUI;

    /// <summary>
    /// Filled once by Init_Language from the GUI language table.
    /// </summary>
    [Header("Language Label")]
    public UILabel m_lbAD_Warn;
    public UILabel m_LbBtnDone;

    /*****************************************/
    public void Initialize()
    {
        // The test GUI and the ad warning window both start hidden. Every sub-controller is
        // initialized before the language labels are filled.
        m_objTEST_GUI.SetActive(false);
        m_cTutorialGUI_Ctrl.Initialize();
        m_cStoryGUI_Ctrl.Initialize();
        m_cTitleGUI_Ctrl.Initialize();
        m_cMainGUI_Ctrl.Initialize();
        m_cSwordViewGUI_Ctrl.Initialize();
		m_cSwordGUI_Ctrl.Initialize();
        m_cGemGUI_Ctrl.Initialize();
        m_cPvPGUI_Ctrl.Initialize();
        m_cHuntGUI_Ctrl.Initialize();
        m_cBossGUI_Ctrl.Initialize();
        m_cGUI_Update_Ctrl.Initialize();
        m_cAD_Buf_Ctrl.Initialize();
        m_cObjectViewGUI_Ctrl.Initialize();
        Init_Language();

        m_objADWarningWnd.SetActive(false);
    }

    private void Init_Language()
    {
        // Texts are looked up by key, so changing a key here means changing it in the language
        // data too.
        m_lbAD_Warn.text = Language_Data.Req_Get_Language_GUI("ID_WND_AD_WARN");
        m_LbBtnDone.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_DONE");
    }
    /*****************************************/
    private void OnGUI()
    {
        // OnGUI can run more than once per frame, once per GUI event, so these refresh calls
        // repeat per event rather than once per frame.
        m_cMainGUI_Ctrl.Req_Update_Buff_Objects();
        m_cMainGUI_Ctrl.Req_Update_PVP_Time();
        m_cMainGUI_Ctrl.Req_Mark_QuestReward(DataManager.Is_Quest_Reward());
        m_cMainGUI_Ctrl.Req_Change_ShopTexture();
        m_cGemGUI_Ctrl.Req_Recharge_Gem();
        m_cAD_Buf_Ctrl.Update_GUI();
    }

    /*****************************************/
    void Update()
    {
        // On Android the back button also arrives as KeyCode.Escape. The checks run in priority
        // order: an open object view first, then an open page, then the current game state.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // When the object view is open, the key only goes to it and nothing else reacts.
            if (m_cObjectViewGUI_Ctrl.gameObject.active)
            {
                m_cObjectViewGUI_Ctrl.Req_BackKey();
                return;
            }

            m_cObjectViewGUI_Ctrl.Req_BackKey();

            // An open page (m_nPageGUI is not NONE) takes priority over the game state, so the key
            // closes the page and stops there.
            if (DataManager.m_nPageGUI != Enum.PAGE_GUI.NONE)
            {
                m_cMainGUI_Ctrl.Evt_Btn_PageClose();
                return;
            }

			switch (DataManager.m_nGameState)
			{

			// On the title screen the key saves all data before quitting, so nothing unsaved is
			// lost on exit.
			case DataManager.GAME_STATE.TITLE:
				SaveManager.SaveData_All();
				Application.Quit();
				break;

			case DataManager.GAME_STATE.SWORD_UPGRADE:
				m_cMainGUI_Ctrl.Req_BackKey();
				m_cSwordGUI_Ctrl.Req_BackKey();
				break;

			// Req_BackKey returns true when the gem screen handled the key itself. Only when it
			// returns false does the main controller receive the key.
			case DataManager.GAME_STATE.GEM_UPGRADE:
                if (m_cGemGUI_Ctrl.Req_BackKey())
                {
                    return;
                }
                m_cMainGUI_Ctrl.Req_BackKey();
				break;

			case DataManager.GAME_STATE.SWORD_VIEW:
				m_cSwordViewGUI_Ctrl.Evt_Btn_Main();
				break;

			case DataManager.GAME_STATE.HUNT:
				m_cHuntGUI_Ctrl.Req_BackKey();
				break;

			case DataManager.GAME_STATE.PVP:
				m_cPvPGUI_Ctrl.Evt_Btn_StageClose_OK();
				break;

            // BOSS_2 is run by the PvP controller (see case 1 in Activate_Boss), so its back key
            // goes there and not to the boss controller.
            case DataManager.GAME_STATE.BOSS_2:
                m_cPvPGUI_Ctrl.Req_BackKey();
                break;

            case DataManager.GAME_STATE.BOSS_1:
            case DataManager.GAME_STATE.BOSS_3:
            case DataManager.GAME_STATE.BOSS_4:
            case DataManager.GAME_STATE.BOSS_5:
                m_cBossGUI_Ctrl.Req_BackKey();
                break;

            default:
                break;
            }
        }
    }

    /*****************************************/
    public void Req_Activate_Title()
    {
        m_cTitleGUI_Ctrl.Req_Activate_Ctrl();
        // The banner is hidden on the title screen and only shown again by
        // Req_Activate_Sword_Upgrade.
        Activate_Banner(false);
        m_cSound_Manager.Req_Play_Music(Enum.MUSIC.TITLE);
    }

    public void Req_Activate_Sword_Upgrade()
    {
        Activate_Sword_Upgrade();
        Activate_Banner(true);
    }

    public void Req_Activate_Hunt(int StageNum)
    {
        Activate_Hunt(StageNum);
    }

    public void Req_Activate_Boss(int StageNum)
    {
        Activate_Boss(StageNum);
    }

    public void Req_Activate_PVP()
    {
        Activate_PVP();
    }

    public void Req_Deactivate_Banner()
    {
        Activate_Banner(false);
    }

    public void Req_Activate_Tutorial()
    {
        m_cTutorialGUI_Ctrl.Req_Activate_Ctrl();
    }

    public void Req_Activate_Story()
    {
        m_cStoryGUI_Ctrl.Req_Activate_Ctrl();
    }

    public void Req_Shop_ClosePage()
    {
        m_cMainGUI_Ctrl.Evt_Btn_PageClose();
    }

    public void Req_AdWarningWnd()
    {
        // Any open page is closed before the warning window is shown.
        if (DataManager.m_nPageGUI != Enum.PAGE_GUI.NONE)
        {
            m_cMainGUI_Ctrl.Evt_Btn_PageClose();
        }
        m_objADWarningWnd.SetActive(true);
    }
    
    /*****************************************/
    public void Evt_Btn_Upgrade()
	{
		// Toggles between the sword and gem upgrade screens. In any other state the screen stays
		// unchanged.
		switch (DataManager.m_nGameState)
		{
		case DataManager.GAME_STATE.SWORD_UPGRADE:
			Activate_Gem_Upgrade ();
			break;

		case DataManager.GAME_STATE.GEM_UPGRADE:
			Activate_Sword_Upgrade ();
			break;

		default:
			break;
		}

        // When a page is open, this press closes it and the button sound is not played here.
        if (DataManager.m_nPageGUI != Enum.PAGE_GUI.NONE)
        {
            m_cMainGUI_Ctrl.Evt_Btn_PageClose();
        }
        else
        {
			Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
        }
    }

    public void Evt_Btn_SwordView()
    {
        Activate_Sword_View();
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    public void Evt_Btn_AdWarningWnd_OK()
    {
        m_objADWarningWnd.SetActive(false);
    }

    public void Evt_Btn_Sword()
    {

    }

    public void Evt_Btn_Jewel()
    {

    }
        
    public void Evt_Btn_Gold()
    {

    }
        
    public void Evt_Btn_Abrasive()
    {

    }

    public void Evt_Btn_Init()
    {

    }
        
    /*****************************************/
    public void Evt_Close_SwordView(DataManager.GAME_STATE nGameState)
    {
        // nGameState is the screen to return to. Any value other than the two upgrade states does
        // nothing, so the sword view stays active.
        switch (nGameState)
        {
        case DataManager.GAME_STATE.SWORD_UPGRADE:
            Activate_Sword_Upgrade();
            break;

        case DataManager.GAME_STATE.GEM_UPGRADE:
            Activate_Gem_Upgrade();
            break;


        default:
            break;
        }
    }

    /*****************************************/
    void Activate_Sword_View()
    {
        Deactivate_GUI_Ctrl();
        // Like the PvP, hunt and boss screens, this uses Req_Set_Ctrl with the state rather than
        // the main controller's Req_Activate_Ctrl.
        m_cMainGUI_Ctrl.Req_Set_Ctrl(DataManager.GAME_STATE.SWORD_VIEW);
        m_cSwordViewGUI_Ctrl.Req_Activate_Ctrl();

        m_cGameManager.Req_Activate_Sword_View();
        DataManager.Update_GUI();
        m_cSound_Manager.Req_Play_Music(Enum.MUSIC.SWORD_VIEW);
    }

    void Activate_Sword_Upgrade()
    {
        Deactivate_GUI_Ctrl();
        m_cMainGUI_Ctrl.Req_Activate_Ctrl();
        m_cSwordGUI_Ctrl.Req_Activate_Ctrl();

        m_cGameManager.Req_Activate_Sword_Upgrade();
        DataManager.Update_GUI();
        // tweenTarget follows whichever background is visible, so the press animation plays on the
        // texture that is shown.
        m_btnUpgrade.tweenTarget = m_texBtnBack_Jewel.gameObject;
        m_texBtnBack_Sword.gameObject.SetActive(false);
        m_texBtnBack_Jewel.gameObject.SetActive(true);
        m_objBtnLb_Sword.SetActive (false);
        m_objBtnLb_Jewel.SetActive (true);
        m_cSound_Manager.Req_Play_Music(Enum.MUSIC.SWORD_UPGRADE);
    }

    void Activate_Gem_Upgrade()
    {
        Deactivate_GUI_Ctrl();
        m_cMainGUI_Ctrl.Req_Activate_Ctrl();
        m_cGemGUI_Ctrl.Req_Activate_Ctrl();

        m_cGameManager.Req_Activate_Gem_Upgrade();
        DataManager.Update_GUI();
        m_btnUpgrade.tweenTarget = m_texBtnBack_Sword.gameObject;
        m_texBtnBack_Sword.gameObject.SetActive(true);
        m_texBtnBack_Jewel.gameObject.SetActive(false);
        m_objBtnLb_Sword.SetActive (true);
        m_objBtnLb_Jewel.SetActive (false);
        m_cSound_Manager.Req_Play_Music(Enum.MUSIC.JEWEL_UPGRADE);
    }

	void Activate_PVP()
	{
		Deactivate_GUI_Ctrl ();
		m_cMainGUI_Ctrl.Req_Set_Ctrl(DataManager.GAME_STATE.PVP);
		// false is passed here, while Activate_Boss passes true when it reuses this same
		// controller for boss stage 1.
		m_cPvPGUI_Ctrl.Req_Activate_Ctrl(false);

		m_cGameManager.Req_Activate_PvP ();
		DataManager.Update_GUI ();
        m_cSound_Manager.Req_Play_Music(Enum.MUSIC.PVP);
    }

	void Activate_Hunt(int StageNum)
	{
		Deactivate_GUI_Ctrl ();
		m_cMainGUI_Ctrl.Req_Set_Ctrl(DataManager.GAME_STATE.HUNT);
		m_cHuntGUI_Ctrl.Req_Activate_Ctrl();

		m_cGameManager.Req_Activate_Hunt (StageNum);
		DataManager.Update_GUI ();
		m_cSound_Manager.Req_Play_Music(Enum.MUSIC.HUNT);
	}

    void Activate_Boss(int StageNum)
    {
        Deactivate_GUI_Ctrl();
        // StageNum is zero-based. 0 maps to BOSS_1 and 4 to BOSS_5; for example, 2 sets BOSS_3 and
        // passes 2 to the boss controller. Stage 1 goes to the PvP controller instead. Any value
        // outside 0 to 4 sets no controller, yet GameManager.Req_Activate_Boss still receives it.
        switch(StageNum)
        {
        case 0:
			m_cMainGUI_Ctrl.Req_Set_Ctrl(DataManager.GAME_STATE.BOSS_1);
            m_cBossGUI_Ctrl.Req_Activate_Ctrl(0);
            break;

        case 1:
			m_cMainGUI_Ctrl.Req_Set_Ctrl(DataManager.GAME_STATE.BOSS_2);
			m_cPvPGUI_Ctrl.Req_Activate_Ctrl(true);
            break;

        case 2:
			m_cMainGUI_Ctrl.Req_Set_Ctrl(DataManager.GAME_STATE.BOSS_3);
            m_cBossGUI_Ctrl.Req_Activate_Ctrl(2);
            break;

        case 3:
			m_cMainGUI_Ctrl.Req_Set_Ctrl(DataManager.GAME_STATE.BOSS_4);
            m_cBossGUI_Ctrl.Req_Activate_Ctrl(3);
            break;

        case 4:
			m_cMainGUI_Ctrl.Req_Set_Ctrl(DataManager.GAME_STATE.BOSS_5);
            m_cBossGUI_Ctrl.Req_Activate_Ctrl(4);
            break;

        }
        m_cGameManager.Req_Activate_Boss(StageNum);
        DataManager.Update_GUI();
    }

    void Deactivate_GUI_Ctrl()
    {
        // Reads m_nGameState, so it has to be called while that still names the outgoing screen,
        // as each Activate_* method does by calling it first. TITLE and unlisted states hide
        // nothing.
        switch(DataManager.m_nGameState)
        {
        case DataManager.GAME_STATE.SWORD_UPGRADE:
            m_cSwordGUI_Ctrl.Req_Deactivate_Ctrl ();
            break;

        case DataManager.GAME_STATE.GEM_UPGRADE:
            m_cGemGUI_Ctrl.Req_Deactivate_Ctrl ();
            break;

        case DataManager.GAME_STATE.SWORD_VIEW:
            m_cSwordViewGUI_Ctrl.Req_Deactivate_Ctrl();
            break;

		case DataManager.GAME_STATE.PVP:
		// PVP and BOSS_2 share the PvP controller, so both are hidden through it.
		case DataManager.GAME_STATE.BOSS_2:
            m_cPvPGUI_Ctrl.Req_Deactivate_Ctrl();
            break;

		case DataManager.GAME_STATE.HUNT:
			m_cHuntGUI_Ctrl.Req_Deactivate_Ctrl();
			break;

        case DataManager.GAME_STATE.BOSS_1:
        case DataManager.GAME_STATE.BOSS_3:
        case DataManager.GAME_STATE.BOSS_4:
        case DataManager.GAME_STATE.BOSS_5:
            m_cBossGUI_Ctrl.Req_Deactivate_Ctrl();
            break;

        default:
            break;
        }
    }

    void Activate_Banner(bool bActivate)
    {
        LogManager.instance.Req_Report_Log("GUI Manager Activate_Banner bActiveate : " + bActivate, Enum.LOG.ADS);
        // Once ad skipping is bought, only the background is hidden and the ad manager is not
        // called at all, whatever bActivate says.
        if (DataManager.Shop_Data.bAD_SKIP)
        {
            m_texBanner_Back.gameObject.SetActive (false);
            return;
        }
        if (bActivate)
        {
            m_texBanner_Back.gameObject.SetActive (true);
            m_cAD_Manager.Req_Activate_Banner();
        }
        else
        {
            m_texBanner_Back.gameObject.SetActive (false);
            m_cAD_Manager.Req_Deactivate_Banner();
        }
    }
}
