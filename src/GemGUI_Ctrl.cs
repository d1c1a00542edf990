/*
 * Controls the gem screen's popups and gauge: the remove confirmation, the not-enough-gold
 * warning, the equip bonus window, the slot lock notice and a self-closing capacity warning. Gem
 * creation and test generation are passed to Gem_Ctrl, while this class reads and updates counts
 * and timers in DataManager. Removing a gem is a two-step exchange: Req_Remove_GemHole stores the
 * caller's callback and shows the confirmation, and Evt_Btn_Remove_Gem_OK later invokes it.
 * Req_Recharge_Gem adds a drop when the recharge countdown has run out and redraws the gauge.
 */
using UnityEngine;

public class GemGUI_Ctrl : MonoBehaviour {
    #region Type Define
    /// <summary>
    /// Callback supplied by the caller of Req_Remove_GemHole and run when removal is confirmed.
    /// </summary>
    public delegate  void Del_Remove_Gem();
    #endregion


    #region Reperence Class
    [Header("Reperence Class")]
    public GUIManager m_cGUIManager;
    public Gem_Ctrl m_cGemCtrl;
    #endregion



    #region Unity Interface Linkage
    [Header("GUI")]
    public UISlider m_sdGem_Recharge;

    public UILabel m_lbRemoveGold;
    public UILabel m_lbWaningGold;
    public UILabel m_lbJewelValue; // JewelBouns 에서 보석의 현재 능력을 표시
    public UILabel m_lbEquipBonus; // 장착 전 무기의 능력 값.


    public GameObject m_objGemRemove_Wnd;
    public GameObject m_objGemBonus_Wnd;
    public GameObject m_objGemWaning_Wnd;
    public GameObject m_objSlotLock_Wnd;
    public GameObject m_objCapacityWarn_Wnd;
    public GameObject m_objDropBtn_Effect; // 보석 홀이 다 채워졌을 때 드롭 버튼에 나타나는 파티클


    // 램용 스트링 데이터 관련 변수들
    [Header("Language Label")]
    public UILabel m_LbJewelCount;
    public UILabel m_LbBtnJewelMake;
    public UILabel m_LbJewelRemove;
    public UILabel m_LbJewelability; // JewelBouns 항목 아래에 나오는 보석의 능력 표시 텍스트
    public UILabel m_LbJewelEquip; // JewelBouns 에서 장착 후 효과 텍스트 표시
    public UILabel m_LbJewelRemoveWarn;
    public UILabel m_LbSlotWarn;
    public UILabel m_LbCapacityWarn;
    public UILabel m_LbBtnOK;
    public UILabel m_LbBtnNo;
    public UILabel m_LbBtnDone;
    public UILabel m_LbBtnDone_2;
    public UILabel m_LbBtnDone_3;
    #endregion

    #region Values
    /// <summary>
    /// Holds the pending removal between Req_Remove_GemHole and the OK button; it is replaced on
    /// each affordable request and not cleared after use.
    /// </summary>
    Del_Remove_Gem Req_del_Remove_Gem;  

    #endregion



    #region Control Functions
    public void Initialize()
    {
        Init_Language();
        m_objDropBtn_Effect.SetActive(false);
        gameObject.SetActive(false);
    }
    void Init_Language()
    {
        m_LbJewelCount.text = Language_Data.Req_Get_Language_GUI("ID_JEWEL_COUNT");
        m_LbBtnJewelMake.text = Language_Data.Req_Get_Language_GUI("ID_MAIN_MAKE_JEWEL");
        m_LbJewelRemove.text = Language_Data.Req_Get_Language_GUI("ID_WND_JEWEL_REMOVE");
        m_LbJewelability.text = Language_Data.Req_Get_Language_GUI("ID_WND_JEWEL_VALUE");
        m_LbJewelEquip.text = Language_Data.Req_Get_Language_GUI("ID_WND_JEWEL_RESULT");
        m_LbJewelRemoveWarn.text = Language_Data.Req_Get_Language_GUI("ID_WND_JEWEL_WARN");
        m_LbSlotWarn.text = Language_Data.Req_Get_Language_GUI("ID_WND_SLOT_LOCK");
        m_LbCapacityWarn.text = Language_Data.Req_Get_Language_GUI("ID_WND_JEWEL_CAPACITY_WARN");
        m_LbBtnOK.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_OK");
        m_LbBtnNo.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_NO");
        m_LbBtnDone.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_DONE");
        m_LbBtnDone_2.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_DONE");
        m_LbBtnDone_3.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_DONE");
    }


