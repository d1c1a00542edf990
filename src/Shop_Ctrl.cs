/*
 * Builds and runs the shop's scrolling list. Initialize clones one template row under the grid for
 * each sellable kind, with a header row before each of the two groups, then hides the template and
 * the controller. Activation refreshes every stored row's purchase button and springs the panel to
 * a fixed position before showing it. A successful purchase runs the same refresh. Restore
 * requests go to every stored row, and only the row with the matching kind switches to restore
 * mode.
 */
using UnityEngine;
using System.Collections.Generic;

public class Shop_Ctrl : MonoBehaviour 
{
    [Header("Scroll Object")]
    public GameObject m_Shop_Scroll_View;

    public GameObject m_Shop_Scroll_Grid;

    public Shop_ScrollItem m_Shop_ScrollItem;

    /// <summary>
    /// Holds only the purchasable rows, in creation order. Header rows are never added, so the
    /// update and restore loops don't reach them.
    /// </summary>
    private List<Shop_ScrollItem> m_lstShop_ScrollItem;

    /// <summary>
    /// Must run before any other member because it creates the list that the loops read. The
    /// template is still active while it is cloned and is hidden only afterwards, so it doesn't
    /// stay visible in the scene.
    /// </summary>
    public void Initialize()
    {
        m_lstShop_ScrollItem = new List<Shop_ScrollItem>();

        Init_Equipment_Scroll();

        m_Shop_ScrollItem.gameObject.SetActive(false);

        gameObject.SetActive(false);
    }

    public void Req_Activate_Ctrl()
    {
        Update_ScrollItem();

        Reset_Position_Rally_Scroll();

        gameObject.SetActive(true);
    }

    public void Req_Deactivate_Ctrl()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Every stored row receives the kind. Rows whose own kind differs leave themselves unchanged.
    /// </summary>
    public void Req_SetRestore(Enum.SHOP nShopItem)
    {
        for(int x = 0 ; x < m_lstShop_ScrollItem.Count ; x ++)
        {
            m_lstShop_ScrollItem[x].Req_SetRestore(nShopItem);
        }
    }



    /*
     * Scroll Grid Item Creat
    */

    private void Init_Equipment_Scroll()
    {
        m_Shop_Scroll_Grid.SetActive(true);
        
        // Rows are created in call order: a header, nine kinds, a second header, then eight more
        // kinds.
        Instantiate_SplitItem("ID_SHOP_ONCE");

        Instantiate_ScrollItem(Enum.SHOP.AD_SKIP);
        Instantiate_ScrollItem(Enum.SHOP.EXP_HAMMER);
        Instantiate_ScrollItem(Enum.SHOP.JEWEL_SLOT_OPEN);
        Instantiate_ScrollItem(Enum.SHOP.JEWEL_GROWTH_RATE);
        Instantiate_ScrollItem(Enum.SHOP.JEWEL_GROWTH_3);
        Instantiate_ScrollItem(Enum.SHOP.ABRESIVE_PACK_1);
        Instantiate_ScrollItem(Enum.SHOP.ABRESIVE_PACK_2);
        Instantiate_ScrollItem(Enum.SHOP.GOLD_PACK_1);
        Instantiate_ScrollItem(Enum.SHOP.GOLD_PACK_2);


        Instantiate_SplitItem("ID_SHOP_CONTINUE");

        Instantiate_ScrollItem(Enum.SHOP.SWORD_UPGRADE);
        Instantiate_ScrollItem(Enum.SHOP.ABRESIVE_1);
        Instantiate_ScrollItem(Enum.SHOP.ABRESIVE_2);
        Instantiate_ScrollItem(Enum.SHOP.ABRESIVE_3);
        Instantiate_ScrollItem(Enum.SHOP.ABRESIVE_4);
        Instantiate_ScrollItem(Enum.SHOP.ABRESIVE_5);
        Instantiate_ScrollItem(Enum.SHOP.ABRESIVE_6);
        Instantiate_ScrollItem(Enum.SHOP.ABRESIVE_7);
        
       
        Reset_Position_Rally_Scroll();
    }

    private void Instantiate_ScrollItem(Enum.SHOP nItemKind)
    {
        Shop_ScrollItem cScrollItem = Instantiate(m_Shop_ScrollItem);

        cScrollItem.Initialize(nItemKind);

        // Assigning the parent keeps the world position, so the local position and scale are reset
        // right after to put the row at the grid origin at unit scale.
        cScrollItem.transform.parent = m_Shop_Scroll_Grid.transform;

        cScrollItem.transform.localPosition = new Vector3(0, 0, 0);

        cScrollItem.transform.localScale = new Vector3(1, 1, 1);

        cScrollItem.gameObject.SetActive(true);

        m_lstShop_ScrollItem.Add(cScrollItem);
    }

    /// <summary>
    /// Unlike purchasable rows, this clone keeps its local x and y, and only z is zeroed.
    /// </summary>
    private void Instantiate_SplitItem(string Lang_ID)
    {
        Shop_ScrollItem cScrollItem = Instantiate(m_Shop_ScrollItem);

        cScrollItem.Initialize_Split(Lang_ID);

        cScrollItem.transform.parent = m_Shop_Scroll_Grid.transform;

        cScrollItem.transform.localPosition = new Vector3(cScrollItem.transform.localPosition.x, cScrollItem.transform.localPosition.y, 0.0f);

        cScrollItem.transform.localScale = new Vector3(1f, 1f, 1f);

        cScrollItem.gameObject.SetActive(true);
    }

    private void Reset_Position_Rally_Scroll()
    {
        UIPanel cPanel = m_Shop_Scroll_View.GetComponent<UIPanel>();

        // Springs the panel toward (0, 510, 0) at strength 6. This runs after building and again
        // on each activation.
        SpringPanel.Begin(cPanel.cachedGameObject, new Vector3(0, 510, 0), 6f);
    }

    private void Update_ScrollItem()
    {
        for(int x = 0 ; x < m_lstShop_ScrollItem.Count ; x ++)
        {
            m_lstShop_ScrollItem[x].Req_Update_GUI();
        }
    }

    /// <summary>
    /// Re-evaluates every row's button, so a row whose saved ownership condition now holds becomes
    /// disabled.
    /// </summary>
    public void Evt_Purchase_Success()
    {
        Update_ScrollItem();
    }
}
