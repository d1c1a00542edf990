/*
 * Shows a three-page story before play starts. Initialize hides the pages and the panel and fills
 * the text; Req_Activate_Ctrl then shows page 1. Next moves from page 1 to page 2 and from page 2
 * to page 3, while Skip jumps straight to page 3; both hide the Skip and Next buttons once page 3
 * is reached. Close, or Next while page 3 is showing, marks the story done and hands control to
 * GUIManager's sword upgrade and tutorial screens.
 */
using UnityEngine;


public class StoryGUI_Ctrl : MonoBehaviour
{
    [Header("Reperence Class")]
    public GUIManager m_cGUIManager;

    [Header("GUI Object")]
    public UILabel m_lbPage1_1;
    public UILabel m_lbPage1_2;
    public UILabel m_lbPage1_3;

    public UILabel m_lbPage2_1;
    public UILabel m_lbPage2_2;
    public UILabel m_lbPage2_3;

    public UILabel m_lbPage3_1;

    public GameObject m_objPage_1;
    public GameObject m_objPage_2;
    public GameObject m_objPage_3;
    public GameObject m_objSkipBtn;
    public GameObject m_objNextBtn;

    public void Initialize()
    {
        m_objPage_1.SetActive(false);
        m_objPage_2.SetActive(false);
        m_objPage_3.SetActive(false);

        Init_Lang();

        this.gameObject.SetActive(false);
    }
    public void Init_Lang()
    {
        m_lbPage1_1.text = Language_Data.Req_Get_Language_GUI("ID_STORY_1");
        m_lbPage1_2.text = Language_Data.Req_Get_Language_GUI("ID_STORY_2");
        m_lbPage1_3.text = Language_Data.Req_Get_Language_GUI("ID_STORY_3");

        m_lbPage2_1.text = Language_Data.Req_Get_Language_GUI("ID_STORY_4");
        m_lbPage2_2.text = Language_Data.Req_Get_Language_GUI("ID_STORY_5");
        m_lbPage2_3.text = Language_Data.Req_Get_Language_GUI("ID_STORY_6");

        m_lbPage3_1.text = Language_Data.Req_Get_Language_GUI("ID_STORY_SWORD_UPGRADE");
    }

    /// <summary>
    /// Turns on only page 1; pages 2 and 3 stay hidden from Initialize or the last Deactivate_Ctrl.
    /// </summary>
    public void Req_Activate_Ctrl()
    {
        m_objPage_1.SetActive(true);
        this.gameObject.SetActive(true);
    }

    public void Evt_Btn_Skip()
    {
        m_objPage_1.SetActive(false);
        m_objPage_2.SetActive(false);
        m_objPage_3.SetActive(true);

        m_objSkipBtn.SetActive(false);
        m_objNextBtn.SetActive(false);

        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    /// <summary>
    /// Finds the current page by checking the pages in the order 1, 2, 3, and acts on the first one
    /// that is active. If none is active, only the click sound plays.
    /// </summary>
    public void Evt_Btn_Next()
    {
        if(m_objPage_1.active == true)
        {
            m_objPage_1.SetActive(false);
            m_objPage_2.SetActive(true);
            m_objPage_3.SetActive(false);
        }
        else if (m_objPage_2.active == true)
        {
            m_objPage_1.SetActive(false);
            m_objPage_2.SetActive(false);
            m_objPage_3.SetActive(true);

            m_objSkipBtn.SetActive(false);
            m_objNextBtn.SetActive(false);
        }
        else if (m_objPage_3.active == true)
        {
            Deactivate_Ctrl();
        }

        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    public void Evt_Btn_Close()
    {
        Deactivate_Ctrl();
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    /// <summary>
    /// Sets bStoryDone, which TitleGUI_Ctrl.Evt_Btn_GameStart checks to skip the story on later
    /// starts. It then opens the sword upgrade and tutorial screens and hides all pages and the
    /// panel.
    /// </summary>
    void Deactivate_Ctrl()
    {
		DataManager.Tutorial.bStoryDone		= true;
		m_cGUIManager.Req_Activate_Sword_Upgrade();
		m_cGUIManager.Req_Activate_Tutorial();

        m_objPage_1.SetActive(false);
        m_objPage_2.SetActive(false);
        m_objPage_3.SetActive(false);
        this.gameObject.SetActive(false);
    }
}
