/*
 * Drives one row of a shop list, either as a purchasable entry or as a header. Initialize zeroes
 * the stored amounts and shows the entry GUI. It then fills the title, description, price and icon
 * from a fixed per-kind table, and enables or disables the buy button from saved data.
 * Initialize_Split instead shows only a localized header label. Req_Update_GUI repeats the button
 * check. Req_SetRestore switches a matching row into restore mode. The button handler sends the
 * kind and the total abrasive and gold amounts to the in-app manager.
 */
using UnityEngine;

public class Shop_ScrollItem : MonoBehaviour 
{
    [Header("Reference Class")]
    public InApp_Manager m_cInAppManager;

    [Header("Common")]
    public GameObject m_objShop_GUI;

    public UITexture m_texIcon;

    public UILabel m_lb_Title;

    public UILabel m_lb_Script;

    public UILabel m_lb_Price;

    public UIButton m_btnPurchase;

    [Header("Split GUI")]
    public GameObject m_objSplit_GUI;

    [Header("Language Label")]
    public UILabel m_lbPurchase;

    public UILabel m_lbSplit;

    /// <summary>
    /// Set only by Initialize. A header row never assigns it, so it keeps the enum's default value
    /// there.
    /// </summary>
    private Enum.SHOP m_nShopItem;


    /// <summary>
    /// Base and bonus amounts are summed whenever a purchase or restore is sent. Kinds with no
    /// amounts in Init_GUI leave all four at 0.
    /// </summary>
    private int m_nGold;

    private int m_nGold_Bonus;

    private int m_nAbresive;

    private int m_nAbresive_Bonus;

    /// <summary>
    /// Used only to build the price label. It is not passed to the in-app manager.
    /// </summary>
    private int m_nPrice;


    /// <summary>
    /// Nothing in this class sets it back to false, and Initialize doesn't reset it, so once a row
    /// enters restore mode it stays there.
    /// </summary>
    private bool m_bRestore = false;

    /// <summary>
    /// Amounts are zeroed first because Init_GUI assigns only the amounts a kind grants. The kind
    /// must be stored before Init_GUI and Load_Icon, because both branch on it or build paths from
    /// it.
    /// </summary>
    public void Initialize(Enum.SHOP nShopItem)
    {
        m_nGold = 0;
        m_nGold_Bonus = 0;

        m_nAbresive = 0;
        m_nAbresive_Bonus = 0;

        m_nPrice = 0;

        m_objShop_GUI.SetActive(true);

        m_objSplit_GUI.SetActive(false);

        m_nShopItem = nShopItem;

        Init_GUI();

        Init_Language();

        Load_Icon();
    }

    /// <summary>
    /// Only the visible GUI is swapped and the header text set. The kind, amounts, restore flag and
    /// button state are left as they were.
    /// </summary>
    public void Initialize_Split(string Lang_ID)
    {
        m_objShop_GUI.SetActive(false);

        m_objSplit_GUI.SetActive(true);

        m_lbSplit.text = Language_Data.Req_Get_Language_GUI(Lang_ID);
    }

    private void Init_Language()
    {
        // Req_SetRestore later overwrites this label. No code here puts the purchase text back.
        m_lbPurchase.text = Language_Data.Req_Get_Language_GUI("ID_SHOP_PURCHASE");
    }

    /// <summary>
    /// Only the button's enabled state is recomputed. Labels set by Init_GUI or Req_SetRestore are
    /// kept.
    /// </summary>
    public void Req_Update_GUI()
    {
        Update_PurchaseBtn();
    }

    /// <summary>
    /// Called for every row, and rows of another kind are untouched. On a match, the button label
    /// switches to the restore text and the price label is cleared. A later Update_PurchaseBtn can
    /// still disable the button if its condition holds.
    /// </summary>
    public void Req_SetRestore(Enum.SHOP nShopItem)
    {
        if(nShopItem == m_nShopItem)
        {
            m_bRestore = true;

            m_lbPurchase.text = Language_Data.Req_Get_Language_GUI("ID_BTN_RESTORE_PURCHASE");

            m_lb_Price.text = string.Empty;
        }
    }

