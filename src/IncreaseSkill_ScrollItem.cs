/*
 * A scroll-list entry that shows one purchasable upgrade with its current and next value, its
 * price and a purchase button, or a plain divider label when set up through Initialize_Split.
 * Initialize stores the item kind, price currency and a callback, then Update_GUI picks a renderer
 * for that kind, which fills the labels from a Table_Data level list or from fixed prices.
 * Update_PurchaseBtn enables buying only when the player's balance covers m_nPrice.
 * Evt_Btn_Purchace checks funds, raises the matching level in DataManager, recomputes skill
 * values, deducts the price and then runs the stored callback. The ad-reward item is handled
 * apart: it is shown as free, OnGUI keeps its cooldown text and button current, and buying it goes
 * through AD_Manager unless ad skipping is on.
 */
using UnityEngine;
using System.Collections.Generic;

public class IncreaseSkill_ScrollItem : MonoBehaviour
{
    /// <summary>
    /// Callback with no arguments, run at the end of every purchase that changes a level or flag.
    /// </summary>
    public delegate void DeleUpdateGUI();

    [Header("Reference Class")]
    public AD_Manager m_cAD_Manager;
    
    [Header("Label")]
    public UILabel m_lb_Title;
    public UILabel m_lb_Script;
    public UILabel m_lb_Value;
    public UILabel m_lb_Increase;
    public UILabel m_lb_Price;

    [Header("GUI")]
    public GameObject m_objIncrease_GUI;
    public GameObject m_objSplit_GUI;
    public GameObject m_objTutorial_Arrow;
    public UITexture m_texPriceIcon;
    public UIButton m_btnPurchase;
    public UITexture m_texSplitBack;
    public UITexture m_texAD_Icon;
    public UITexture m_texIcon;

    #region Language Label
    [Header("Language Label")]
    public UILabel m_lbPurchase;
    public UILabel m_lbSplit;

    #endregion Language Label
    
    /// <summary>
    /// Set only by Initialize and invoked without a null check, so Initialize must run before the
    /// purchase button can be used.
    /// </summary>
    private DeleUpdateGUI Del_Evt_UpdateScrollItem_All;
    private Enum.INCREASE_ITEM m_nItemKind;
    private Enum.POINT m_nPriceKind;
    /// <summary>
    /// Reset to 0 by Initialize and set only by the renderers that show a buyable next step; both
    /// the balance check and the deduction read it.
    /// </summary>
    private int m_nPrice;

    public void Initialize(Enum.INCREASE_ITEM nItemKind, Enum.POINT nPriceKind, DeleUpdateGUI Evt_UpdateScroll)
    {
        // Puts the entry into upgrade mode with the arrow and ad icon hidden; Set_Ad_Item turns
        // the ad icon back on for the ad item only.
        m_objTutorial_Arrow.SetActive(false);
        m_objIncrease_GUI.SetActive(true);
        m_objSplit_GUI.SetActive(false);
        m_texAD_Icon.gameObject.SetActive(false);

        Del_Evt_UpdateScrollItem_All = Evt_UpdateScroll;
        m_nItemKind  = nItemKind;
        m_nPriceKind = nPriceKind;
        m_nPrice     = 0;

        // Runs after the fields are set, because every renderer and the icon loader branch on
        // m_nItemKind and m_nPriceKind.
        Init_Language();
        Update_GUI();
        Load_IconImage();        
    }

    /// <summary>
    /// Divider mode shows only a localized label; it leaves item kind, price and callback
    /// untouched.
    /// </summary>
    public void Initialize_Split(string Lang_ID)
    {
        m_objIncrease_GUI.SetActive(false);
        m_objSplit_GUI.SetActive(true);
        m_lbSplit.text = Language_Data.Req_Get_Language_GUI(Lang_ID);
    }

    #region SetUp Language
    private void Init_Language()
    {
        m_lbPurchase.text = Language_Data.Req_Get_Language_GUI("ID_BTN_INCREASE");      
    }

