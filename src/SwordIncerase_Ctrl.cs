/*
 * Builds and runs a sword-upgrade scrolling list. Initialize clones one template row under the
 * grid for each stat kind. The first two groups are priced in gold and the extra group in
 * abrasive, with header rows in between. It then hides the template and the controller. Each
 * purchasable row gets a callback into this controller that refreshes every stored row. Activation
 * refreshes all rows and springs the panel to a fixed position before showing the controller.
 */
using UnityEngine;
using System.Collections.Generic;

public class SwordIncerase_Ctrl : MonoBehaviour 
{
    [Header("Scroll Object")]
    public GameObject m_Increase_Scroll_View;

    public GameObject m_Increase_Scroll_Grid;

    public IncreaseSword_ScrollItem m_Increase_ScrollItem;

    /// <summary>
    /// Only purchasable rows are stored. Header rows are left out, so the refresh loop skips them.
    /// </summary>
    List<IncreaseSword_ScrollItem> m_lstIncrease_ScrollItem;


    /// <summary>
    /// Must run before activation or any row callback, since the list is created here.
    /// </summary>
    public void Initialize()
    {
        m_lstIncrease_ScrollItem = new List<IncreaseSword_ScrollItem>();

        Init_SwordIncrease_Scroll();

        m_Increase_ScrollItem.gameObject.SetActive(false);

        gameObject.SetActive(false);
    }

    public void Req_Activate_Ctrl()
    {
        // Rows are refreshed before the controller is shown, so they display current state when it
        // appears.
        Update_ScrollItem();

        Reset_Position_Rally_Scroll();

        gameObject.SetActive(true);

    }

    public void Req_Deactivate_Ctrl()
    {
        gameObject.SetActive(false);
    }



    /*
     * Scroll Grid Item Creat
    */
    
    
    /*
     * Delegate Events
    */
    void Evt_Update_ScrollItem()
    {
        // Reached through the DeleUpdateGUI given to each purchasable row. One call refreshes
        // every stored row.
        Update_ScrollItem();
    }

    private void Init_SwordIncrease_Scroll()
    {
        m_Increase_Scroll_Grid.SetActive(true);

        // Rows are created in call order: two gold-priced rows, a header, five gold-priced basic
        // stats, a second header, then five abrasive-priced extra stats.
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.DOUBLE_GOLD, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.DOUBLE_EXP, Enum.POINT.GOLD);


        Instantiate_SplitItem("ID_SPLIT_BASIC_INCREASE");

        Instantiate_ScrollItem(Enum.INCREASE_ITEM.DAMAGE, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.CRITICAL_DMG, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.CRITICAL_RATE, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.STAMINA, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.RANGE, Enum.POINT.GOLD);

        
        Instantiate_SplitItem("ID_SPLIT_EXTRA_INCREASE");

        Instantiate_ScrollItem(Enum.INCREASE_ITEM.EXTRA_DAMAGE, Enum.POINT.ABRASIVE);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.EXTRA_CRITICAL_DMG, Enum.POINT.ABRASIVE);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.EXTRA_CRITICAL_RATE, Enum.POINT.ABRASIVE);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.EXTRA_STAMINA, Enum.POINT.ABRASIVE);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.EXTRA_RANGE, Enum.POINT.ABRASIVE);
        

        Reset_Position_Rally_Scroll();
    }

    private void Instantiate_ScrollItem(Enum.INCREASE_ITEM nItemKind, Enum.POINT nPriceKind)
    {
        IncreaseSword_ScrollItem cScrollItem = Instantiate(m_Increase_ScrollItem);

        cScrollItem.Initialize(nItemKind, nPriceKind, new IncreaseSword_ScrollItem.DeleUpdateGUI(Evt_Update_ScrollItem) );

        // Reparenting keeps the world position, so the local z and scale are reset next, while x
        // and y stay as the clone had them.
        cScrollItem.transform.parent = m_Increase_Scroll_Grid.transform;

        cScrollItem.transform.localPosition = new Vector3(cScrollItem.transform.localPosition.x, cScrollItem.transform.localPosition.y, 0.0f);

        cScrollItem.transform.localScale = new Vector3(1f, 1f, 1f);

        cScrollItem.gameObject.SetActive(true);

        m_lstIncrease_ScrollItem.Add(cScrollItem);
    }

    private void Instantiate_SplitItem(string Lang_ID)
    {
        IncreaseSword_ScrollItem cScrollItem = Instantiate(m_Increase_ScrollItem);

        cScrollItem.Initialize_Split(Lang_ID);

        cScrollItem.transform.parent = m_Increase_Scroll_Grid.transform;

        cScrollItem.transform.localPosition = new Vector3(cScrollItem.transform.localPosition.x, cScrollItem.transform.localPosition.y, 0.0f);

        cScrollItem.transform.localScale = new Vector3(1f, 1f, 1f);

        cScrollItem.gameObject.SetActive(true);
    }

    private void Reset_Position_Rally_Scroll()
    {
        UIPanel cPanel = m_Increase_Scroll_View.GetComponent<UIPanel>();

        // Springs the panel toward (0, 510, 0) at strength 6, both after building and on each
        // activation.
        SpringPanel.Begin(cPanel.cachedGameObject, new Vector3(0, 510, 0), 6f);
    }

    private void Update_ScrollItem()
    {
        for(int x = 0 ; x < m_lstIncrease_ScrollItem.Count ; x ++)
        {
            m_lstIncrease_ScrollItem[x].Req_Update_GUI();
        }
    }
}
