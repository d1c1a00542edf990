/*
 * Builds and runs a skill-upgrade scrolling list. Initialize clones one template row under the
 * grid for each upgrade kind and pairs it with the point type it is priced in. It adds two header
 * rows between groups, then hides the template and the controller. Each purchasable row receives a
 * callback into this controller that refreshes every stored row. Activation, Req_Update_ScrollItem
 * and that callback all run the same loop over the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillIncrease_Ctrl : MonoBehaviour
{
    [Header("Scroll Object")]
    public GameObject m_Skill_Scroll_View;

    public GameObject m_Skill_Scroll_Grid;

    public IncreaseSkill_ScrollItem m_Skill_ScrollItem;

    /// <summary>
    /// Holds only purchasable rows, in creation order. It is created in Initialize, so every other
    /// member needs Initialize to have run first.
    /// </summary>
    List<IncreaseSkill_ScrollItem> m_lstSkill_ScrollItem;

    public void Initialize()
    {
        m_lstSkill_ScrollItem = new List<IncreaseSkill_ScrollItem>();

        Init_SkillIncrease_Scroll();

        // The template is hidden only after cloning, so it is still active while the clones are
        // made. Each clone is also activated explicitly.
        m_Skill_ScrollItem.gameObject.SetActive(false);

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
    /// Public entry to the same refresh the row callback triggers. It can be called while the
    /// controller is hidden.
    /// </summary>
    public void Req_Update_ScrollItem()
    {
        Update_ScrollItem();
    }



    /*
     * Scroll Grid Item Creat
    */

    /*
     * Delegate Events
    */
    void Evt_Update_ScrollItem()
    {
        // Passed to every purchasable row as its DeleUpdateGUI. One call refreshes all stored
        // rows, not only the row that called it.
        Update_ScrollItem();
    }

    private void Init_SkillIncrease_Scroll()
    {
        m_Skill_Scroll_Grid.SetActive(true);

        // This first row comes before any header. Each call pairs a kind with the point type
        // passed to the row's Initialize.
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.GET_ABRASIVE, Enum.POINT.GOLD);


        Instantiate_SplitItem("ID_SPLIT_FUNC_INCREASE");

        Instantiate_ScrollItem(Enum.INCREASE_ITEM.JEWEL_CAPACITY_MAX, Enum.POINT.ABRASIVE);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.JEWEL_RECHARGE_TIME, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.JEWEL_DROP_NUMBER_MAX, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.JEWEL_GROWTH_RATE, Enum.POINT.ABRASIVE);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.JEWEL_HOLE_CNT, Enum.POINT.ABRASIVE);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.SWORD_FORGE_RATE, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.HUNT_ATTACK_2, Enum.POINT.ABRASIVE);

        Instantiate_SplitItem("ID_SPLIT_AUTO_INCREASE");

        Instantiate_ScrollItem(Enum.INCREASE_ITEM.SWORD_AUTO_FORGE, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.JEWEL_AUTO_DROP, Enum.POINT.ABRASIVE);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE, Enum.POINT.ABRASIVE);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.SWORD_AUTO_HUNT, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET, Enum.POINT.ABRASIVE);


        Reset_Position_Rally_Scroll();
    }

    private void Instantiate_ScrollItem(Enum.INCREASE_ITEM nItemKind, Enum.POINT nPriceKind)
    {
        IncreaseSkill_ScrollItem cScrollItem = Instantiate(m_Skill_ScrollItem);

        cScrollItem.Initialize(nItemKind, nPriceKind,  new IncreaseSkill_ScrollItem.DeleUpdateGUI(Evt_Update_ScrollItem));

        // Assigning the parent keeps the world position, which is why z and scale are normalized
        // right after.
        cScrollItem.transform.parent = m_Skill_Scroll_Grid.transform;

        // The clone keeps its own x and y; the grid is expected to reposition children.
        cScrollItem.transform.localPosition = new Vector3(cScrollItem.transform.localPosition.x, cScrollItem.transform.localPosition.y, 0.0f);

        cScrollItem.transform.localScale = new Vector3(1f, 1f, 1f);

        cScrollItem.gameObject.SetActive(true);

        m_lstSkill_ScrollItem.Add(cScrollItem);
    }

    /// <summary>
    /// Header rows get no callback and are not stored, so refresh loops never reach them.
    /// </summary>
    private void Instantiate_SplitItem(string Lang_ID)
    {
        IncreaseSkill_ScrollItem cScrollItem = Instantiate(m_Skill_ScrollItem);

        cScrollItem.Initialize_Split(Lang_ID);

        cScrollItem.transform.parent = m_Skill_Scroll_Grid.transform;

        cScrollItem.transform.localPosition = new Vector3(cScrollItem.transform.localPosition.x, cScrollItem.transform.localPosition.y, 0.0f);

        cScrollItem.transform.localScale = new Vector3(1f, 1f, 1f);

        cScrollItem.gameObject.SetActive(true);
    }

    private void Reset_Position_Rally_Scroll()
    {
        UIPanel cPanel = m_Skill_Scroll_View.GetComponent<UIPanel>();

        // Springs the panel toward the fixed position (0, 510, 0) at strength 6. This runs after
        // building and on each activation.
        SpringPanel.Begin(cPanel.cachedGameObject, new Vector3(0, 510, 0), 6f);
    }

    private void Update_ScrollItem()
    {
        for(int x = 0 ; x < m_lstSkill_ScrollItem.Count ; x ++)
        {
            m_lstSkill_ScrollItem[x].Req_Update_GUI();
        }
    }
}