    #endregion SetUp Language
    /// <summary>
    /// Unity calls OnGUI for each GUI event, so the ad item's cooldown text and button state are
    /// refreshed continuously rather than only on purchase.
    /// </summary>
    private void OnGUI()
    {
        if (m_nItemKind == Enum.INCREASE_ITEM.GET_ABRASIVE)
        {
            Update_AD_Btn();
        }
    }
    

    /// <summary>
    /// Lets other code rerender this entry after points or levels change elsewhere.
    /// </summary>
    public void Req_Update_GUI()
    {
        Update_GUI();
    }

    public void Evt_Btn_Purchace()
    {
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
        // The check is given the negative price as a delta; a false result returns before any
        // level or balance is touched. A currency not matched here skips the check.
        switch (m_nPriceKind)
        {
            case Enum.POINT.GOLD:
                if(DataManager.Check_GoldPoint(-m_nPrice) == false)
                {
                    return;
                }

                break;

            case Enum.POINT.ABRASIVE:
                if(DataManager.Check_AbrasivePoint(-m_nPrice) == false)
                {
                    return;
                }

                break;
        }

        switch (m_nItemKind)
        {
            // Returns early, so for this item no price is deducted, skill values are not
            // recomputed and the callback is not run.
            case Enum.INCREASE_ITEM.GET_ABRASIVE:
                if(DataManager.Shop_Data.bAD_SKIP)
                {
                    DataManager.Set_Abrasive_Get();
                }
                else
                {
                    m_cAD_Manager.Req_Get_Abrasive_AD();
                }
                return;
        	case Enum.INCREASE_ITEM.SWORD_AUTO_FORGE:
        		DataManager.Skill_Data.nAuto_Forge_LV++;
        		break;
        	case Enum.INCREASE_ITEM.SWORD_AUTO_HUNT:
        		DataManager.Skill_Data.nAuto_Hunt_LV++;
        		break;
        	case Enum.INCREASE_ITEM.JEWEL_AUTO_DROP:
        		DataManager.Skill_Data.nAuto_Drop_Lv++;
        		break;
        	case Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE:
        		DataManager.Skill_Data.nAuto_Combine_LV++;
        		break;
        	case Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET:
        		DataManager.Skill_Data.nAuto_Abrasive_LV++;
        		break;
			case Enum.INCREASE_ITEM.SWORD_FORGE_RATE:
        		DataManager.Skill_Data.nSword_Forge_Rate_LV++;
        		break;
        	case Enum.INCREASE_ITEM.JEWEL_DROP_NUMBER_MAX:
        		DataManager.Skill_Data.nDrop_Number_Max_LV++;
        		break;
        	case Enum.INCREASE_ITEM.JEWEL_RECHARGE_TIME:
        		DataManager.Skill_Data.nRecharge_Time_LV++;
        		break;
        	case Enum.INCREASE_ITEM.JEWEL_CAPACITY_MAX:
        		DataManager.Skill_Data.nCapacity_Max_LV++;
        		break;
        	case Enum.INCREASE_ITEM.JEWEL_GROWTH_RATE:
        		DataManager.Skill_Data.nGrowth_Rate_LV++;
        		break;
        	case Enum.INCREASE_ITEM.JEWEL_HOLE_CNT:
                // This upgrade raises the jewel hole count rather than a skill level;
                // Update_HoleItem_GUI reads it back.
                DataManager.Jewel_Data.nJewel_Hole_Cnt++;
                break;
            case Enum.INCREASE_ITEM.HUNT_ATTACK_2:        		
                // A one-time unlock: the value is set, not incremented, so it stays 1 however
                // often this runs.
                AddOnDataManager.nHUNT_ATTACK = 1;
                AddOnDataManager.bHUNT_ATTACK_ON = true;
                break;
        }
        // Derived skill values are recomputed from the new levels before any screen refresh reads
        // them.
        DataManager.Set_Skill_Increase_Value();
        DataManager.Update_GUI();

        // The price is deducted only after the upgrade has been applied, using the m_nPrice of the
        // step that was on screen.
        switch (m_nPriceKind)
        {
            case Enum.POINT.GOLD:
                DataManager.Update_GoldPoint(-m_nPrice);
                break;

            case Enum.POINT.ABRASIVE:
                DataManager.Update_AbrasivePoint(-m_nPrice);
                break;
        }

        m_objTutorial_Arrow.SetActive(false);

        // Lets the owner refresh entries, since the new balance can change which purchase buttons
        // are affordable.
        Del_Evt_UpdateScrollItem_All();
    }

