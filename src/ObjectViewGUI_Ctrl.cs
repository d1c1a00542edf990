/*
 * Shows a detail popup for a library item: Req_Activate_Ctrl fills the name, hides all stat labels
 * and opens ObjectView_Ctrl, after which Req_Set_SwordInfo or Req_Set_JewelInfo reveals the labels
 * for that kind. A chain of Invoke timers keeps the view button disabled for one second and then
 * closes the popup on its own ten seconds later. The back key, the view button and the timeout
 * each cancel pending invokes and close the same two objects.
 */
using UnityEngine;

public class ObjectViewGUI_Ctrl : MonoBehaviour 
{
    [Header("Reperence Class")]
    public ObjectView_Ctrl m_cObjectView_Ctrl;

    [Header("GUI Object")]
    public UILabel m_LbName;
    public UIButton m_btnView;

    public UILabel m_lbSwordAttack;
    public UILabel m_lbSwordStamina;
    public UILabel m_lbSwordCriticalDmg;
    public UILabel m_lbSwordCriticalRate;

    public UILabel m_lbJewelInfo;

    public UILabel m_lbLevel;

    // ============================================================
    // Require Initialize.
    // ============================================================
    public void Initialize()
    {
        m_LbName.gameObject.SetActive(true);

        // DeActive
        gameObject.SetActive(false);
    }
    // ============================================================
    // Native Method.
    // ============================================================
    public void Req_Activate_Ctrl(string strName, string strImagPath, Enum.LIBRARY LibKind)
    {
        // Ignored while any page is open, so the popup only appears over the bare main screen.
        if (DataManager.m_nPageGUI != Enum.PAGE_GUI.NONE) return;
        m_lbLevel.gameObject.SetActive(false);
        m_lbSwordAttack.gameObject.SetActive(false);
        m_lbSwordStamina.gameObject.SetActive(false);
        m_lbSwordCriticalDmg.gameObject.SetActive(false);
        m_lbSwordCriticalRate.gameObject.SetActive(false);

        m_lbJewelInfo.gameObject.SetActive(false);

        // Clears any timer left from an earlier popup, so an old auto-close cannot shut this one.
        CancelInvoke();
        m_LbName.text = strName;
        // The button stays disabled until Invoke_Enable_Btn runs one second later.
        m_btnView.enabled = false;
        m_cObjectView_Ctrl.Req_Activate_Ctrl(strImagPath, LibKind);

        // Active 
        gameObject.SetActive(true);

        Invoke("Invoke_Enable_Btn", 1.0f);
    }
    // ============================================================
    // Native Method.
    // ============================================================
    public void Req_BackKey()
    {
        CancelInvoke();
        m_cObjectView_Ctrl.Req_Deactivate_Ctrl();
        gameObject.SetActive(false);
    }
    // ============================================================
    // Native Method.
    // ============================================================
    public void Req_Set_SwordInfo(int Attack, float Stamina, int CriticalDmg, float CriticalRate)
    {
        // Activate
        m_lbLevel.gameObject.SetActive(true);
        // The level shown comes from the current sword level in DataManager, not from the
        // arguments.
        m_lbSwordAttack.gameObject.SetActive(true);
        m_lbSwordStamina.gameObject.SetActive(true);
        m_lbSwordCriticalDmg.gameObject.SetActive(true);
        m_lbSwordCriticalRate.gameObject.SetActive(true);

        // Set infomation.
        m_lbLevel.text = "Lv." + DataManager.Sword_Value.nLevel;
        // Attack and stamina put a blank line between title and value, the critical labels a
        // single newline; the critical rate is shown with two decimals, e.g. 12.5 becomes
        // "12.50%".
        m_lbSwordAttack.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_ATTACK") + "\n\n" + Attack;
        m_lbSwordStamina.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_STAMINA") + "\n\n" + Stamina;
        m_lbSwordCriticalDmg.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_CRITICAL_DMG_2") + "\n" + CriticalDmg;
        m_lbSwordCriticalRate.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_CRITICAL_RATE_2") + "\n" + CriticalRate.ToString("N2") + "%";
    }
    // ============================================================
    // Native Method.
    // ============================================================
    public void Req_Set_JewelInfo(int Level, string strInfo)
    {
        // Activate
        m_lbLevel.gameObject.SetActive(true);
        m_lbJewelInfo.gameObject.SetActive(true);

        // Set Infomation.
        m_lbLevel.text = "Lv." + Level;
        m_lbJewelInfo.text = strInfo;
    }
    // ============================================================
    // Event.
    // ============================================================
    public void Evt_Btn_View()
    {
        CancelInvoke();
        m_cObjectView_Ctrl.Req_Deactivate_Ctrl();
        gameObject.SetActive(false);
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    // ============================================================
    // Local Method.
    // ============================================================
    private void Invoke_Enable_Btn()
    {
        m_btnView.enabled = true;
        // Everything else pending is cancelled before the ten-second auto-close is scheduled, so
        // only one close timer exists at a time.
        CancelInvoke();
        Invoke("Invoke_Auto_Close", 10f);
    }
    // ============================================================
    // Local Method.
    // ============================================================
    private void Invoke_Auto_Close()
    {
        CancelInvoke();
        m_cObjectView_Ctrl.Req_Deactivate_Ctrl();
        gameObject.SetActive(false);
    }
}
