/*
 * Drives one row of the equipment scroll list, shown in one of three modes. As an equipment slot
 * it shows the slot's current level and two stats; as a purchase row it raises a random slot by
 * one level for 300 abrasive points; as a split row it shows only a localized label. Initialize
 * stores the item kind and then fills panels, labels and icon from it, while Initialize_Split
 * fills only the split panel. Names and stats come from the per-slot lists in Table_Data, indexed
 * by the slot level kept in DataManager.Equipment_Data, and a level equal to a list's last index
 * counts as maxed.
 */
using System.Collections.Generic;

using UnityEngine;

using Enum;

public class Equipment_ScrollItem : MonoBehaviour
{
    public delegate void DeleUpdateGUI();

    /// <summary>
    /// Receives the slot chosen by each successful purchase, after its level has already been
    /// raised.
    /// </summary>
    [Header ("Reference Class")]
    public Equipment_Ctrl                   m_cEquipmentCtrl;

    [Header ("Common")]
    public GameObject                       m_objEquipItem_GUI;
    public UITexture                        m_texIcon;
    public UILabel                          m_lb_Title;

    [Header ("Purchase GUI")]
    public GameObject                       m_objPurchase_GUI;
    public UILabel                          m_lb_Script;
    public UILabel                          m_lb_Price;
    public UIButton                         m_btnPurchase;

    [Header ("Equioment GUI")]
    public GameObject                       m_objEquipment_GUI;
    public UILabel                          m_lb_Value;
    public UILabel                          m_lb_Level;

    [Header ("Split GUI")]
    public GameObject                       m_objSplit_GUI;

    [Header ("Language Label")]
    public UILabel                          m_lbPurchase;
    public UILabel                          m_lbEquipting;
    public UILabel                          m_lbSplit;

    private DeleUpdateGUI                   Del_Evt_UpdateScrollItem_All;

    /// <summary>
    /// Set only by Initialize; Update_GUI, Update_EquipmentGUI and Load_Icon all switch on it, and
    /// PURCHASE selects the purchase panel instead of a slot.
    /// </summary>
    private EQUIPMENT_ITEM                  m_nItemKind;
    public  EQUIPMENT_ITEM                  nItemKind { get { return m_nItemKind; } }

    /// <summary>
    /// All four panels are switched off first because Update_GUI only ever turns panels on. The
    /// kind must be stored before Update_GUI and Load_Icon run, since both read it.
    /// </summary>
    public void Initialize (EQUIPMENT_ITEM nItemKind)
    {
        m_objEquipItem_GUI.SetActive (true);
        m_objPurchase_GUI.SetActive (false);
        m_objEquipment_GUI.SetActive (false);
        m_objSplit_GUI.SetActive (false);

        m_nItemKind = nItemKind;

        Init_Language ();
        Update_GUI ();
        Load_Icon ();
    }

    /// <summary>
    /// Sets neither m_nItemKind nor the icon; only the split label is filled, from the language ID
    /// passed in.
    /// </summary>
    public void Initialize_Split (string Lang_ID)
    {
        m_objEquipItem_GUI.SetActive (false);
        m_objPurchase_GUI.SetActive (false);
        m_objEquipment_GUI.SetActive (false);
        m_objSplit_GUI.SetActive (true);

        m_lbSplit.text = Language_Data.Req_Get_Language_GUI(Lang_ID);
    }

    private void Init_Language ()
    {
        m_lbPurchase.text    = Language_Data.Req_Get_Language_GUI("ID_SHOP_PURCHASE");
        m_lbEquipting.text   = Language_Data.Req_Get_Language_GUI("ID_EQUIPMENTING");
    }

    /// <summary>
    /// Redraws from the current DataManager levels and points without reloading the icon or the
    /// purchase and equipping labels.
    /// </summary>
    public void Req_Update_GUI ()
    {
        Update_GUI ();
    }

