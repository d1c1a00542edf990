/*
 * Drives the main screen's HUD and the one sub-page that can be open over it. Initialize sets up
 * every page controller and buff indicator, forces the page to NONE and hides the object;
 * Req_Activate_Ctrl later shows the HUD layers, and Req_Set_Ctrl hides some of them for combat and
 * viewing states. Button events write the shared DataManager.m_nPageGUI and then call Set_Page,
 * which closes all eight page controllers and reopens only the one that value names, so the static
 * field and the visible page stay in step. Back-key handling, PVP entry checks, quest reward
 * markers and the shop button texture are handled by the same object.
 */
using UnityEngine;

public class MainGUI_Ctrl : MonoBehaviour 
{
    [Header("Reperence Class")]
    public GUIManager m_cGUIManager;
    /// <summary>
    /// Told to switch double attack whenever the hunt double-attack indicator is toggled in
    /// Evt_Btn_HuntAttackDouble_ONOFF.
    /// </summary>
    public Attack_Ctrl m_cAttack_Ctrl;

    [Header("GUI Object")]
    public GameObject m_objTopGUI;
    public GameObject m_objTop2GUI;
    public GameObject m_objMiddleGUI;
    public GameObject m_objBottomGUI;
    public GameObject m_objBuffGUI;
    /// <summary>
    /// Container shown while any sub-page is open and hidden when the page is NONE.
    /// </summary>
    public GameObject m_objPageGUI;
    /// <summary>
    /// The two reward markers are always switched together by Req_Mark_QuestReward.
    /// </summary>
    public GameObject m_objRewardEffect_1;
    public GameObject m_objRewardEffect_2;
    /// <summary>
    /// The back key closes whichever of these is open, checking the PVP notice before the quit
    /// window.
    /// </summary>
    public GameObject m_objQuit_Wnd;
    public GameObject m_objPVPWarn_Wnd;
    /// <summary>
    /// Shows either the PVP cool-time text or the minimum-level notice, depending on which check
    /// failed in Evt_Btn_PvP.
    /// </summary>
    public UILabel m_LbPVPWarn;
    /// <summary>
    /// Button whose texture Req_Change_ShopTexture swaps between the closed and open images.
    /// </summary>
    public UITexture m_texShopBtn;
    public Texture m_texShopClose;
    public Texture m_texShopOpen;

    [Header("Buff Object")]
    public Buff_Object m_cBuff_Auto_Forge;
    public Buff_Object m_cBuff_Auto_Drop;
    public Buff_Object m_cBuff_Auto_Combine;
    public Buff_Object m_cBuff_Auto_Abrasive;
    public Buff_Object m_cBuff_Auto_Hunt;
    public Buff_Object m_cBuff_Hunt_Attack;

    [Header("PageGUI Ctrl")]
    public StageSelcte_Wnd m_cStageWnd;
    public Quest_Ctrl m_cQeust_Ctrl;
    public Library_Ctrl m_cLibrary_Ctrl;
    public SwordIncerase_Ctrl m_cSwordIncrease_Ctrl;
    public SkillIncrease_Ctrl m_cSkillIncrease_Ctrl;
    public Equipment_Ctrl m_cEquipment_Ctrl;
    public Shop_Ctrl m_cShop_Ctrl;
    public Setup_Ctrl m_cSetup_Ctrl;

    [Header("Language Label")]
    public UILabel m_LbMission;
    public UILabel m_LbLibrary;
    public UILabel m_LbRanking;
    public UILabel m_LbAcheive;
    public UILabel m_LbMission_2;
    public UILabel m_LbLibrary_2;
    public UILabel m_LbRanking_2;
    public UILabel m_LbAcheive_2;
    public UILabel m_LbHunt;
    public UILabel m_LbBoss;
    public UILabel m_LbPVP;
    public UILabel m_LbSwordUpgrade;
    public UILabel m_LbJewelUpgrade;
    public UILabel m_LbSwordIncrease;
    public UILabel m_LbSkillIncrease;
    public UILabel m_LbEquipment;
    public UILabel m_LbSwordView;
    public UILabel m_LbQuitGame;
    public UILabel m_LbBtnOK;
    public UILabel m_LbBtnNo;
    public UILabel m_LbBtnDone;

