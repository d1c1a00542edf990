/*
 * Shows the gold and experience buff icons with their remaining time, reading the countdowns and
 * the game state from DataManager. Initialize refreshes both icons, sets the localized label and
 * shows the panel. Update_GUI can be called again as the countdowns change, and each icon's
 * visibility is checked against its own game state.
 */
using UnityEngine;

public class AD_Buf_Ctrl : MonoBehaviour {
	[Header("GUI Object")]
	public GameObject m_objGoldBuf;
	public GameObject m_objExpBuf;

	public UILabel m_lbGoldBuf_Time;
	public UILabel m_lbExpBuf_Time;

	[Header("Language Label")]
	public UILabel m_lbDouble_Gold;

	public void Initialize()
	{
		Update_GUI();
		Init_Language();
		gameObject.SetActive(true);
	}

	#region Language
	void Init_Language()
	{
		m_lbDouble_Gold.text = Language_Data.Req_Get_Language_GUI("ID_GOLD_BUFF_ICON");
	}
	#endregion

	public void Update_GUI()
	{
		Update_Double_Gold();
		Update_Double_Exp();
	}

	/// <summary>
	/// The gold icon is visible only while the gold buff has seconds left and the game is in HUNT;
	/// otherwise it is hidden.
	/// </summary>
	void Update_Double_Gold()
	{

		if(m_objGoldBuf.active==true)
		{
			if(DataManager.Cool_Time.nGold_Buff_Sec<=0 ||
			   DataManager.m_nGameState!=DataManager.GAME_STATE.HUNT)
			{
				if(m_objGoldBuf.active==true)
				{
					m_objGoldBuf.SetActive(false);
				}
			}
		}
		else
		{
			if(DataManager.Cool_Time.nGold_Buff_Sec>0 &&
			   DataManager.m_nGameState==DataManager.GAME_STATE.HUNT &&
			   m_objGoldBuf.active==false)
				m_objGoldBuf.SetActive(true);
		}

		// The label is refreshed even while the icon is hidden; 125 seconds gives 125/60 = 2 and
		// 125%60 = 5, shown as "02:05".
		string min =( DataManager.Cool_Time.nGold_Buff_Sec / 60).ToString("00");
		string sec = (DataManager.Cool_Time.nGold_Buff_Sec % 60).ToString("00");
		m_lbGoldBuf_Time.text = (min + ":" + sec);
	}
	void Update_Double_Exp()
	{
		// Same rule as the gold icon, but tied to the SWORD_UPGRADE state instead of HUNT.
		if(m_objExpBuf.active==true)
		{
			if(DataManager.Cool_Time.nExp_Buff_Sec<=0 ||
			   DataManager.m_nGameState!=DataManager.GAME_STATE.SWORD_UPGRADE)
			{
				m_objExpBuf.SetActive(false);
			}
		}
		else
		{
			if(DataManager.Cool_Time.nExp_Buff_Sec>0 &&
			   DataManager.m_nGameState==DataManager.GAME_STATE.SWORD_UPGRADE)
				m_objExpBuf.SetActive(true);
		}

		string min =( DataManager.Cool_Time.nExp_Buff_Sec / 60).ToString("00");
		string sec = (DataManager.Cool_Time.nExp_Buff_Sec % 60).ToString("00");
		m_lbExpBuf_Time.text = (min + ":" + sec);
	}


}
