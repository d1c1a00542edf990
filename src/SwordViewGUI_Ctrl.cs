/*
 * Stores the game state when the sword view opens, and passes it to GUIManager.Evt_Close_SwordView
 * when the Main button closes the view.
 */
using UnityEngine;


public class SwordViewGUI_Ctrl : MonoBehaviour
{
	[Header("Reperence Class")]
	public GUIManager m_cGUIManager;

	/// <summary>
	/// A copy taken in Req_Activate_Ctrl; later changes to DataManager.m_nGameState do not affect
	/// it.
	/// </summary>
	private DataManager.GAME_STATE m_nGameState;

	public void Initialize()
	{
		this.gameObject.SetActive(false);
	}

	public void Req_Activate_Ctrl()
	{
		m_nGameState = DataManager.m_nGameState;
		this.gameObject.SetActive(true);
	}
	public void Req_Deactivate_Ctrl()
	{
		Deactivate_Ctrl();
	}

	public void Evt_Btn_Main()
	{
		m_cGUIManager.Evt_Close_SwordView(m_nGameState);
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	void Deactivate_Ctrl()
	{
		this.gameObject.SetActive(false);
	}
}