    /// <summary>
    /// Both paths send base plus bonus. For ABRESIVE_3 that is 600 + 50 = 650 abrasive and 0 gold.
    /// For GOLD_PACK_2 it is 0 abrasive and 9000000 + 9000000 = 18000000 gold. The button sound
    /// plays after either request call returns.
    /// </summary>
    public void Evt_Btn_Purchase()
    {
       

        if(m_bRestore)
        {
            // 구매복구
            m_cInAppManager.Req_InApp_RestorePurchase(m_nShopItem, m_nAbresive + m_nAbresive_Bonus, m_nGold + m_nGold_Bonus);
        }
        else
        {
            // 구매
            m_cInAppManager.Req_InApp_Purchase(m_nShopItem,
                                               m_nAbresive + m_nAbresive_Bonus, m_nGold + m_nGold_Bonus, 
                                               true);
        }

        Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
        
    }

    /// <summary>
    /// Each case sets the price and both labels. Pack and abrasive kinds also set amounts and
    /// insert the formatted numbers into localized templates. The remaining kinds show the
    /// looked-up text as it is. The four string locals stay empty for kinds that don't use them.
    /// </summary>
    private void Init_GUI()
    {
        string strKind = string.Empty;
        string strBonus = string.Empty;

        string strKind_Value = string.Empty;
        string strBonus_Value = string.Empty;

        switch (m_nShopItem)
        {
            #region 광고제거권

            case Enum.SHOP.AD_SKIP:
                {
                    m_nPrice = 5500;

                    m_lb_Title.text = Language_Data.Req_Get_Language_GUI("ID_SHOPAD_SKIP_TITLE");

                    m_lb_Script.text = Language_Data.Req_Get_Language_GUI("ID_SHOPAD_SKIP_SCRIPT");
                }
                break;

            #endregion

            #region 숏컷

            // Packs grant a bonus equal to the base. ABRESIVE_PACK_1 therefore sends 3000 + 3000 =
            // 6000 abrasive, and GOLD_PACK_1 sends 6000000 gold.
            case Enum.SHOP.ABRESIVE_PACK_1:
                {
                    m_nPrice = 33000;

                    m_nAbresive = 3000;
                    m_nAbresive_Bonus = 3000;

                    strKind = Language_Data.Req_Get_Language_GUI("ID_SHOP_ABRASIVE");

                    strBonus = Language_Data.Req_Get_Language_GUI("ID_SHOP_ABRASIVE_BONUS");

                    // The pattern adds group separators, so 3000 becomes 3,000 in a comma-grouping
                    // culture. A value of 0 would format as an empty string.
                    strKind_Value = string.Format("{0:#,###}", m_nAbresive);
                    strBonus_Value = string.Format("{0:#,###}", m_nAbresive_Bonus);

                    m_lb_Title.text = Language_Data.Req_Insert_Numver(strKind, strKind_Value);

                    m_lb_Script.text = Language_Data.Req_Insert_Numver(strBonus, strBonus_Value);
                }
                break;

            case Enum.SHOP.ABRESIVE_PACK_2:
                {
                    m_nPrice = 99000;

                    m_nAbresive = 9000;
                    m_nAbresive_Bonus = 9000;

                    strKind = Language_Data.Req_Get_Language_GUI("ID_SHOP_ABRASIVE");

                    strBonus = Language_Data.Req_Get_Language_GUI("ID_SHOP_ABRASIVE_BONUS");

                    strKind_Value = string.Format("{0:#,###}", m_nAbresive);
                    strBonus_Value = string.Format("{0:#,###}", m_nAbresive_Bonus);

                    m_lb_Title.text = Language_Data.Req_Insert_Numver(strKind, strKind_Value);

                    m_lb_Script.text = Language_Data.Req_Insert_Numver(strBonus, strBonus_Value);
                }
                break;

            case Enum.SHOP.GOLD_PACK_1:
                {
                    m_nPrice = 33000;

                    m_nGold = 3000000;
                    m_nGold_Bonus = 3000000;

                    strKind = Language_Data.Req_Get_Language_GUI("ID_SHOP_GOLD");

                    strBonus = Language_Data.Req_Get_Language_GUI("ID_SHOP_GOLD_BONUS");

                    strKind_Value = string.Format("{0:#,###}", m_nGold);
                    strBonus_Value = string.Format("{0:#,###}", m_nGold_Bonus);

                    m_lb_Title.text = Language_Data.Req_Insert_Numver(strKind, strKind_Value);

                    m_lb_Script.text = Language_Data.Req_Insert_Numver(strBonus, strBonus_Value);
                }
                break;

            case Enum.SHOP.GOLD_PACK_2:
                {
                    m_nPrice = 99000;

                    m_nGold = 9000000;
                    m_nGold_Bonus = 9000000;

                    strKind = Language_Data.Req_Get_Language_GUI("ID_SHOP_GOLD");

                    strBonus = Language_Data.Req_Get_Language_GUI("ID_SHOP_GOLD_BONUS");

                    strKind_Value = string.Format("{0:#,###}", m_nGold);
                    strBonus_Value = string.Format("{0:#,###}", m_nGold_Bonus);

                    m_lb_Title.text = Language_Data.Req_Insert_Numver(strKind, strKind_Value);

                    m_lb_Script.text = Language_Data.Req_Insert_Numver(strBonus, strBonus_Value);
                }
                break;

            case Enum.SHOP.ABRESIVE_1:
                {
                    m_nPrice = 1100;

                    m_nAbresive = 120;

                    strKind = Language_Data.Req_Get_Language_GUI("ID_SHOP_ABRASIVE");

                    strKind_Value = string.Format("{0:#,###}", m_nAbresive);

                    m_lb_Title.text = Language_Data.Req_Insert_Numver(strKind, strKind_Value);

                    // Kinds with no bonus hide the description label instead of filling it.
                    // Nothing in this class shows it again.
                    m_lb_Script.gameObject.SetActive(false);
                }
                break;

            case Enum.SHOP.ABRESIVE_2:
                {
                    m_nPrice = 3300;

                    m_nAbresive = 360;

                    strKind = Language_Data.Req_Get_Language_GUI("ID_SHOP_ABRASIVE");

                    strKind_Value = string.Format("{0:#,###}", m_nAbresive);

                    m_lb_Title.text = Language_Data.Req_Insert_Numver(strKind, strKind_Value);

                    m_lb_Script.gameObject.SetActive(false);
                }
                break;

            case Enum.SHOP.ABRESIVE_3:
                {
                    m_nPrice = 5500;

                    // From ABRESIVE_3 on, the bonus is smaller than the base, unlike the packs.
                    m_nAbresive = 600;
                    m_nAbresive_Bonus = 50;

                    
                    strKind = Language_Data.Req_Get_Language_GUI("ID_SHOP_ABRASIVE");

                    strBonus = Language_Data.Req_Get_Language_GUI("ID_SHOP_ABRASIVE_BONUS");

                    strKind_Value = string.Format("{0:#,###}", m_nAbresive);
                    strBonus_Value = string.Format("{0:#,###}", m_nAbresive_Bonus);

                    m_lb_Title.text = Language_Data.Req_Insert_Numver( strKind, strKind_Value );

                    m_lb_Script.text = Language_Data.Req_Insert_Numver(strBonus, strBonus_Value);
                }
                break;

            case Enum.SHOP.ABRESIVE_4:
                {
                    m_nPrice = 11000;

                    m_nAbresive = 1200;
                    m_nAbresive_Bonus = 200;


                    strKind = Language_Data.Req_Get_Language_GUI("ID_SHOP_ABRASIVE");

                    strBonus = Language_Data.Req_Get_Language_GUI("ID_SHOP_ABRASIVE_BONUS");

                    strKind_Value = string.Format("{0:#,###}", m_nAbresive);
                    strBonus_Value = string.Format("{0:#,###}", m_nAbresive_Bonus);

                    m_lb_Title.text = Language_Data.Req_Insert_Numver(strKind, strKind_Value);

                    m_lb_Script.text = Language_Data.Req_Insert_Numver(strBonus, strBonus_Value);
                }
                break;

            case Enum.SHOP.ABRESIVE_5:
                {
                    m_nPrice = 33000;

                    m_nAbresive = 3600;
                    m_nAbresive_Bonus = 1000;

                    strKind = Language_Data.Req_Get_Language_GUI("ID_SHOP_ABRASIVE");

                    strBonus = Language_Data.Req_Get_Language_GUI("ID_SHOP_ABRASIVE_BONUS");

                    strKind_Value = string.Format("{0:#,###}", m_nAbresive);
                    strBonus_Value = string.Format("{0:#,###}", m_nAbresive_Bonus);

                    m_lb_Title.text = Language_Data.Req_Insert_Numver(strKind, strKind_Value);

                    m_lb_Script.text = Language_Data.Req_Insert_Numver(strBonus, strBonus_Value);
                }
                break;

            case Enum.SHOP.ABRESIVE_6:
                {
                    m_nPrice = 55000;

                    m_nAbresive = 6000;
                    m_nAbresive_Bonus = 2000;

                    strKind = Language_Data.Req_Get_Language_GUI("ID_SHOP_ABRASIVE");

                    strBonus = Language_Data.Req_Get_Language_GUI("ID_SHOP_ABRASIVE_BONUS");

                    strKind_Value = string.Format("{0:#,###}", m_nAbresive);
                    strBonus_Value = string.Format("{0:#,###}", m_nAbresive_Bonus);

                    m_lb_Title.text = Language_Data.Req_Insert_Numver(strKind, strKind_Value);

                    m_lb_Script.text = Language_Data.Req_Insert_Numver(strBonus, strBonus_Value);
                }
                break;

            case Enum.SHOP.ABRESIVE_7:
                {
                    m_nPrice = 99000;

                    m_nAbresive = 10800;
                    m_nAbresive_Bonus = 3000;

                    strKind = Language_Data.Req_Get_Language_GUI("ID_SHOP_ABRASIVE");

                    strBonus = Language_Data.Req_Get_Language_GUI("ID_SHOP_ABRASIVE_BONUS");

                    strKind_Value = string.Format("{0:#,###}", m_nAbresive);
                    strBonus_Value = string.Format("{0:#,###}", m_nAbresive_Bonus);

                    m_lb_Title.text = Language_Data.Req_Insert_Numver(strKind, strKind_Value);

                    m_lb_Script.text = Language_Data.Req_Insert_Numver(strBonus, strBonus_Value);
                }
                break;

            case Enum.SHOP.SWORD_UPGRADE:
                {
                    m_nPrice = 2200;

                    strKind = Language_Data.Req_Get_Language_GUI("ID_SHOP_SWORD_UPGRADE");

                    strBonus = Language_Data.Req_Get_Language_GUI("ID_SHOP_SWORD_UPGRADE_SCRIPT");

                    // A fixed 1 is inserted into the description template. No amount is set, so a
                    // purchase sends 0 abrasive and 0 gold.
                    strKind_Value = "1";

                    m_lb_Title.text = strKind;

                    m_lb_Script.text = Language_Data.Req_Insert_Numver(strBonus, strKind_Value);
                }
                break;

            case Enum.SHOP.JEWEL_SLOT_OPEN:
                {
                    m_nPrice = 22000;

                    strKind = Language_Data.Req_Get_Language_GUI("ID_SHOP_JEWEL_SLOT_OPEN");

                    strBonus = Language_Data.Req_Get_Language_GUI("ID_SHOP_JEWEL_SLOT_OPEN_SCRIPT");

                    // The jewel and hammer kinds show their localized text directly, with no
                    // number inserted, and send zero amounts.
                    m_lb_Title.text = strKind;

                    m_lb_Script.text = strBonus;
                }
                break;

            case Enum.SHOP.JEWEL_SLOT_COPY:
                {
                    m_nPrice = 11000;

                    strKind = Language_Data.Req_Get_Language_GUI("ID_SHOP_JEWEL_SLOT_COPY");

                    strBonus = Language_Data.Req_Get_Language_GUI("ID_SHOP_JEWEL_SLOT_COPY_SCRIPT");

                    m_lb_Title.text = strKind;

                    m_lb_Script.text = strBonus;
                }
                break;

            case Enum.SHOP.JEWEL_GROWTH_RATE:
                {
                    m_nPrice = 22000;

                    strKind = Language_Data.Req_Get_Language_GUI("ID_SHOP_JEWEL_GROWTH_RATE");

                    strBonus = Language_Data.Req_Get_Language_GUI("ID_SHOP_JEWEL_GROWTH_RATE_SCRIPT");

                    m_lb_Title.text = strKind;

                    m_lb_Script.text = strBonus;
                }
                break;

            case Enum.SHOP.JEWEL_GROWTH_3:
                {
                    m_nPrice = 11000;

                    strKind = Language_Data.Req_Get_Language_GUI("ID_SHOP_JEWEL_GROWTH_3");

                    strBonus = Language_Data.Req_Get_Language_GUI("ID_SHOP_JEWEL_GROWTH_3_SCRIPT");

                    m_lb_Title.text = strKind;

                    m_lb_Script.text = strBonus;
                }
                break;

            case Enum.SHOP.EXP_HAMMER:
                {
                    m_nPrice = 11000;

                    strKind = Language_Data.Req_Get_Language_GUI("ID_SHOP_EXP_HAMMER");

                    strBonus = Language_Data.Req_Get_Language_GUI("ID_SHOP_EXP_HAMMER_SCRIPT");

                    m_lb_Title.text = strKind;

                    m_lb_Script.text = strBonus;
                }
                break;

            #endregion
        }

        // Every kind ends here, so 33000 shows as ￦33,000. A kind with no case keeps m_nPrice at
        // 0, which this pattern renders as just ￦.
        m_lb_Price.text = string.Format("￦{0:#,###}", m_nPrice);

        Update_PurchaseBtn();
    }