    /// <summary>
    /// CancelInvoke also drops any pending capacity-warning close; that window is hidden directly
    /// here instead.
    /// </summary>
    public void Req_Activate_Ctrl()
    {
        CancelInvoke();
        m_objGemBonus_Wnd.SetActive(false);
        m_objGemRemove_Wnd.SetActive(false);
        m_objGemWaning_Wnd.SetActive(false);
        m_objSlotLock_Wnd.SetActive(false);
        m_objCapacityWarn_Wnd.SetActive(false);
        this.gameObject.SetActive(true);
        
    }

    public void Req_Deactivate_Ctrl()
    {
        Deactivate_Ctrl();
    }

    // 보석 재충전 게이지
    public void Req_Recharge_Gem()
    {
        // Acts only when recharging is unlocked (positive time) and the countdown has reached
        // zero: the countdown restarts from the full time and one drop is added unless the count
        // is already at its maximum. With a max of 3 and a count of 3, the timer still restarts
        // but nothing is added.
        if (DataManager.Skill_Increase_Value.nRecharge_Time > 0 && DataManager.Cool_Time.nRecharge_Sec <= 0)
        {
            DataManager.Cool_Time.nRecharge_Sec = DataManager.Skill_Increase_Value.nRecharge_Time;
            if (DataManager.Jewel_Data.nJewel_Drop_Cnt < DataManager.Skill_Increase_Value.nDrop_Number_Max)
            {
                DataManager.Jewel_Data.nJewel_Drop_Cnt++;
                DataManager.Update_GUI();
            }
        }
        // The slider is seconds left divided by the full recharge time, as a fraction.
        m_sdGem_Recharge.value = (float)DataManager.Cool_Time.nRecharge_Sec / (float)DataManager.Skill_Increase_Value.nRecharge_Time;
    }


    // 보석 제거
    public void Req_Remove_GemHole(int RemoveGold, Del_Remove_Gem Remove_Gem)
    {
        // Removal requests are ignored entirely until the tutorial is done.
        if (DataManager.Tutorial.bTutorialDone == false)
            return;
        // Passes the cost negated, e.g. 500 as -500; when that check fails, the warning window
        // shows the same cost instead of the confirmation.
        if (DataManager.Check_GoldPoint(-RemoveGold))
        {
            Req_del_Remove_Gem = Remove_Gem;
            m_lbRemoveGold.text = RemoveGold.ToString();
            m_objGemRemove_Wnd.SetActive(true);
        }
        else
        {
            m_lbWaningGold.text = RemoveGold.ToString();
            m_objGemWaning_Wnd.SetActive(true);
        }
    }

    // 장착 후 능력 윈도우
    public void Req_Activate_BonusWnd(Enum.GEM_KIND nKind, float fMin, float fMax, float fBouns)
    {
        // Shows the gem's range as "min ~ max" after the stat name; only the critical rate bonus
        // is formatted to one decimal, so 2.46 shows "+2.5", while the other kinds use the default
        // float text. A kind outside these three leaves both labels as they were and still opens
        // the window.
        switch (nKind)
        {
            case Enum.GEM_KIND.DAMAGE:
                m_lbJewelValue.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_ATTACK") + string.Format(": {0} ~ {1}", fMin, fMax);
                m_lbEquipBonus.text = "+" + fBouns.ToString();
                break;
            case Enum.GEM_KIND.CRITICAL_DMG:
                m_lbJewelValue.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_CRITICAL_DMG") + string.Format(": {0} ~ {1}", fMin, fMax);
                m_lbEquipBonus.text = "+" + fBouns.ToString();
                break;
            case Enum.GEM_KIND.CRITICAL_RATE:
                m_lbJewelValue.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_CRITICAL_RATE") + string.Format(": {0} ~ {1}", fMin, fMax);
                m_lbEquipBonus.text = "+" + fBouns.ToString("N1");
                break;
        }
        m_objGemBonus_Wnd.SetActive(true);
    }
    public bool Req_BackKey()
    {
        // Closes at most one popup, in the order remove, bonus, gold warning, slot lock, and
        // returns true so the caller knows the key was consumed; before the story and tutorial are
        // done it closes nothing. The capacity warning is not handled here.
        if (DataManager.Tutorial.bStoryDone == true && DataManager.Tutorial.bTutorialDone == true)
        {
            if (m_objGemRemove_Wnd.active)
            {
                m_objGemRemove_Wnd.SetActive(false);
                return true;
            }
            else if (m_objGemBonus_Wnd.active)
            {
                m_objGemBonus_Wnd.SetActive(false);
                return true;
            }
            else if (m_objGemWaning_Wnd.active)
            {
                m_objGemWaning_Wnd.SetActive(false);
                return true;
            }
            else if (m_objSlotLock_Wnd.active)
            {
                m_objSlotLock_Wnd.SetActive(false);
                return true;
            }
        }
        return false;
    }