    /// <summary>
    /// Renders according to m_nItemKind and then applies the tutorial rule last, so during the
    /// tutorial it overrides whatever isEnabled state the renderer set.
    /// </summary>
    private void Update_GUI()
    {
        switch (m_nItemKind)
        {
            
            case Enum.INCREASE_ITEM.GET_ABRASIVE:
                Set_Ad_Item();
                break;

            case Enum.INCREASE_ITEM.SWORD_AUTO_FORGE:
                Update_GUI(ref Table_Data.m_lstSword_AutoEnchant_Time, DataManager.Skill_Data.nAuto_Forge_LV);
                break;

            case Enum.INCREASE_ITEM.SWORD_AUTO_HUNT:
                Update_GUI(ref Table_Data.m_lstSword_AutoEnchant_Hunt, DataManager.Skill_Data.nAuto_Hunt_LV);
                break;

            case Enum.INCREASE_ITEM.JEWEL_AUTO_DROP:
                Update_GUI(ref Table_Data.m_lstJewelSkill_Drop, DataManager.Skill_Data.nAuto_Drop_Lv);
                break;

            case Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE:
                Update_GUI(ref Table_Data.m_lstJewelSkill_Combine, DataManager.Skill_Data.nAuto_Combine_LV);
                break;

            case Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET:
                Update_GUI(ref Table_Data.m_lstJewelSkill_Abrasive, DataManager.Skill_Data.nAuto_Abrasive_LV);
                break;
            
			case Enum.INCREASE_ITEM.SWORD_FORGE_RATE:
                Update_GUI(ref Table_Data.m_lstSword_AutoEnchant_Rate, DataManager.Skill_Data.nSword_Forge_Rate_LV);
                break;

			case Enum.INCREASE_ITEM.JEWEL_DROP_NUMBER_MAX:
                Update_GUI(ref Table_Data.m_lstJewelSkill_Number, DataManager.Skill_Data.nDrop_Number_Max_LV);
                break;

			case Enum.INCREASE_ITEM.JEWEL_RECHARGE_TIME:
                Update_GUI(ref Table_Data.m_lstJewelSkill_Recharge, DataManager.Skill_Data.nRecharge_Time_LV);
                break;

			case Enum.INCREASE_ITEM.JEWEL_CAPACITY_MAX:
                Update_GUI(ref Table_Data.m_lstJewelSkill_Capacity, DataManager.Skill_Data.nCapacity_Max_LV);
                break;
				
			case Enum.INCREASE_ITEM.JEWEL_GROWTH_RATE:
                Update_GUI(ref Table_Data.m_lstJewelSkill_Growth, DataManager.Skill_Data.nGrowth_Rate_LV);
                break;
			
			case Enum.INCREASE_ITEM.JEWEL_HOLE_CNT:
                Update_HoleItem_GUI();
                break;

            case Enum.INCREASE_ITEM.HUNT_ATTACK_2:
                Update_HuntAttack_GUI();
                break;
        }

        if (DataManager.Tutorial.bTutorialDone == false)
        {
            Update_Tutorial();
        }
        else
        {
            m_objTutorial_Arrow.SetActive(false);
        }
    }

