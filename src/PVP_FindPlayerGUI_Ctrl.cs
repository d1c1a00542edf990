/*
 * Runs the PVP matchmaking screen. Activation shows the match panel, writes the player's name,
 * sword level, attack and HP into one label, and starts matching by asking GooglePlayManager to
 * create a room, with the enemy label hidden until Evt_Matching_OK. Deactivation hides that label
 * again and hides the object. The remaining buttons forward login, logout, room creation and room
 * display to GooglePlayManager and play the button sound.
 */
using UnityEngine;

public class PVP_FindPlayerGUI_Ctrl : MonoBehaviour 
{
    [Header("GUI")]
    public GameObject m_objMatchGUI;
    public UILabel lb_Player_Inform;
    public UILabel lb_Enermy_Inform;
    // ------------------------------------------------------------
    // Native Method.
    // ------------------------------------------------------------
    public void Req_Activate_Ctrl()
    {
        // The match panel and this object are shown before the player label is filled and matching
        // starts.
        m_objMatchGUI.SetActive(true);
        gameObject.SetActive(true);
        Evt_Update_PlayerInformation();
        Evt_Matching_Start();
    }
    // ------------------------------------------------------------
    // Native Method.
    // ------------------------------------------------------------
    public void Req_Deactive_Ctrl()
    {
        // In this class, stopping the match only hides the enemy label.
        Evt_Matching_Stop();
        gameObject.SetActive(false);
    }
    // ------------------------------------------------------------
    // Native Method.
    // ------------------------------------------------------
    public void Req_Deactive_MatchGUI()
    {
        // Hides the match panel while this object stays active.
        m_objMatchGUI.SetActive(false);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_ClickLogin()
    {
        GooglePlayManager.instance.LoginGPGS();
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_ClickLogOut()
    {
        GooglePlayManager.instance.LogOutGPGS();
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_ClcikCreateRoom()
    {
        GooglePlayManager.instance.CreateRoom();
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_ClcikShowRoom()
    {
        GooglePlayManager.instance.ShowRoom();
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_GetPlayer()
    {
        // Only sets a loading text; this method does not fill the label with player data.
        lb_Player_Inform.text = "LOADING..";
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Btn_Close()
    {
        // Unlike Req_Deactive_Ctrl, this skips Evt_Matching_Stop, so the enemy label keeps its
        // current state.
        gameObject.SetActive(false);
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Matching_Start()
    {
        // Makes the same room request as the create-room button, then hides the enemy label until
        // a match is reported.
        GooglePlayManager.instance.CreateRoom();
        lb_Enermy_Inform.gameObject.SetActive(false);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Matching_OK()
    {
        lb_Enermy_Inform.gameObject.SetActive(true);
    }
    // ------------------------------------------------------------
    // Event.
    // ------------------------------------------------------------
    public void Evt_Matching_Stop()
    {
        lb_Enermy_Inform.gameObject.SetActive(false);
    }
    // ------------------------------------------------------------
    // Local Method.
    // ------------------------------------------------------------
    private void Evt_Update_PlayerInformation()
    {
        // Builds four "title: value" lines in order: player name, sword level, attack from
        // PVPDataManager.m_nPlayerDamage and HP from PVPDataManager.m_nPlayerHP.
        string strName = Language_Data.Req_Get_Language_GUI("ID_PVP_PLAYER_NAME") + ": " + GooglePlayManager.instance.GetUserName();
        string strLevel = Language_Data.Req_Get_Language_GUI("ID_PVP_SWORD_LEVEL") + ": " + DataManager.Sword_Value.nLevel;
        string strAttack = Language_Data.Req_Get_Language_GUI("ID_VIEW_ATTACK") + ": " + PVPDataManager.m_nPlayerDamage;
        string strHP = Language_Data.Req_Get_Language_GUI("ID_PVP_HP") + ": " + PVPDataManager.m_nPlayerHP;
        lb_Player_Inform.text = strName + "\n" + strLevel + "\n" + strAttack + "\n" + strHP;
    }

}