    // Local Values.
    private string m_strPVPCoolTime;
    /// <summary>
    /// Cached by Init_Language: the cool-time prefix ends with a newline so the remaining time can
    /// be appended directly, and the level text is a template into which Evt_Btn_PvP inserts the
    /// required level.
    /// </summary>
    private string m_strPVPLevel;
    private int     m_nShopTextureCnt;
    // ============================================================
    // Require Initialize.
    // ============================================================
    public void Initialize()
    {
        // Initialize
        DataManager.m_nPageGUI = Enum.PAGE_GUI.NONE;
        // Each page controller is initialized once here; Set_Page later only calls their activate
        // and deactivate requests, so this must run before any page button is used.
        m_cStageWnd.Initialize();
        m_cQeust_Ctrl.Initialize();
        m_cSwordIncrease_Ctrl.Initialize();
        m_cSkillIncrease_Ctrl.Initialize();
        m_cEquipment_Ctrl.Initialize();
        m_cShop_Ctrl.Initialize();
        m_cLibrary_Ctrl.Initialize();
        m_cSetup_Ctrl.Initialize();

        // Deactivate
        m_objRewardEffect_1.SetActive(false);
        m_objRewardEffect_2.SetActive(false);
        m_objQuit_Wnd.SetActive(false);
        m_objPVPWarn_Wnd.SetActive(false);

        // Binds each indicator to the item it reports on; Req_Update_Buff_Objects and the
        // double-attack toggle refresh them afterwards.
        m_cBuff_Auto_Forge.Initialize(Enum.INCREASE_ITEM.SWORD_AUTO_FORGE, true);
        m_cBuff_Auto_Drop.Initialize(Enum.INCREASE_ITEM.JEWEL_AUTO_DROP, true);
        m_cBuff_Auto_Combine.Initialize(Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE, true);
        m_cBuff_Auto_Abrasive.Initialize(Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET, true);
        m_cBuff_Auto_Hunt.Initialize(Enum.INCREASE_ITEM.SWORD_AUTO_HUNT, true);
        m_cBuff_Hunt_Attack.Initialize(Enum.INCREASE_ITEM.HUNT_ATTACK_2, true);

        // With the page already NONE, this closes every page controller and runs
        // Deactivate_PageGUI, which reads DataManager.m_nGameState to decide which HUD layers to
        // restore.
        Set_Page();
        // Language
        Init_Language();

        // DeActive
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Called only from Initialize in this class; each label text is looked up once by its key.
    /// </summary>
    private void Init_Language()
    {
        m_LbMission.text = Language_Data.Req_Get_Language_GUI("ID_MAIN_MISSION");
        m_LbLibrary.text = Language_Data.Req_Get_Language_GUI("ID_MAIN_LIBRARY");
        m_LbRanking.text = Language_Data.Req_Get_Language_GUI("ID_MAIN_RANK");
        m_LbAcheive.text = Language_Data.Req_Get_Language_GUI("ID_MAIN_ACHIEVE");
        m_LbMission_2.text = Language_Data.Req_Get_Language_GUI("ID_MAIN_MISSION");
        m_LbLibrary_2.text = Language_Data.Req_Get_Language_GUI("ID_MAIN_LIBRARY");
        m_LbRanking_2.text = Language_Data.Req_Get_Language_GUI("ID_MAIN_RANK");
        m_LbAcheive_2.text = Language_Data.Req_Get_Language_GUI("ID_MAIN_ACHIEVE");
        m_LbHunt.text = Language_Data.Req_Get_Language_GUI("ID_MAIN_HUNT");
        m_LbBoss.text = Language_Data.Req_Get_Language_GUI("ID_MAIN_BOSS");
        m_LbPVP.text = Language_Data.Req_Get_Language_GUI("ID_MAIN_PVP");
        m_LbSwordUpgrade.text = Language_Data.Req_Get_Language_GUI("ID_MAIN_SWORD_UPGRADE");
        m_LbJewelUpgrade.text = Language_Data.Req_Get_Language_GUI("ID_MAIN_JEWEL_UPGRADE");
        m_LbSwordIncrease.text = Language_Data.Req_Get_Language_GUI("ID_MAIN_SWORD_INCREASE");
        m_LbSkillIncrease.text = Language_Data.Req_Get_Language_GUI("ID_MAIN_SKILL_INCREASE");
        m_LbEquipment.text = Language_Data.Req_Get_Language_GUI("ID_MAIN_SKILL_EQUIPMENT");
        m_LbSwordView.text = Language_Data.Req_Get_Language_GUI("ID_MAIN_SWORD_VIEW");
        m_LbQuitGame.text = Language_Data.Req_Get_Language_GUI("ID_WND_QUIT");
        m_LbBtnOK.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_OK");
        m_LbBtnNo.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_NO");
        m_LbBtnDone.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_DONE");
        // Result is the PVP title, a newline, the cool-time title and another newline;
        // Req_Update_PVP_Time and Evt_Btn_PvP append the remaining time as the third line.
        m_strPVPCoolTime = Language_Data.Req_Get_Language_GUI("ID_PVP_TITLE") + "\n" + Language_Data.Req_Get_Language_GUI("ID_COOLTIME") + "\n";
        m_strPVPLevel = Language_Data.Req_Get_Language_GUI("ID_WND_PVP_WARN");
    }
    // ============================================================
    // Native Method.
    // ============================================================
    public void Req_Activate_Ctrl()
    {
        // Activate
        m_objTopGUI.SetActive(true);
        // All five HUD layers come back on, undoing any hiding by Req_Set_Ctrl or
        // Activate_PageGUI; the page container is left as Set_Page last set it.
        m_objTop2GUI.SetActive(true);
        m_objMiddleGUI.SetActive(true);
        m_objBottomGUI.SetActive(true);
        m_objBuffGUI.SetActive(true);

        // Deactivate
        m_objRewardEffect_1.SetActive(false);
        // Reward markers and both pop-up windows are cleared on every activation, so a pending
        // quest reward has to be marked again through Req_Mark_QuestReward.
        m_objRewardEffect_2.SetActive(false);
        m_objQuit_Wnd.SetActive(false);
        m_objPVPWarn_Wnd.SetActive(false);
        

        // Activate
        gameObject.SetActive(true);
    }
    // ============================================================
    // Native Method.
    // ============================================================
    public void Req_Deactivate_Ctrl()
    {
        // Only hides this object; DataManager.m_nPageGUI and the page controllers keep their
        // state.
        gameObject.SetActive(false);
    }
    // ============================================================
    // Native Method.
    // ============================================================
    public void Req_Set_Ctrl(DataManager.GAME_STATE nGameState)
    {
        // Only sword view, PVP, hunt and the five boss states hide the second top bar, middle and
        // bottom layers; the top bar and buff layer stay, and any other state leaves the layers as
        // they are rather than re-showing them.
        switch (nGameState)
        {
            case DataManager.GAME_STATE.SWORD_VIEW:
            case DataManager.GAME_STATE.PVP:
            case DataManager.GAME_STATE.HUNT:
            case DataManager.GAME_STATE.BOSS_1:
            case DataManager.GAME_STATE.BOSS_2:
            case DataManager.GAME_STATE.BOSS_3:
            case DataManager.GAME_STATE.BOSS_4:
            case DataManager.GAME_STATE.BOSS_5:
                m_objTop2GUI.SetActive(false);
                m_objMiddleGUI.SetActive(false);
                m_objBottomGUI.SetActive(false);
                break;
        }
    }
    // ============================================================
    // Native Method.
    // ============================================================
    public void Req_Update_Buff_Objects()
    {
        // Refreshes each of the six indicators bound in Initialize.
        m_cBuff_Auto_Forge.Req_Update_GUI();
        m_cBuff_Auto_Drop.Req_Update_GUI();
        m_cBuff_Auto_Combine.Req_Update_GUI();
        m_cBuff_Auto_Abrasive.Req_Update_GUI();
        m_cBuff_Auto_Hunt.Req_Update_GUI();
        m_cBuff_Hunt_Attack.Req_Update_GUI();
    }
    // ============================================================
    // Native Method.
    // ============================================================
    public void Req_Mark_QuestReward(bool bReward)
    {
        // Markers are set only when at least one differs from the requested state, so repeated
        // calls with the same value change nothing.
        if(m_objRewardEffect_1.active != bReward || m_objRewardEffect_2.active != bReward)
        {
            m_objRewardEffect_1.SetActive(bReward);
            m_objRewardEffect_2.SetActive(bReward);
        }
        
    }
    // ============================================================
    // Native Method.
    // ============================================================
    public void Req_BackKey()
    {
        // The back key does nothing until both the story and the tutorial are finished.
        if (DataManager.Tutorial.bStoryDone && DataManager.Tutorial.bTutorialDone)
        {
            // Closes the top-most window first, PVP notice then quit window; only when neither is
            // open does it save and open the quit window.
            if (m_objPVPWarn_Wnd.active == true)
            {
                m_objPVPWarn_Wnd.SetActive(false);
            }
            else if (m_objQuit_Wnd.active == true)
            {
                m_objQuit_Wnd.SetActive(false);
            }
            else
            {
                // All data is saved when the quit prompt opens; Evt_Btn_Quit_OK then calls
                // Application.Quit directly.
                SaveManager.SaveData_All();
                m_objQuit_Wnd.SetActive(true);
            }
        }
    }
    // ============================================================
    // Native Method.
    // ============================================================
    public void Req_Update_PVP_Time()
    {
        // Refreshes the cool-time text only while the notice is open and the player meets the
        // level 15 requirement, so the level notice shown to lower-level players is not
        // overwritten.
        if (m_objPVPWarn_Wnd.activeSelf && DataManager.Sword_Value.nLevel >= 15)
            m_LbPVPWarn.text = m_strPVPCoolTime + DataManager.Get_PVP_Cool_Time();
    }

    public void Req_Change_ShopTexture()
    {
        // Nothing happens while this object is inactive, so the count only advances while the main
        // screen is shown.
        if (gameObject.activeSelf == true)
        {
            // m_nShopTextureCnt counts calls while this object is active and is never reset here;
            // after 1000 calls the button switches to the open texture for good.
            if(m_nShopTextureCnt < 1000)
            {
                ++m_nShopTextureCnt;
                // The texture is assigned only when it differs, so the steady state costs no
                // reassignment.
                if (m_texShopBtn.mainTexture != m_texShopClose)
                    m_texShopBtn.mainTexture = m_texShopClose;
            }
            else
            {
                if (m_texShopBtn.mainTexture != m_texShopOpen)
                    m_texShopBtn.mainTexture = m_texShopOpen;
            }

            
        }

    }

    // ============================================================
    // Event.
    // ============================================================
    // Page
    public void Evt_Btn_PageShop()
    {
        // Each page button follows the same order: write the requested page to
        // DataManager.m_nPageGUI, let Set_Page rebuild the visible pages from it, then play the
        // button sound.
        DataManager.m_nPageGUI = Enum.PAGE_GUI.SHOP;
        Set_Page();
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_PageSetup()
    {
        DataManager.m_nPageGUI = Enum.PAGE_GUI.SETUP;
        Set_Page();
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_PageClose()
    {
        // Setting NONE makes Set_Page close every page and restore HUD layers according to the
        // current game state.
        DataManager.m_nPageGUI = Enum.PAGE_GUI.NONE;
        Set_Page();
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_Quest()
    {
        DataManager.m_nPageGUI = Enum.PAGE_GUI.QUEST;
        Set_Page();
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_Library()
    {
        DataManager.m_nPageGUI = Enum.PAGE_GUI.LIBRARY;
        Set_Page();
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_Hunt()
    {
        // Hunt and boss share the STAGE page; the HUNT_STAGE argument is passed on to the stage
        // window's Req_Activate_Ctrl to tell the two apart.
        DataManager.m_nPageGUI = Enum.PAGE_GUI.STAGE;
        Set_Page(Enum.HUNT_STAGE.HUNT);
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_Boss()
    {
        DataManager.m_nPageGUI = Enum.PAGE_GUI.STAGE;
        Set_Page(Enum.HUNT_STAGE.BOSS);
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_PvP()
    {
        // PVP needs sword level 15 or more and no remaining cool time; otherwise the notice window
        // opens instead. Example: level 20 with nPVP 30 shows the cool-time text, level 10 shows
        // the level notice with 15 inserted.
        if(DataManager.Sword_Value.nLevel >= 15)
        {
            if (DataManager.Cool_Time.nPVP > 0)
            {
                m_LbPVPWarn.text = m_strPVPCoolTime + DataManager.Get_PVP_Cool_Time();
                m_objPVPWarn_Wnd.SetActive(true);
            }
            else
            {
                // Only a successful entry plays the button sound; both notice paths open the
                // window without it.
                m_cGUIManager.Req_Activate_PVP();
                Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
            }
        }
        else
        {
            // The inserted 15 is the same threshold checked above and in Req_Update_PVP_Time, so
            // all three places have to agree.
            m_LbPVPWarn.text = Language_Data.Req_Insert_Numver(m_strPVPLevel, 15.ToString());
            m_objPVPWarn_Wnd.SetActive(true);
        }
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_SwordIncrease()
    {
        DataManager.m_nPageGUI = Enum.PAGE_GUI.SWORD_INCREASE;
        Set_Page();
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_SKillIncrease()
    {
        DataManager.m_nPageGUI = Enum.PAGE_GUI.SKILL_INCREASE;
        Set_Page();
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_Equipmnet()
    {
        DataManager.m_nPageGUI = Enum.PAGE_GUI.EQUIPMENT;
        Set_Page();
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_Quit_OK()
    {
        // Nothing is saved here because Req_BackKey saved all data when it opened this window.
        Application.Quit();
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_Quti_CANCEL()
    {
        m_objQuit_Wnd.SetActive(false);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_PVPWarn_Done()
    {
        m_objPVPWarn_Wnd.SetActive(false);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_HuntAttackDouble_ONOFF()
    {
        // The shared flag is flipped before the attack controller and the indicator are told, so
        // any read of it during those calls sees the new value.
        AddOnDataManager.bHUNT_ATTACK_ON = !AddOnDataManager.bHUNT_ATTACK_ON;
        m_cAttack_Ctrl.Req_DoubleAttack_ONOFF();
        m_cBuff_Hunt_Attack.Req_Update_GUI();
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Hunt_Stage(int IDX)
    {
        // The stage page is closed first, so Deactivate_PageGUI sees the game state as it is
        // before the hunt request is made.
        DataManager.m_nPageGUI = Enum.PAGE_GUI.NONE;
        Set_Page();
        m_cGUIManager.Req_Activate_Hunt(IDX);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Boss_Stage(int IDX)
    {
        // Same order as Evt_Hunt_Stage: close the page, then hand the stage index to the GUI
        // manager.
        DataManager.m_nPageGUI = Enum.PAGE_GUI.NONE;
        Set_Page();
        m_cGUIManager.Req_Activate_Boss(IDX);
    }
    // ============================================================
    // Local Method.
    // ============================================================
    private void Activate_PageGUI()
    {
        // A page view hides the second top bar, middle and buff layers but keeps the top and
        // bottom bars visible.
        m_objTop2GUI.SetActive(false);
        m_objMiddleGUI.SetActive(false);
        m_objBuffGUI.SetActive(false);
        m_objPageGUI.SetActive(true);
    }
    // ============================================================
    // Local Method.
    // ============================================================
    private void Deactivate_PageGUI()
    {
        // Which layers come back depends on the game state: sword and gem upgrade restore all
        // three hidden by Activate_PageGUI, hunt restores only the buff layer, and any other state
        // restores none of them.
        if (DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE ||
            DataManager.m_nGameState == DataManager.GAME_STATE.GEM_UPGRADE)
        {
            m_objTop2GUI.SetActive(true);
            m_objMiddleGUI.SetActive(true);
            m_objBuffGUI.SetActive(true);
        }
        else if (DataManager.m_nGameState == DataManager.GAME_STATE.HUNT)
        {
            m_objBuffGUI.SetActive(true);
        }

        m_objPageGUI.SetActive(false);
    }
    // ============================================================
    // Local Method.
    // ============================================================
    private void Set_Page(Enum.HUNT_STAGE nHunt = Enum.HUNT_STAGE.NONE)
    {
        // All eight controllers are closed first, so at most one page is open after this call.
        m_cQeust_Ctrl.Req_Deactivate_Ctrl();
        m_cStageWnd.Req_Deactivate_Ctrl();
        m_cSwordIncrease_Ctrl.Req_Deactivate_Ctrl();
        m_cSkillIncrease_Ctrl.Req_Deactivate_Ctrl();
        m_cEquipment_Ctrl.Req_Deactivate_Ctrl();
        m_cShop_Ctrl.Req_Deactivate_Ctrl();
        m_cLibrary_Ctrl.Req_Deactivate_Ctrl();
        m_cSetup_Ctrl.Req_Deactivate_Ctrl();

        switch (DataManager.m_nPageGUI)
        {
            // NONE is the only case that restores HUD layers; a value not listed leaves the switch
            // with every page closed and the HUD unchanged.
            case Enum.PAGE_GUI.NONE: Deactivate_PageGUI(); break;
            case Enum.PAGE_GUI.QUEST:
                Activate_PageGUI();
                m_cQeust_Ctrl.Req_Activate_Ctrl();
                return;
            case Enum.PAGE_GUI.STAGE:
                Activate_PageGUI();
                m_cStageWnd.Req_Activate_Ctrl(nHunt);
                return;
            case Enum.PAGE_GUI.SWORD_INCREASE:
                Activate_PageGUI();
                m_cSwordIncrease_Ctrl.Req_Activate_Ctrl();
                return;
            case Enum.PAGE_GUI.SKILL_INCREASE:
                Activate_PageGUI();
                m_cSkillIncrease_Ctrl.Req_Activate_Ctrl();
                return;
            case Enum.PAGE_GUI.EQUIPMENT:
                Activate_PageGUI();
                m_cEquipment_Ctrl.Req_Activate_Ctrl();
                return;
            case Enum.PAGE_GUI.SHOP:
                Activate_PageGUI();
                m_cShop_Ctrl.Req_Activate_Ctrl();
                return;
            case Enum.PAGE_GUI.SETUP: 
                Activate_PageGUI();
                m_cSetup_Ctrl.Req_Activate_Ctrl();
                return;
            case Enum.PAGE_GUI.LIBRARY:
                Activate_PageGUI();
                m_cLibrary_Ctrl.Req_Activate_Ctrl();
                return;
        }
    }
}
