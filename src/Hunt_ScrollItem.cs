/*
 * Lays out one row of stage buttons: slot i takes list position nStartIDX plus i, slots past
 * ListCount are hidden, and unlocking forwards to every button.
 */
using UnityEngine;

public class Hunt_ScrollItem : MonoBehaviour
{
    public const int        BTN_WIDTH_CNT   = 4;

    [Header ("Game Object")]
    public StageBtn_Object[]            m_arrBtnStage;

    public void Initialize (int nStartIDX, int ListCount)
    {
        Set_Stage_Btn (nStartIDX, ListCount);
    }

    public void Req_UnLock_HuntStage ()
    {
        for (int i = 0; i < m_arrBtnStage.Length; i++)
        {
            m_arrBtnStage[i].Req_UnLock();
        }
    }

    private void Set_Stage_Btn (int nStartIDX, int ListCount)
    {
        for (int i = 0; i < m_arrBtnStage.Length; i++)
        {
            // Position 0 gives -1, clamped to 0; position 2 gives 19.
            int nWorldNum   = (nStartIDX + i) * 10 - 1;

            if (nWorldNum < 0)          { nWorldNum = 0; }

            if (nStartIDX + i < ListCount)
            {
                m_arrBtnStage[i].Initialize(nWorldNum);
            }
            else
            {
                m_arrBtnStage[i].gameObject.SetActive(false);
            }
        }
    }
}