    /// <summary>
    /// Purchase flow: sound, point check, pick a random slot that is not maxed, raise it one level,
    /// charge 300 points, then notify the controller and DataManager.
    /// </summary>
    public void Evt_Btn_Purchase ()
    {
        Sound_Manager.instance.Req_Play_Sound (SOUND.BUTTON);

        // Nothing after the sound happens unless DataManager.Check_AbrasivePoint accepts a change
        // of -300.
        if (DataManager.Check_AbrasivePoint(-300))
        {
            // Collects only slots whose level is below the last index of their table, e.g. a
            // helmet table of 11 entries admits levels 0 to 9.
            List<EQUIPMENT_ITEM> EquipList = new List<EQUIPMENT_ITEM>();

            // 장비의 현재 레벨이 장비의 최대 레벨을 넘지 않는 장비 아이템만 넣어준다
            if (DataManager.Equipment_Data.nHelmet_LV   < Table_Data.m_lstEquipment_Helmet.Count    - 1) { EquipList.Add(EQUIPMENT_ITEM.HELMET); }
            if (DataManager.Equipment_Data.nArmor_LV    < Table_Data.m_lstEquipment_Armor.Count     - 1) { EquipList.Add(EQUIPMENT_ITEM.ARMOR); }
            if (DataManager.Equipment_Data.nGloves_LV   < Table_Data.m_lstEquipment_Gloves.Count    - 1) { EquipList.Add(EQUIPMENT_ITEM.GLOVES); }
            if (DataManager.Equipment_Data.nBoots_LV    < Table_Data.m_lstEquipment_Boots.Count     - 1) { EquipList.Add(EQUIPMENT_ITEM.BOOTS); }
            if (DataManager.Equipment_Data.nEarring_LV  < Table_Data.m_lstEquipment_Earring.Count   - 1) { EquipList.Add(EQUIPMENT_ITEM.EARRING); }
            if (DataManager.Equipment_Data.nNecklace_LV < Table_Data.m_lstEquipment_Necklace.Count  - 1) { EquipList.Add(EQUIPMENT_ITEM.NECKLACE); }
            if (DataManager.Equipment_Data.nRing_LV     < Table_Data.m_lstEquipment_Ring.Count      - 1) { EquipList.Add(EQUIPMENT_ITEM.RING); }
            // The int overload excludes the upper bound, so with three eligible slots the index is
            // 0, 1 or 2, each equally likely.
            int nRanIDX                 = Random.RandomRange(0, EquipList.Count);
            EQUIPMENT_ITEM PurchaseItem = EquipList[nRanIDX];
            // Only the chosen slot is raised, by exactly one; it cannot pass the last table index
            // because maxed slots were never added to the list.
            switch (PurchaseItem)
            {
                case EQUIPMENT_ITEM.HELMET   : DataManager.Equipment_Data.nHelmet_LV++;     break;
                case EQUIPMENT_ITEM.ARMOR    : DataManager.Equipment_Data.nArmor_LV++;      break;
                case EQUIPMENT_ITEM.GLOVES   : DataManager.Equipment_Data.nGloves_LV++;     break;
                case EQUIPMENT_ITEM.BOOTS    : DataManager.Equipment_Data.nBoots_LV++;      break;
                case EQUIPMENT_ITEM.NECKLACE : DataManager.Equipment_Data.nNecklace_LV++;   break;
                case EQUIPMENT_ITEM.EARRING  : DataManager.Equipment_Data.nEarring_LV++;    break;
                case EQUIPMENT_ITEM.RING     : DataManager.Equipment_Data.nRing_LV++;       break;
            }

            // Points are charged only after the level change, within the same accepted check.
            DataManager.Update_AbrasivePoint(-300);

            // Called after the increment, so anything it reads from Equipment_Data already holds
            // the new level.
            m_cEquipmentCtrl.Evt_Purchase_Equipment(PurchaseItem);

            DataManager.Set_Equipment_Value();
            DataManager.Update_GUI();
        }
    }

    private void Update_GUI ()
    {
        // PURCHASE returns early, so the equipment panel stays off for that row; each slot kind
        // passes its own table and current level.
        switch (m_nItemKind)
        {
            case EQUIPMENT_ITEM.PURCHASE :
                m_objPurchase_GUI.SetActive(true);
                Update_Purchse();
                return;
            // The ref passes the Table_Data list field itself; Update_EquipmentGUI only reads from
            // it.
            case EQUIPMENT_ITEM.HELMET   : Update_EquipmentGUI(ref Table_Data.m_lstEquipment_Helmet,    DataManager.Equipment_Data.nHelmet_LV);     break;
            case EQUIPMENT_ITEM.ARMOR    : Update_EquipmentGUI(ref Table_Data.m_lstEquipment_Armor,     DataManager.Equipment_Data.nArmor_LV);      break;
            case EQUIPMENT_ITEM.GLOVES   : Update_EquipmentGUI(ref Table_Data.m_lstEquipment_Gloves,    DataManager.Equipment_Data.nGloves_LV);     break;
            case EQUIPMENT_ITEM.BOOTS    : Update_EquipmentGUI(ref Table_Data.m_lstEquipment_Boots,     DataManager.Equipment_Data.nBoots_LV);      break;
            case EQUIPMENT_ITEM.NECKLACE : Update_EquipmentGUI(ref Table_Data.m_lstEquipment_Necklace,  DataManager.Equipment_Data.nNecklace_LV);   break;
            case EQUIPMENT_ITEM.EARRING  : Update_EquipmentGUI(ref Table_Data.m_lstEquipment_Earring,   DataManager.Equipment_Data.nEarring_LV);    break;
            case EQUIPMENT_ITEM.RING     : Update_EquipmentGUI(ref Table_Data.m_lstEquipment_Ring,      DataManager.Equipment_Data.nRing_LV);       break;
        }

        m_objEquipment_GUI.SetActive(true);
    }

