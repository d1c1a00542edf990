/*
 * Renders one row of the sword increase list and handles its purchase button. Initialize stores
 * the row kind, the price kind and the list's redraw callback, then Update_GUI sends buff rows to
 * Set_Buff_Item and stat rows to Update_Increase_GUI. For stat rows, Level, Get_Table and Get_Name
 * switch on the same kind in the same order, so a kind always pairs its saved level with its own
 * table and name list. A purchase writes the new level straight into DataManager through the ref
 * that Level returns, then calls the shared callback so every row redraws against the new balance.
 * Initialize must run before OnGUI, Req_Update_GUI or a purchase can use the kind fields.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One row of the sword increase list, the counterpart of IncreaseSkill_ScrollItem. A stat row
/// (basic stats priced in gold, extra stats in abrasive) has its level in DataManager.Sword_Increase_Data,
/// which indexes its Table_Data.m_lstSWORD_Increase_* or m_lstSWORD_Extra_* table: entry nLevel
/// is the current value, entry nLevel + 1 the next value and its price, the last entry the max.
/// The DOUBLE_GOLD and DOUBLE_EXP rows start their buff through an ad (at once with the ad skip).
/// Initialize_Split makes the row a section divider instead.
/// </summary>
public class IncreaseSword_ScrollItem : MonoBehaviour
{
    /// <summary>
    /// Callback type the list owner passes in, so one row's purchase can redraw every row in the
    /// list.
    /// </summary>
    public delegate void DeleUpdateGUI();

    [Header("Reference Class")]
    public AD_Manager m_cAD_Manager;

    [Header("Label")]
    public UILabel m_lb_Title;
    public UILabel m_lb_Script;
    public UILabel m_lb_Value;
    public UILabel m_lb_Price;

    [Header("GUI")]
    public GameObject m_objIncrease_GUI;
    public GameObject m_objSplit_GUI;
    public UITexture m_texPriceIcon;
    public UIButton m_btnPurchase;
    public UITexture m_texAD_Icon;
    public UITexture m_texIcon;

    #region Language Label
    [Header("Language Label")]
    public UILabel m_lbPurchase;
    public UILabel m_lbSplit;

    #endregion Language Label

    /// <summary>
    /// Set in Initialize and called after each buff request or completed purchase.
    /// </summary>
    private DeleUpdateGUI Del_Evt_UpdateScrollItem_All;
    /// <summary>
    /// Picks the level field, table and name list, and decides whether the row is a buff row.
    /// </summary>
    private Enum.INCREASE_ITEM m_nItemKind;
    /// <summary>
    /// Chooses which balance is checked and charged, and which price icon is loaded.
    /// </summary>
    private Enum.POINT m_nPriceKind;
    /// <summary>
    /// OnGUI checks this before it reads m_nItemKind, so split rows never go down the buff path.
    /// </summary>
    private bool m_bItem;       // Initialize 된 줄만 (구분 줄과 원본은 아님)

    public void Initialize(Enum.INCREASE_ITEM nItemKind, Enum.POINT nPriceKind, DeleUpdateGUI Evt_UpdateScroll)
    {
        m_objIncrease_GUI.SetActive(true);
        m_objSplit_GUI.SetActive(false);
        // Hidden here for every row; Set_Buff_Item turns it back on only for the two double rows.
        m_texAD_Icon.gameObject.SetActive(false);

        Del_Evt_UpdateScrollItem_All = Evt_UpdateScroll;
        m_nItemKind  = nItemKind;
        m_nPriceKind = nPriceKind;
        m_bItem      = true;

        m_lbPurchase.text = Language_Data.Req_Get_Language_GUI("ID_BTN_INCREASE");

        // Runs after the fields above are set, because the drawing and icon loading both read
        // m_nItemKind and m_nPriceKind.
        Update_GUI();
        Load_IconImage();
    }

    public void Initialize_Split(string Lang_ID)
    {
        // Only the divider text is set; the kind fields keep their defaults and OnGUI stays off.
        m_bItem = false;
        m_objIncrease_GUI.SetActive(false);
        m_objSplit_GUI.SetActive(true);
        m_lbSplit.text = Language_Data.Req_Get_Language_GUI(Lang_ID);
    }

    /// <summary>
    /// Keeps the remaining buff time and the button of the double rows current while the page is
    /// open.
    /// </summary>
    private void OnGUI()
    {
        // Unity can call OnGUI several times per frame, so the countdown label is rebuilt on each
        // GUI event while the row is live.
        if (m_bItem && Is_BuffItem())
        {
            Update_Buff_GUI();
        }
    }

    /// <summary>
    /// Entry point the list owner uses to redraw this row, for example from the shared callback.
    /// </summary>
    public void Req_Update_GUI()
    {
        Update_GUI();
    }

    /// <summary>
    /// A double row starts its buff (refused while it runs). A stat row is refused at its max level
    /// or without the price; otherwise the level rises, the sword values are recomputed and only then
    /// the price is charged.
    /// </summary>
    public void Evt_Btn_Purchace()
    {
        // The click sound plays before any check, so refused clicks still make a sound.
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);

        switch (m_nItemKind)
        {
            case Enum.INCREASE_ITEM.DOUBLE_GOLD:
                // Refused while the buff still has seconds left or before the tutorial is done.
                if (Is_Buff_Ready() == false)
                {
                    return;
                }
                // With the ad skip, the buff starts at once; otherwise the request goes to
                // AD_Manager.
                if (DataManager.Shop_Data.bAD_SKIP)
                {
                    DataManager.Set_Gold_Buff();
                }
                else
                {
                    m_cAD_Manager.Req_Get_DoubleGold_AD();
                }
                // Runs right after the request is made, not after an ad finishes.
                Del_Evt_UpdateScrollItem_All();
                return;

            case Enum.INCREASE_ITEM.DOUBLE_EXP:
                if (Is_Buff_Ready() == false)
                {
                    return;
                }
                if (DataManager.Shop_Data.bAD_SKIP)
                {
                    DataManager.Set_Exp_Buff();
                }
                else
                {
                    m_cAD_Manager.Req_Get_DoubleExp_AD();
                }
                Del_Evt_UpdateScrollItem_All();
                return;
        }

        // Only stat rows get here, because both buff cases return above.
        List<Table_Data.INCREASE_ITEM> ItemList = Get_Table();
        int nLevel = Level();

        // Levels index the table, so the last entry is the max; with 11 entries, level 10 is
        // refused. Using >= also refuses a saved level past the table end.
        if (nLevel >= ItemList.Count - 1)
        {
            return;
        }

        // The next level's entry holds its own price, so at level 3 the cost is
        // ItemList[4].nPrice.
        int nPrice = ItemList[nLevel + 1].nPrice;

        switch (m_nPriceKind)
        {
            case Enum.POINT.GOLD:
                // The check gets the same negative amount that Update_GoldPoint applies below; if
                // it fails, both the level and the balance stay unchanged.
                if (DataManager.Check_GoldPoint(-nPrice) == false)
                {
                    return;
                }
                break;

            case Enum.POINT.ABRASIVE:
                if (DataManager.Check_AbrasivePoint(-nPrice) == false)
                {
                    return;
                }
                break;
        }

        // Level returns a ref to the DataManager field, so the increment changes the saved level
        // itself.
        Level()++;

        // The sword values are rebuilt from the new level before the GUI refresh.
        DataManager.Set_Sword_Increase_Value();
        DataManager.Update_GUI();

        switch (m_nPriceKind)
        {
            case Enum.POINT.GOLD:
                // nPrice was read before the increment, so the charge is the price of the level
                // just bought.
                DataManager.Update_GoldPoint(-nPrice);
                break;

            case Enum.POINT.ABRASIVE:
                DataManager.Update_AbrasivePoint(-nPrice);
                break;
        }

        // 남은 재화가 바뀌었으니 모든 줄의 버튼을 다시 그린다
        Del_Evt_UpdateScrollItem_All();
    }

    private void Update_GUI()
    {
        if (Is_BuffItem())
        {
            // Buff rows show a countdown and a free price instead of a table row.
            Set_Buff_Item();
        }
        else
        {
            Update_Increase_GUI();
        }
    }

    private bool Is_BuffItem()
    {
        // Only these two kinds are buff rows; every other kind reads a level table.
        return m_nItemKind == Enum.INCREASE_ITEM.DOUBLE_GOLD || m_nItemKind == Enum.INCREASE_ITEM.DOUBLE_EXP;
    }

    private void Set_Buff_Item()
    {
        // Any buff row that is not DOUBLE_GOLD is treated as the exp buff.
        bool bGold = m_nItemKind == Enum.INCREASE_ITEM.DOUBLE_GOLD;

        m_lb_Title.text  = Language_Data.Req_Get_Language_GUI(bGold ? "ID_DOUBLE_GOLD" : "ID_DOUBLE_EXP");
        m_lb_Script.text = Language_Data.Req_Get_Language_GUI(bGold ? "ID_DOUBLE_GOLD_SCRIPT" : "ID_DOUBLE_EXP_SCRIPT");
        m_lb_Price.text  = Language_Data.Req_Get_Language_GUI("ID_PRICE_FREE");
        // The AD icon replaces the price icon, because the buff costs an ad instead of points.
        m_texAD_Icon.gameObject.SetActive(true);
        m_texPriceIcon.gameObject.SetActive(false);

        Update_Buff_GUI();
    }

    // 버프의 남은 초
    private int Get_Buff_Sec()
    {
        // These counters are lowered elsewhere; negative values are clamped to 0 so the label
        // never shows a negative time.
        int nSec = m_nItemKind == Enum.INCREASE_ITEM.DOUBLE_GOLD ? DataManager.Cool_Time.nGold_Buff_Sec : DataManager.Cool_Time.nExp_Buff_Sec;
        return nSec > 0 ? nSec : 0;
    }

    // 버프가 끝난 뒤에만, 튜토리얼 중에는 안 된다
    private bool Is_Buff_Ready()
    {
        return Get_Buff_Sec() <= 0 && DataManager.Tutorial.bTutorialDone;
    }

    /// <summary>
    /// Shows the buff's remaining time and enables the row once the buff can start again.
    /// </summary>
    private void Update_Buff_GUI()
    {
        int nSec = Get_Buff_Sec();
        // Minutes are not wrapped into hours: 125 s shows ">> 02:05" and 3600 s shows ">> 60:00".
        m_lb_Value.text = ">> " + (nSec / 60).ToString("00") + ":" + (nSec % 60).ToString("00");

        bool bEnable = Is_Buff_Ready();
        // Writes only on change, so the frequent OnGUI calls do not set isEnabled every time.
        if (m_btnPurchase.isEnabled != bEnable)
        {
            m_btnPurchase.isEnabled = bEnable;
        }
    }

    private void Update_Increase_GUI()
    {
        List<Table_Data.INCREASE_ITEM> ItemList = Get_Table();
        int nLevel = Level();
        // Clamps a level past the table end to the last entry, so the row draws as maxed out
        // instead of indexing past the list.
        if (nLevel > ItemList.Count - 1)
        {
            nLevel = ItemList.Count - 1;
        }

        string strName = Get_Name(nLevel);
        // Uses the localized name for this level, and falls back to the table's strName when that
        // is null or empty.
        m_lb_Title.text  = string.IsNullOrEmpty(strName) ? ItemList[nLevel].strName : strName;
        m_lb_Script.text = string.Empty;

        // Below the max, the row shows current and next values, e.g. level 2 shows entries 2 and 3
        // with entry 3's price.
        if (nLevel < ItemList.Count - 1)
        {
            int nPrice = ItemList[nLevel + 1].nPrice;
            m_lb_Value.text = string.Format(">> {0} ▶ {1}", ItemList[nLevel].fValue, ItemList[nLevel + 1].fValue);
            m_lb_Price.text = nPrice.ToString();

            switch (m_nPriceKind)
            {
                case Enum.POINT.GOLD:
                    // The button enables when the balance covers the next price, the same price
                    // Evt_Btn_Purchace checks.
                    m_btnPurchase.isEnabled = DataManager.Point_Data.nGold_Point >= nPrice;
                    break;

                case Enum.POINT.ABRASIVE:
                    m_btnPurchase.isEnabled = DataManager.Point_Data.nAbrasive_Point >= nPrice;
                    break;
            }
        }
        else
        {
            // At the max, "X" takes the place of the next value, the price is cleared and the
            // button is disabled.
            m_lb_Value.text = string.Format(">> {0} ▶ {1}", ItemList[nLevel].fValue, "X");
            m_lb_Price.text = string.Empty;
            m_btnPurchase.isEnabled = false;
        }
    }

    private void Load_IconImage()
    {
        switch (m_nPriceKind)
        {
            case Enum.POINT.GOLD:
                m_texPriceIcon.mainTexture = Resources.Load<Texture>("Image/GUI/Icon/Gold_Icon");
                break;

            case Enum.POINT.ABRASIVE:
                m_texPriceIcon.mainTexture = Resources.Load<Texture>("Image/GUI/Icon/Abasive_Icon");
                break;
        }

        // Concatenating the enum gives its name, so DAMAGE loads ".../Scroll_Icon/Sword/DAMAGE".
        m_texIcon.mainTexture = Resources.Load<Texture2D>("Image/GUI/Main_GUI/Page/Scroll_Icon/Sword/" + m_nItemKind);
    }

    // 줄 종류의 레벨 (DataManager.Sword_Increase_Data)
    private ref int Level()
    {
        // The default case serves every kind not listed above; only stat rows reach this method
        // through the shown callers.
        switch (m_nItemKind)
        {
            case Enum.INCREASE_ITEM.DAMAGE:                 return ref DataManager.Sword_Increase_Data.nDamage_LV;
            case Enum.INCREASE_ITEM.CRITICAL_DMG:           return ref DataManager.Sword_Increase_Data.nCriticalDmg_LV;
            case Enum.INCREASE_ITEM.CRITICAL_RATE:          return ref DataManager.Sword_Increase_Data.nCriticalRate_LV;
            case Enum.INCREASE_ITEM.STAMINA:                return ref DataManager.Sword_Increase_Data.nStamina_LV;
            case Enum.INCREASE_ITEM.RANGE:                  return ref DataManager.Sword_Increase_Data.nRange_LV;
            case Enum.INCREASE_ITEM.EXTRA_DAMAGE:           return ref DataManager.Sword_Increase_Data.nExtra_Damage_LV;
            case Enum.INCREASE_ITEM.EXTRA_CRITICAL_DMG:     return ref DataManager.Sword_Increase_Data.nExtra_CriticalDmg_LV;
            case Enum.INCREASE_ITEM.EXTRA_CRITICAL_RATE:    return ref DataManager.Sword_Increase_Data.nExtra_CriticalRate_LV;
            case Enum.INCREASE_ITEM.EXTRA_STAMINA:          return ref DataManager.Sword_Increase_Data.nExtra_Stamina_LV;
            default:                                        return ref DataManager.Sword_Increase_Data.nExtra_Range_LV;
        }
    }

    private List<Table_Data.INCREASE_ITEM> Get_Table()
    {
        // Keeps the same case order as Level, so each kind's level indexes its own table.
        switch (m_nItemKind)
        {
            case Enum.INCREASE_ITEM.DAMAGE:                 return Table_Data.m_lstSWORD_Increase_Attack;
            case Enum.INCREASE_ITEM.CRITICAL_DMG:           return Table_Data.m_lstSWORD_Increase_CD;
            case Enum.INCREASE_ITEM.CRITICAL_RATE:          return Table_Data.m_lstSWORD_Increase_CR;
            case Enum.INCREASE_ITEM.STAMINA:                return Table_Data.m_lstSWORD_Increase_Stamina;
            case Enum.INCREASE_ITEM.RANGE:                  return Table_Data.m_lstSWORD_Increase_Range;
            case Enum.INCREASE_ITEM.EXTRA_DAMAGE:           return Table_Data.m_lstSWORD_Extra_Attack;
            case Enum.INCREASE_ITEM.EXTRA_CRITICAL_DMG:     return Table_Data.m_lstSWORD_Extra_CD;
            case Enum.INCREASE_ITEM.EXTRA_CRITICAL_RATE:    return Table_Data.m_lstSWORD_Extra_CR;
            case Enum.INCREASE_ITEM.EXTRA_STAMINA:          return Table_Data.m_lstSWORD_Extra_Stamina;
            default:                                        return Table_Data.m_lstSWORD_Extra_Range;
        }
    }

    private string Get_Name(int nIDX)
    {
        // Names are looked up by the same level index as the table entry, in the same kind order
        // as Get_Table.
        switch (m_nItemKind)
        {
            case Enum.INCREASE_ITEM.DAMAGE:                 return Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageIncreaseAttack);
            case Enum.INCREASE_ITEM.CRITICAL_DMG:           return Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageIncreaseCriticalDmg);
            case Enum.INCREASE_ITEM.CRITICAL_RATE:          return Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageIncreaseCriticalRate);
            case Enum.INCREASE_ITEM.STAMINA:                return Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageIncreaseStamina);
            case Enum.INCREASE_ITEM.RANGE:                  return Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageIncreaseRange);
            case Enum.INCREASE_ITEM.EXTRA_DAMAGE:           return Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageIncreaseExtraAttack);
            case Enum.INCREASE_ITEM.EXTRA_CRITICAL_DMG:     return Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageIncreaseExtraCriticalDmg);
            case Enum.INCREASE_ITEM.EXTRA_CRITICAL_RATE:    return Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageIncreaseExtraCriticalRate);
            case Enum.INCREASE_ITEM.EXTRA_STAMINA:          return Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageIncreaseExtraStamina);
            default:                                        return Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageIncreaseExtraRange);
        }
    }
}