    // 보석 데이터 초기화할 때만 사용.
    public void Req_Make_Gem_Test(Enum.GEM_KIND nGemKind = Enum.GEM_KIND.NONE)
    {
        m_cGemCtrl.Req_Make_Gem_Test(nGemKind);
    }

    public void Req_Activate_slotLockWnd()
    {
        m_objGemBonus_Wnd.SetActive(false);
        m_objGemRemove_Wnd.SetActive(false);
        m_objGemWaning_Wnd.SetActive(false);
        m_objSlotLock_Wnd.SetActive(true);
    }
    public void Req_Activate_DropBtn_Effect()
    {
        m_objDropBtn_Effect.SetActive(true);
    }
    #endregion



    #region Control Event

    // 화면 하단의 보석 만들기 버튼
    public void Evt_Btn_Make_Gem()
    {
        // At or above capacity the warning is shown, but Gem_Ctrl.Evt_Make_Gem_Btn is still called
        // and the drop effect cleared either way.
        if (DataManager.Jewel_Data.nJewel_Capacity_Cnt >= DataManager.Skill_Increase_Value.nCapacity_Max)
        {
            Activate_CapacityWarnWnd();
        }
        m_cGemCtrl.Evt_Make_Gem_Btn(Enum.GEM_KIND.NONE);
        m_objDropBtn_Effect.SetActive(false);
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    // 보석 제거 윈도우에서 확인 버튼
    public void Evt_Btn_Remove_Gem_OK()
    {
        // Runs the callback stored by the last affordable Req_Remove_GemHole call.
        Req_del_Remove_Gem();
        m_objGemRemove_Wnd.SetActive(false);
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    // 보석 제거 윈도우에서 취소 버튼
    public void Evt_Btn_Remove_Gem_No()
    {
        m_objGemRemove_Wnd.SetActive(false);
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    // 장착 후 능력 윈도우의 확인 버튼
    public void Evt_Btn_Close_Bonus_Wnd()
    {
        m_objGemBonus_Wnd.SetActive(false);
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    // 자원 부족 윈도우에서 확인버튼
    public void Evt_Btn_Close_Waning_Wnd()
    {
        m_objGemWaning_Wnd.SetActive(false);
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }


    public void Evt_Btn_Close_SlotLock_Wnd()
    {
        m_objSlotLock_Wnd.SetActive(false);
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    #endregion



    #region Local Functions
    void Deactivate_Ctrl()
    {
        CancelInvoke();
        gameObject.SetActive(false);
    }

    #endregion


    #region Capacity Warn Coroutine
    public void Activate_CapacityWarnWnd()
    {
        // Cancelling the pending close first means repeated warnings keep the window up for a full
        // 2 seconds after the latest one.
        CancelInvoke("Invoke_Close_CapacityWarn");
        m_objCapacityWarn_Wnd.SetActive(true);
        Invoke("Invoke_Close_CapacityWarn", 2.0f);
    }

    void Invoke_Close_CapacityWarn()
    {
        m_objCapacityWarn_Wnd.SetActive(false);
    }
    #endregion
}