    private void Update_Purchse ()
    {
        m_lb_Title.text                             = Language_Data.Req_Get_Language_GUI("ID_EQUIPMENT_PURCHASE");
        m_lb_Script.text                            = Language_Data.Req_Get_Language_GUI("ID_EQUIPMENT_SCRIPT");
        // This 300 is the same figure charged in Evt_Btn_Purchase and tested in
        // Update_PurchaseBtn, so the three must change together.
        m_lb_Price.text                             = 300.ToString();

        Update_PurchaseBtn ();
    }

    private void Update_EquipmentGUI (ref List<Table_Data.EQUIPMENT_ITEM> ItemList, int nLevel)
    {
        // nLevel must be a valid index into ItemList; every case below then replaces this table
        // name with the localized name for that level.
        m_lb_Title.text  = ItemList[nLevel].strName;
        // Shows the raw level index, so a fresh slot at level 0 reads Lv.0.
        m_lb_Level.text  = string.Format("Lv.{0}", nLevel);

        string strMain   = string.Empty;
        string strExtra  = string.Empty;

        switch (m_nItemKind)
        {
            case EQUIPMENT_ITEM.HELMET   :
                {
                    m_lb_Title.text = Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageHelmet);

                    strMain     =  Language_Data.Req_Get_Language_GUI("ID_EQUIP_ATTACK");
                    strExtra    =  Language_Data.Req_Get_Language_GUI("ID_EQUIP_ATTACK_EXTRA");

                    // fValue_1 fills the main line and fValue_2 the extra line; ToString uses the
                    // current culture, so decimal separators follow the device locale.
                    strMain     = Language_Data.Req_Insert_Numver(strMain,      ItemList[nLevel].fValue_1.ToString());
                    strExtra    = Language_Data.Req_Insert_Numver(strExtra,     ItemList[nLevel].fValue_2.ToString());

                    // Two lines, each prefixed with >>, main stat first.
                    m_lb_Value.text                             = string.Format(">> {0}\n>> {1}", strMain, strExtra);
                }
                break;

            case EQUIPMENT_ITEM.ARMOR    :
                {
                    m_lb_Title.text = Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageArmor);

                    strMain     =  Language_Data.Req_Get_Language_GUI("ID_EQUIP_STAMINA");
                    strExtra    =  Language_Data.Req_Get_Language_GUI("ID_EQUIP_STAMINA_EXTRA");

                    strMain     = Language_Data.Req_Insert_Numver(strMain,      ItemList[nLevel].fValue_1.ToString());
                    strExtra    = Language_Data.Req_Insert_Numver(strExtra,     ItemList[nLevel].fValue_2.ToString());

                    m_lb_Value.text                             = string.Format(">> {0}\n>> {1}", strMain, strExtra);
                }
                break;

            case EQUIPMENT_ITEM.GLOVES   :
                {
                    m_lb_Title.text = Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageGloves);

                    strMain     =  Language_Data.Req_Get_Language_GUI("ID_EQUIP_CRITICAL_DMG");
                    strExtra    =  Language_Data.Req_Get_Language_GUI("ID_EQUIP_CRITICAL_DMG_EXTRA");

                    strMain     = Language_Data.Req_Insert_Numver(strMain,      ItemList[nLevel].fValue_1.ToString());
                    strExtra    = Language_Data.Req_Insert_Numver(strExtra,     ItemList[nLevel].fValue_2.ToString());