    /// <summary>
    /// The button starts enabled and is disabled only when a case's condition holds. Kinds without
    /// a case here, such as ABRESIVE_1 to ABRESIVE_7, stay enabled.
    /// </summary>
    private void Update_PurchaseBtn()
    {
        m_btnPurchase.isEnabled = true;

        switch(m_nShopItem)
        {
            case Enum.SHOP.AD_SKIP:
                // One-time kinds read a saved flag. While it is set, every refresh disables the
                // row again.
                if (DataManager.Shop_Data.bAD_SKIP)
                {
                    m_btnPurchase.isEnabled = false;
                }
                break;

            case Enum.SHOP.ABRESIVE_PACK_1:
                if (DataManager.Shop_Data.bABRESIVE_PACK_1)
                {
                    m_btnPurchase.isEnabled = false;
                }
                break;

            case Enum.SHOP.ABRESIVE_PACK_2:
                if (DataManager.Shop_Data.ABRESIVE_PACK_2)
                {
                    m_btnPurchase.isEnabled = false;
                }
                break;

            case Enum.SHOP.GOLD_PACK_1:
                if (DataManager.Shop_Data.GOLD_PACK_1)
                {
                    m_btnPurchase.isEnabled = false;
                }
                break;

            case Enum.SHOP.GOLD_PACK_2:
                if (DataManager.Shop_Data.GOLD_PACK_2)
                {
                    m_btnPurchase.isEnabled = false;
                }
                break;

            case Enum.SHOP.SWORD_UPGRADE:
                // Disables at the last table level. With 10 entries, an index of 9 or more
                // disables the button, and an index of 8 leaves it enabled.
                if(DataManager.Sword_Data.nSword_IDX >= Table_Data.m_lstSWORD_LEVEL.Count - 1)
                {
                    m_btnPurchase.isEnabled = false;
                }
                break;

            case Enum.SHOP.JEWEL_SLOT_OPEN:
                // Disabled when the add-on is already owned or the hole count is already 4 or
                // more. Three holes with no add-on leaves the button enabled.
                if(AddOnDataManager.bJEWEL_SLOT_OPEN || DataManager.Jewel_Data.nJewel_Hole_Cnt >= 4)
                {
                    m_btnPurchase.isEnabled = false;
                }
                break;

            case Enum.SHOP.JEWEL_GROWTH_3:
                if(AddOnDataManager.bJEWEL_GROWTH_3)
                {
                    m_btnPurchase.isEnabled = false;
                }
                break;

            case Enum.SHOP.JEWEL_GROWTH_RATE:
                if(AddOnDataManager.bJEWEL_GROWTH_RATE)
                {
                    m_btnPurchase.isEnabled = false;
                }
                break;

            case Enum.SHOP.EXP_HAMMER:
                if(AddOnDataManager.bEXP_HAMMER)
                {
                    m_btnPurchase.isEnabled = false;
                }
                break;
        }
    }

    private void Load_Icon()
    {
        // The kind's enum name is appended to the folder path, so AD_SKIP loads the texture named
        // AD_SKIP from that folder. Resources.Load returns null if no texture has that name.
        m_texIcon.mainTexture = Resources.Load<Texture2D>("Image/GUI/Main_GUI/Page/Scroll_Icon/Shop/" + m_nShopItem);
    }
}