    private void Set_Ad_Item()
    {
        // The title shows the reward AD_REWARD_GOLD + AD_REWARD_STEP * bonus; for example 100 + 10
        // * 3 gives 130.
        m_lb_Title.text = Language_Data.Req_Insert_Numver(Language_Data.Req_Get_Language_GUI("ID_GET_GOLD_AD"), (DataManager.AD_REWARD_GOLD + DataManager.AD_REWARD_STEP * DataManager.Cool_Time.nAbrasive_AD_Bonus).ToString());
        m_lb_Script.text = Language_Data.Req_Insert_Numver(Language_Data.Req_Get_Language_GUI("ID_GET_GOLD_AD_SCRIPT"), DataManager.AD_REWARD_STEP.ToString());
        m_texAD_Icon.gameObject.SetActive(true);
        m_lb_Increase.gameObject.SetActive(false);
        m_lb_Price.text = Language_Data.Req_Get_Language_GUI("ID_PRICE_FREE");

        // Sets the cooldown text and button state once right away; OnGUI keeps them current
        // afterwards.
        Update_AD_Btn();

        m_texPriceIcon.gameObject.SetActive(false);
    }

    /// <summary>
    /// nLevel indexes the current entry and nLevel + 1 the next one, whose value and price are
    /// shown. With Count 5: level 2 shows [2] ▶ [3] at price [3].nPrice, level 4 shows [4] ▶ X with
    /// the button off, and level 5 or more only turns the button off and leaves the labels as they
    /// were.
    /// </summary>
    private void Update_GUI(ref List<Table_Data.INCREASE_ITEM> ItemList, int nLevel)
    {
        if (nLevel < ItemList.Count)
        {
			// With the hammer flag on, the forge-rate level is forced to the last table index and
			// its skill value to 100, so the entry always falls into the maxed branch below.
			if(m_nItemKind == Enum.INCREASE_ITEM.SWORD_FORGE_RATE && AddOnDataManager.bEXP_HAMMER == true)
			{
				nLevel = Table_Data.m_lstSword_AutoEnchant_Rate.Count-1;
				DataManager.Skill_Data.nSword_Forge_Rate_LV = nLevel;
				DataManager.Skill_Increase_Value.nSword_Forge_Rate = 100.0f;
				m_btnPurchase.isEnabled = false;
			}
			
            m_lb_Title.text = Get_Name(nLevel);
            m_lb_Script.text = Get_Script(nLevel);

            // A next entry exists only when the level is below the last index.
            if (nLevel < ItemList.Count-1)
            {
                m_lb_Value.text = string.Format(">> {0} ▶ {1}", ItemList[nLevel].fValue, ItemList[nLevel + 1].fValue);
                m_nPrice = ItemList[nLevel + 1].nPrice;
                m_lb_Price.text = m_nPrice.ToString();

                Update_PurchaseBtn();
            }
            else
            {
                m_lb_Value.text = string.Format(">> {0} ▶ {1}", ItemList[nLevel].fValue, "X");
                m_lb_Price.text = string.Empty;
                m_btnPurchase.isEnabled = false;
            }
        }
        else
        {
            // Level is past the table, so nothing is shown as buyable.
            m_btnPurchase.isEnabled = false;
        }
    }

	/// <summary>
	/// Hole upgrades use fixed prices instead of a table: 3 to 4 costs 2000, 4 to 5 costs 4000, and
	/// 5 is the maximum. Any other count leaves the labels unchanged.
	/// </summary>
	private void Update_HoleItem_GUI()
	{
		m_lb_Title.text = Language_Data.Req_Get_Language_GUI("ID_JEWEL_SLOT");
		m_lb_Script.text = Language_Data.Req_Get_Language_GUI("ID_JEWEL_SLOT_SCRIPT");

		if(DataManager.Jewel_Data.nJewel_Hole_Cnt == 3)
		{
			m_nPrice = 2000;
			m_lb_Value.text = ">> 3 ▶ 4";
	        m_lb_Price.text = m_nPrice.ToString();

	        Update_PurchaseBtn();
		}
		else if(DataManager.Jewel_Data.nJewel_Hole_Cnt == 4)
		{
			m_nPrice = 4000;
	        m_lb_Value.text = ">> 4 ▶ 5";
	        m_lb_Price.text = m_nPrice.ToString();

	        Update_PurchaseBtn();
		}
		else if(DataManager.Jewel_Data.nJewel_Hole_Cnt == 5)
		{
			m_lb_Value.text = ">> 5 ▶ X";
	        m_lb_Price.text = string.Empty;
	        m_btnPurchase.isEnabled = false;
		}
	}

