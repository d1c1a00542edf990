/*
 * Runs the title screen. Initialize picks the Korean or the other title art by system language,
 * fills the labels, and hides the panel. Start opens the story the first time, and afterwards goes
 * straight to sword upgrade and the tutorial.
 */
using UnityEngine;

public class TitleGUI_Ctrl : MonoBehaviour
{
	[Header("Reperence Class")]
	public GUIManager m_cGUIManager;
	public Sound_Manager m_cSound_Manager;

	[Header("Object")]
	public GameObject m_objTexBlack;
	public GameObject m_objTitleKor;
	public GameObject m_objTitleEx;

	[Header("Language Labels")]
	public UILabel m_lbTitle;
	public UILabel m_lbSubTitle;
	public UILabel m_lbBtnStart;
	public UILabel m_lbCloud;

	public void Initialize()
	{
		Init_Language();
		// The black overlay is turned on here, and nothing in this class turns it off.
		m_objTexBlack.SetActive(true);
		this.gameObject.SetActive(false);
	}
	void Init_Language()
	{
		switch (Language_Data.m_nSystemLanguage)
		{
			case SystemLanguage.Korean:
				m_objTitleKor.SetActive(true);
				m_objTitleEx.SetActive(false);
				break;
			default:
				m_objTitleKor.SetActive(false);
				m_objTitleEx.SetActive(true);
				break;
		}

		m_lbTitle.text				= Language_Data.Req_Get_Language_GUI("ID_TITLE_1");
		// Builds the subtitle as the season text, then " 1:", then the subtitle text.
		m_lbSubTitle.text			= Language_Data.Req_Get_Language_GUI("ID_SEASON")+" 1:"+Language_Data.Req_Get_Language_GUI("ID_SUBTITLE");
		m_lbBtnStart.text			= Language_Data.Req_Get_Language_GUI("ID_START");
		m_lbCloud.text				= Language_Data.Req_Get_Language_GUI("ID_WARNING") + ": " + Language_Data.Req_Get_Language_GUI("ID_MSG_DATA_CLOUD");
	}
	public void Req_Activate_Ctrl()
	{
		this.gameObject.SetActive(true);
	}

	/// <summary>
	/// While bStoryDone is false, this opens the story, whose closing sets the flag and opens the
	/// same two screens that later starts open directly.
	/// </summary>
	public void Evt_Btn_GameStart()
	{
		if(DataManager.Tutorial.bStoryDone)
		{
			m_cGUIManager.Req_Activate_Sword_Upgrade();
			m_cGUIManager.Req_Activate_Tutorial();
		}
		else
		{
			m_cGUIManager.Req_Activate_Story();
		}

		Deactivate_Ctrl();
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}
	public void Evt_Sword_Effect()
	{
		// Plays through the assigned Sound_Manager reference, not Sound_Manager.instance.
		m_cSound_Manager.Req_Play_Sound(Enum.SOUND.ATTACK);
	}

	void Deactivate_Ctrl()
	{
		this.gameObject.SetActive(false);
	}
}