                    m_lb_Value.text                             = string.Format(">> {0}\n>> {1}", strMain, strExtra);
                }
                break;

            case EQUIPMENT_ITEM.BOOTS    :
                {
                    m_lb_Title.text = Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageBoots);

                    strMain     =  Language_Data.Req_Get_Language_GUI("ID_EQUIP_CRITICAL_RATE");
                    strExtra    =  Language_Data.Req_Get_Language_GUI("ID_EQUIP_CRITICAL_RATE_EXTRA");

                    strMain     = Language_Data.Req_Insert_Numver(strMain,      ItemList[nLevel].fValue_1.ToString());
                    strExtra    = Language_Data.Req_Insert_Numver(strExtra,     ItemList[nLevel].fValue_2.ToString());

                    m_lb_Value.text                             = string.Format(">> {0}\n>> {1}", strMain, strExtra);
                }
                break;

            // Necklace, earring and ring reuse the PVP HP, PVP damage and gold keys in different
            // pairs, so editing one key text changes several slots.
            case EQUIPMENT_ITEM.NECKLACE :
                {
                    m_lb_Title.text = Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageNecklace);

                    strMain     =  Language_Data.Req_Get_Language_GUI("ID_EQUIP_PVP_HP");
                    strExtra    =  Language_Data.Req_Get_Language_GUI("ID_EQUIP_PVP_DAMAGE");

                    strMain     = Language_Data.Req_Insert_Numver(strMain,      ItemList[nLevel].fValue_1.ToString());
                    strExtra    = Language_Data.Req_Insert_Numver(strExtra,     ItemList[nLevel].fValue_2.ToString());

                    m_lb_Value.text                             = string.Format(">> {0}\n>> {1}", strMain, strExtra);
                }
                break;

            case EQUIPMENT_ITEM.EARRING  :
                {
                    m_lb_Title.text = Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageEarring);

                    strMain     =  Language_Data.Req_Get_Language_GUI("ID_EQUIP_PVP_HP");
                    strExtra    =  Language_Data.Req_Get_Language_GUI("ID_EQUIP_GOLD");

                    strMain     = Language_Data.Req_Insert_Numver(strMain,      ItemList[nLevel].fValue_1.ToString());
                    strExtra    = Language_Data.Req_Insert_Numver(strExtra,     ItemList[nLevel].fValue_2.ToString());

                    m_lb_Value.text                             = string.Format(">> {0}\n>> {1}", strMain, strExtra);
                }
                break;

            case EQUIPMENT_ITEM.RING     :
                {
                    m_lb_Title.text = Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageRing);

                    strMain     =  Language_Data.Req_Get_Language_GUI("ID_EQUIP_PVP_DAMAGE");
                    strExtra    =  Language_Data.Req_Get_Language_GUI("ID_EQUIP_GOLD");

                    strMain     = Language_Data.Req_Insert_Numver(strMain,      ItemList[nLevel].fValue_1.ToString());
                    strExtra    = Language_Data.Req_Insert_Numver(strExtra,     ItemList[nLevel].fValue_2.ToString());

                    m_lb_Value.text                             = string.Format(">> {0}\n>> {1}", strMain, strExtra);
                }
                break;
        }
    }

    private void Update_PurchaseBtn ()
    {
        // Starts disabled, so it ends enabled only when points reach 300 and at least one slot is
        // below its last level; e.g. 500 points with every slot maxed stays disabled.
        m_btnPurchase.isEnabled                     = false;

        // 장비 연마석 충전가능여부
        if (DataManager.Point_Data.nAbrasive_Point >= 300) { m_btnPurchase.isEnabled = true; }

        // 장비 아이템이 모두 만랩일 경우 충전 불가능
        if (DataManager.Equipment_Data.nHelmet_LV   >= Table_Data.m_lstEquipment_Helmet.Count   - 1 &&
            DataManager.Equipment_Data.nArmor_LV    >= Table_Data.m_lstEquipment_Armor.Count    - 1 &&
            DataManager.Equipment_Data.nGloves_LV   >= Table_Data.m_lstEquipment_Gloves.Count   - 1 &&
            DataManager.Equipment_Data.nBoots_LV    >= Table_Data.m_lstEquipment_Boots.Count    - 1 &&
            DataManager.Equipment_Data.nEarring_LV  >= Table_Data.m_lstEquipment_Earring.Count  - 1 &&
            DataManager.Equipment_Data.nNecklace_LV >= Table_Data.m_lstEquipment_Necklace.Count - 1 &&
            DataManager.Equipment_Data.nRing_LV     >= Table_Data.m_lstEquipment_Ring.Count     - 1 ) { m_btnPurchase.isEnabled = false; }
    }

    private void Load_Icon ()
    {
        // Concatenating the enum appends its name, e.g. HELMET loads Equip/HELMET; Resources.Load
        // returns null when no texture exists at that path.
        m_texIcon.mainTexture = Resources.Load<Texture2D>("Image/GUI/Main_GUI/Page/Scroll_Icon/Equip/" + m_nItemKind);
    }
}