    /// <summary>
    /// A one-time purchase at a fixed 1000; the value label is hidden because there is no level
    /// progression.
    /// </summary>
    private void Update_HuntAttack_GUI()
    {
        m_lb_Title.text = Language_Data.Req_Get_Language_GUI("ID_SKILL_HUNT_ATTACK");
        m_lb_Script.text = Language_Data.Req_Get_Language_GUI("ID_SKILL_HUNT_ATTACK_SCRIPT");

        m_nPrice = 1000;
        m_lb_Price.text = m_nPrice.ToString();

        m_lb_Value.gameObject.SetActive(false);

        // Affordability is checked first, and the owned check after it turns the button off again,
        // so the order matters.
        Update_PurchaseBtn();

        if(AddOnDataManager.nHUNT_ATTACK > 0)
        {
            m_lb_Price.text = string.Empty;
            m_btnPurchase.isEnabled = false;
        }
    }
    /// <summary>
    /// The button starts disabled and is enabled only when the balance is at least m_nPrice; with
    /// 999 gold and a price of 1000 it stays off. A currency that matches neither case stays
    /// disabled.
    /// </summary>
    private void Update_PurchaseBtn()
    {
        m_btnPurchase.isEnabled = false;

        switch (m_nPriceKind)
        {
            case Enum.POINT.GOLD:

                if (DataManager.Point_Data.nGold_Point >= m_nPrice)
                {
                    m_btnPurchase.isEnabled = true;
                }

                break;

            case Enum.POINT.ABRASIVE:

                if (DataManager.Point_Data.nAbrasive_Point >= m_nPrice)
                {
                    m_btnPurchase.isEnabled = true;
                }

                break;
        }
    }

    /// <summary>
    /// During the tutorial every entry is disabled except the drop-number and capacity entries
    /// while their level is still 0 or below; those show the arrow and stay buyable.
    /// </summary>
    private void Update_Tutorial()
    {
        m_btnPurchase.isEnabled = false;

        if (m_nItemKind == Enum.INCREASE_ITEM.JEWEL_DROP_NUMBER_MAX)
        {
            if(DataManager.Skill_Data.nDrop_Number_Max_LV <= 0)
            {
                m_objTutorial_Arrow.SetActive(true);
                m_btnPurchase.isEnabled = true;
            }
        }
        else if(m_nItemKind == Enum.INCREASE_ITEM.JEWEL_CAPACITY_MAX)
        {
            if(DataManager.Skill_Data.nCapacity_Max_LV <= 0)
            {
                m_objTutorial_Arrow.SetActive(true);
                m_btnPurchase.isEnabled = true;
            }
        }
    }

    /// <summary>
    /// During the tutorial the ad button stays off. Otherwise it is off while a cooldown is running
    /// and on once the cooldown reaches 0, and the label shows the remaining time or 00:00.
    /// </summary>
    private void Update_AD_Btn()
    {
        if(DataManager.Tutorial.bTutorialDone == false)
        {
            m_btnPurchase.isEnabled = false;
            return;
        }

        if (DataManager.Cool_Time.nAbrasive_AD_Sec > 0)
        {
            m_lb_Value.text = Language_Data.Req_Get_Language_GUI("ID_COOLTIME") + " >> " + DataManager.Get_Abrasive_AD_Time();

            // Writes isEnabled only when the state actually changes, since this runs on every
            // OnGUI call.
            if (m_btnPurchase.isEnabled == true)
            {
                m_btnPurchase.isEnabled = false;                
            }
        }
        else
        {
            m_lb_Value.text = Language_Data.Req_Get_Language_GUI("ID_COOLTIME") + " >> " + "00:00";

            if (m_btnPurchase.isEnabled == false)
            {
                
                m_btnPurchase.isEnabled = true;
            }
        }
    }

