/*
 * Runs the sword upgrade screen's panel and its one-time review prompt. Initialize hides the
 * prompt and the panel and fills the prompt's labels. The back key closes the prompt if it is
 * open.
 */
using UnityEngine;

public class SwordGUI_Ctrl : MonoBehaviour
{
	[Header("Reperence Class")]
	public GUIManager m_cGUIManager;

	[Header("Gui Object")]
	public GameObject m_objReviewWnd;

	[Header("Language Labels")]
	public UILabel m_lbReview;
	public UILabel m_lbBtnYes;
	public UILabel m_lbBtnNo;

	public void Initialize()
	{
		m_objReviewWnd.SetActive(false);

		Init_Language();

		this.gameObject.SetActive(false);
	}
	void Init_Language()
	{
		m_lbReview.text				= Language_Data.Req_Get_Language_GUI("ID_WND_REVIEW");
		m_lbBtnYes.text				= Language_Data.Req_Get_Language_GUI("ID_WND_BTN_OK");
		m_lbBtnNo.text				= Language_Data.Req_Get_Language_GUI("ID_WND_BTN_NO");
	}
	public void Req_Activate_Ctrl()
	{
		this.gameObject.SetActive(true);
	}
	public void Req_Deactivate_Ctrl()
	{
		Deactivate_Ctrl();
	}
	/// <summary>
	/// Does nothing unless the review window is open.
	/// </summary>
	public void Req_BackKey()
	{
		if (m_objReviewWnd.active)
		{
			m_objReviewWnd.SetActive(false);
		}
	}

    /// <summary>
    /// The prompt appears at most once, because bREVIEW is checked first and is set when the prompt
    /// opens. At level 14 nothing happens and the flag stays unset; at level 15 or above the flag
    /// is set and the window opens. Since the flag is set on opening, answering either Yes or No
    /// counts as shown.
    /// </summary>
    public void Req_Activate_ReviewWnd()
    {
		if (AddOnDataManager.bREVIEW)
        {
			return;
        }
        if (DataManager.Sword_Value.nLevel >= 15)
        {
			AddOnDataManager.bREVIEW	= true;
            m_objReviewWnd.SetActive(true);
        }
    }

    public void Evt_Btn_Review_YES()
    {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.MakeSword");
		m_objReviewWnd.SetActive(false);
    }

    public void Evt_Btn_Review_NO()
    {
        m_objReviewWnd.SetActive(false);
    }

    void Deactivate_Ctrl()
	{
		this.gameObject.SetActive(false);
	}
}