    /// <summary>
    /// The price icon follows the currency. The item icon is loaded from a path built from the enum
    /// member's name, so each INCREASE_ITEM member needs a texture of that exact name in Resources.
    /// </summary>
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

        m_texIcon.mainTexture = Resources.Load<Texture2D>("Image/GUI/Main_GUI/Page/Scroll_Icon/Skill/" + m_nItemKind);
    }

    /// <summary>
    /// Looks up the localized name for level nIDX in a language list chosen by item kind. Kinds not
    /// listed here return an empty string, and those kinds use their own renderers.
    /// </summary>
    private string Get_Name(int nIDX)
    {
        string Name = string.Empty;

        switch (m_nItemKind)
        {
            case Enum.INCREASE_ITEM.SWORD_AUTO_FORGE:

                Name = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageSwordAtuoUpgrade);
                break;

            case Enum.INCREASE_ITEM.SWORD_AUTO_HUNT:

                Name = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageSwordAtuoHunt);
                break;

            case Enum.INCREASE_ITEM.JEWEL_AUTO_DROP:

                Name = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageJewelDrop);
                break;

            case Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE:

                Name = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageJewelCombine);
                break;

            case Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET:

                Name = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageJewelAbrasive);
                break;

            case Enum.INCREASE_ITEM.SWORD_FORGE_RATE:

                Name = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageSwordUpgradeRate);
                break;

            case Enum.INCREASE_ITEM.JEWEL_DROP_NUMBER_MAX:

                Name = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageJewelNumber);
                break;

            case Enum.INCREASE_ITEM.JEWEL_RECHARGE_TIME:

                Name = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageJewelRecharge);
                break;

            case Enum.INCREASE_ITEM.JEWEL_CAPACITY_MAX:

                Name = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageJewelCapacity);
                break;
            
            case Enum.INCREASE_ITEM.JEWEL_GROWTH_RATE:

                Name = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageJewelGrowth);
                break;
        }

        return Name;
    }

    /// <summary>
    /// Same lookup as Get_Name, but returns the description text for level nIDX from the same
    /// per-kind language list.
    /// </summary>
    private string Get_Script(int nIDX)
    {
        string Script = string.Empty;

        switch (m_nItemKind)
        {
            case Enum.INCREASE_ITEM.SWORD_AUTO_FORGE:

                Script = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageSwordAtuoUpgrade);
                break;

            case Enum.INCREASE_ITEM.SWORD_AUTO_HUNT:

                Script = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageSwordAtuoHunt);
                break;

            case Enum.INCREASE_ITEM.JEWEL_AUTO_DROP:

                Script = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageJewelDrop);
                break;

            case Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE:

                Script = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageJewelCombine);
                break;

            case Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET:

                Script = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageJewelAbrasive);
                break;

            case Enum.INCREASE_ITEM.SWORD_FORGE_RATE:

                Script = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageSwordUpgradeRate);
                break;

            case Enum.INCREASE_ITEM.JEWEL_DROP_NUMBER_MAX:

                Script = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageJewelNumber);
                break;

            case Enum.INCREASE_ITEM.JEWEL_RECHARGE_TIME:

                Script = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageJewelRecharge);
                break;

            case Enum.INCREASE_ITEM.JEWEL_CAPACITY_MAX:

                Script = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageJewelCapacity);
                break;
            
            case Enum.INCREASE_ITEM.JEWEL_GROWTH_RATE:

                Script = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageJewelGrowth);
                break;
        }

        return Script;
    }
}
