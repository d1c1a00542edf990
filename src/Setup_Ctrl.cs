/*
 * Runs the settings panel, which holds a main page, a credits page, a coupon page and a cloud
 * save/load dialog. Initialize fills the labels once, and Req_Activate_Ctrl resets the panel to
 * the main page each time it opens. The sound and music buttons flip flags in
 * DataManager.Setup_Data and then redraw their button images from those flags. A cloud action
 * moves through three views: a confirmation, then a progress view while MainManager does the work,
 * then a done view. Req_CloudSaveDone and Req_CloudLoadDone show the done view and record which
 * action finished, and that record decides whether Done closes the dialog or quits the
 * application.
 */
using UnityEngine;


public class Setup_Ctrl : MonoBehaviour
{
	[Header("Reperence Class")]
	public MainManager			m_cMainManager;
	public Sound_Manager		m_cSound_Manager;

	[Header("Object")]
	public GameObject           m_objSetup;
	public GameObject			m_objCredit;
	public GameObject			m_objCoupon;
	public GameObject			m_objCouponRewardAni;
	public GameObject			m_objCommon_Btns;
	public GameObject			m_objAndroid_Btns;

	[Header("GUI")]
	public UITexture            m_tex_Sound;
	public UITexture            m_tex_Music;
	public UILabel				m_lbCouponInput;
	public UILabel				m_lbCouponGold;
	public UILabel				m_lbCouponAbrasive;
	public UILabel				m_lbVersion;

	[Header("CLOUD WND")]
	public GameObject			m_objCloud_Wnd;
	public GameObject			m_objCloud_SaveOK;
	public GameObject			m_objCloud_LoadOK;
	public GameObject			m_objCloud_CANCEL;
	public GameObject			m_objCloud_DONE;
	public UILabel				m_lbCloudMsg;

	[Header("Language Label")]
	public UILabel				m_lbSetupTitle;
	public UILabel				m_lbBtnCloudSave;
	public UILabel				m_lbBtnCloudLoad;
	public UILabel				m_lbBtnSound;
	public UILabel				m_lbBtnBGM;
	public UILabel              m_lbBtnReview;
	public UILabel              m_lbBtnCoupon;
	public UILabel				m_lbBtnCredit;
	public UILabel              m_lbBtnQuitGame;
	public UILabel				m_lbBtnCouponTitle;
	public UILabel				m_lbBtnCouponInput;
	public UILabel				m_lbBtnCouponDone;
	public UILabel				m_LbBtnCloudSaveOK;
	public UILabel				m_LbBtnCloudLoadOK;
	public UILabel				m_LbBtnCloudNo;
	public UILabel				m_LbBtnCloudDone;
	public UILabel				m_lbCloudMsg_Warn;

	/// <summary>
	/// Only NONE, SAVE_DONE and LOAD_DONE are stored here. Activate_CloudWnd changes only the
	/// widgets, so during the confirmation and progress views this keeps its earlier value.
	/// Evt_Btn_CloudDone reads it.
	/// </summary>
	private CLOUD_STATE			m_nCloudState;

	/// <summary>
	/// Labels are filled only here, so a later language change does not reach them unless this runs
	/// again.
	/// </summary>
	public void Initialize()
	{
		Set_IOS();
		Init_Language();

		m_nCloudState = CLOUD_STATE.NONE;
	}
	void Init_Language()
	{
		// Page-Setup
		m_lbSetupTitle.text			= Language_Data.Req_Get_Language_GUI("ID_SETUP_TITLE");
		m_lbBtnCloudSave.text		= Language_Data.Req_Get_Language_GUI("ID_SETUP_CLOUD_SAVE");
		m_lbBtnCloudLoad.text		= Language_Data.Req_Get_Language_GUI("ID_SETUP_CLOUD_LOAD");
		m_lbBtnSound.text			= Language_Data.Req_Get_Language_GUI("ID_SETUP_SOUND");
		m_lbBtnBGM.text				= Language_Data.Req_Get_Language_GUI("ID_SETUP_BGM");
		m_lbBtnReview.text          = Language_Data.Req_Get_Language_GUI("ID_SETUP_REVIEW");
		m_lbBtnCoupon.text			= Language_Data.Req_Get_Language_GUI("ID_SETUP_COUPON");
		m_lbBtnCredit.text			= Language_Data.Req_Get_Language_GUI("ID_SETUP_CREDIT");
		m_lbBtnQuitGame.text        = Language_Data.Req_Get_Language_GUI("ID_SETUP_QUIT");
		// Page-Coupon
		m_lbBtnCouponTitle.text		= Language_Data.Req_Get_Language_GUI("ID_SETUP_COUPON");
		m_lbBtnCouponInput.text		= Language_Data.Req_Get_Language_GUI("ID_SETUP_COUPON_INPUT");
		m_lbBtnCouponDone.text		= Language_Data.Req_Get_Language_GUI("ID_WND_BTN_DONE");

		// Cloud Wnd
		m_LbBtnCloudSaveOK.text		= Language_Data.Req_Get_Language_GUI("ID_WND_BTN_OK");
		m_LbBtnCloudLoadOK.text		= Language_Data.Req_Get_Language_GUI("ID_WND_BTN_OK");
		m_LbBtnCloudNo.text			= Language_Data.Req_Get_Language_GUI("ID_WND_BTN_NO");
		m_LbBtnCloudDone.text		= Language_Data.Req_Get_Language_GUI("ID_WND_BTN_DONE");
		// Joins two text entries with a blank line between them.
		m_lbCloudMsg_Warn.text		= Language_Data.Req_Get_Language_GUI("ID_MSG_CLOUD_WARN_1")+"\n\n"+Language_Data.Req_Get_Language_GUI("ID_MSG_CLOUD_WARN_2");
	}
	/// <summary>
	/// Every opening shows the main page with the credits page, the coupon page, the reward
	/// animation and the cloud dialog hidden. The cloud state is cleared and the toggle images are
	/// redrawn to match the current flags.
	/// </summary>
	public void Req_Activate_Ctrl()
	{
		m_nCloudState						= CLOUD_STATE.NONE;

		m_objSetup.SetActive(true);
		m_objCredit.SetActive(false);
		m_objCoupon.SetActive(false);
		m_objCouponRewardAni.SetActive(false);
		m_objCloud_Wnd.SetActive(false);

		Load_SoundImage();
		// For example, an Application.version of "1.2.0" shows as "v1.2.0".
		m_lbVersion.text					= "v" + Application.version;
		this.gameObject.SetActive(true);
	}
	/// <summary>
	/// Clearing the state here means a recorded LOAD_DONE is forgotten once the panel closes.
	/// </summary>
	public void Req_Deactivate_Ctrl()
	{
		m_nCloudState						= CLOUD_STATE.NONE;

		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Records SAVE_DONE so that Done only closes the dialog, then shows the view with only the
	/// Done button.
	/// </summary>
	public void Req_CloudSaveDone()
	{
		m_nCloudState						= CLOUD_STATE.SAVE_DONE;
		Activate_CloudWnd(CLOUD_STATE.SAVE_DONE);
	}
	/// <summary>
	/// Records LOAD_DONE, so the next Done press quits the application instead of closing the
	/// dialog.
	/// </summary>
	public void Req_CloudLoadDone()
	{
		m_nCloudState						= CLOUD_STATE.LOAD_DONE;
		Activate_CloudWnd(CLOUD_STATE.LOAD_DONE);
	}
	// Setup
	public void Evt_Btn_Music()
	{
		// The flag is flipped first because Load_SoundImage and Music_Play_OnOFF both read the new
		// value.
		DataManager.Setup_Data.bMusic = !DataManager.Setup_Data.bMusic;
		Load_SoundImage();
		Music_Play_OnOFF();
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}
	public void Evt_Btn_Sound()
	{
		// Only the flag and the button image change here; no running sound is stopped.
		DataManager.Setup_Data.bSound = !DataManager.Setup_Data.bSound;
		Load_SoundImage();
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}
	public void Evt_Btn_Credit()
	{
		m_objSetup.SetActive(false);
		m_objCredit.SetActive(true);
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}
	public void Evt_Btn_Review()
	{
		// Opens the game's store page outside the app.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.MakeSword");
	}
	public void Evt_Btn_Community()
	{
		// A Korean system language opens one community page; every other language opens the other.
		if(Language_Data.m_nSystemLanguage == SystemLanguage.Korean)
		{
			Application.OpenURL("http://cafe.community.example/games");
		}
		else
		{
			Application.OpenURL("https://social.example/publisher/");
		}
	}
	public void Evt_Btn_Coupon()
	{
		m_objSetup.SetActive(false);
		m_objCoupon.SetActive(true);
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}
	/// <summary>
	/// Returns to the main page before checking anything, so the coupon page closes whether the
	/// code is valid or not. Each table row is checked against the entered text. A matching row
	/// pays out only if nEnable &gt; 0 and its nIDX is not already in the used list. When it pays
	/// out, the nIDX is recorded, the gold and abrasive amounts are added, and the reward animation
	/// is shown. An unknown, disabled or already used code gives no feedback.
	/// </summary>
	public void Evt_Btn_Coupon_Done()
	{
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
		m_objSetup.SetActive(true);
		m_objCoupon.SetActive(false);

		// The text is compared exactly, with no trimming and no case folding. For example, "Abc1"
		// matches neither a strUpper of "ABC1" nor a strLower of "abc1".
		string strCoupon			= m_lbCouponInput.text;

		for (int i = 0; i < Table_Data.m_lstCoupon.Count; i++)
		{
			if (Table_Data.m_lstCoupon[i].strUpper == strCoupon || Table_Data.m_lstCoupon[i].strLower == strCoupon)
			{
				if (Table_Data.m_lstCoupon[i].nEnable > 0)
				{
					for (int j = 0; j < AddOnDataManager.USED_COUPON.m_lstCouponUsed.Count; j++)
					{
						// A return here leaves the whole method, so the rows after this one are
						// not checked.
						if(Table_Data.m_lstCoupon[i].nIDX == AddOnDataManager.USED_COUPON.m_lstCouponUsed[j])
						{
							// 이미 사용 함.
							return;
						}
					}

					// 입력되지 않은 쿠폰이므로 입력 처리!
					AddOnDataManager.USED_COUPON.m_lstCouponUsed.Add(Table_Data.m_lstCoupon[i].nIDX);

					// The amounts are shown with a plus sign; for example, an nGold of 500
					// displays as "+500".
					m_lbCouponGold.text			= "+" + Table_Data.m_lstCoupon[i].nGold.ToString();
					m_lbCouponAbrasive.text		= "+" + Table_Data.m_lstCoupon[i].nAbrasive.ToString();
					DataManager.Update_GoldPoint(Table_Data.m_lstCoupon[i].nGold);
					DataManager.Update_AbrasivePoint(Table_Data.m_lstCoupon[i].nAbrasive);
					m_objCouponRewardAni.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Opens only the confirmation; no loading starts until Evt_Btn_ReloadData_OK runs.
	/// </summary>
	public void Evt_Btn_ReloadData()
	{
		Activate_CloudWnd(CLOUD_STATE.LOAD);
	}
	public void Evt_Btn_SaveData()
	{
		Activate_CloudWnd(CLOUD_STATE.SAVE);
	}

	// Cloud Wnd
	public void Evt_Btn_CloudCancel()
	{
		// Hides the dialog without changing m_nCloudState.
		m_objCloud_Wnd.SetActive(false);
	}
	public void Evt_Btn_CloudDone()
	{
		// After a finished load, DataManager.m_bCloudLoadDone_Quit is set before Application.Quit
		// runs. In every other state the dialog simply closes.
		if(m_nCloudState == CLOUD_STATE.LOAD_DONE)
		{
			DataManager.m_bCloudLoadDone_Quit	= true;
			Application.Quit();
		}
		else
		{
			m_objCloud_Wnd.SetActive(false);
		}
	}
	public void Evt_Btn_ReloadData_OK()
	{
		// The progress view hides all four buttons, so the load cannot be cancelled or started
		// again while MainManager.Evt_ReloadData works. The view stays up until Req_CloudLoadDone
		// switches it.
		Activate_CloudWnd(CLOUD_STATE.LOADING);
		m_cMainManager.Evt_ReloadData();
	}
	public void Evt_Btn_SaveData_OK()
	{
		// Works like the load path: no buttons are shown until Req_CloudSaveDone switches the
		// view.
		Activate_CloudWnd(CLOUD_STATE.SAVING);
		m_cMainManager.Evt_SaveData();
	}

	// Extra Function
	void Set_IOS()
	{
		m_objCommon_Btns.SetActive(true);
		m_objAndroid_Btns.SetActive(true);
		m_objCommon_Btns.transform.localPosition = new Vector3(0f, 0f, 0f);
	}
	/// <summary>
	/// Each button takes its On or Off texture, loaded from Resources by path, according to the
	/// current flag.
	/// </summary>
	void Load_SoundImage()
	{
		if (DataManager.Setup_Data.bMusic)
		{
			m_tex_Music.mainTexture = Resources.Load<Texture2D>("Image/GUI/Main_GUI/Page/Setup/Btn_Music_On");
		}
		else
		{
			m_tex_Music.mainTexture = Resources.Load<Texture2D>("Image/GUI/Main_GUI/Page/Setup/Btn_Music_Off");
		}

		if (DataManager.Setup_Data.bSound)
		{
			m_tex_Sound.mainTexture = Resources.Load<Texture2D>("Image/GUI/Main_GUI/Page/Setup/Btn_Sound_On");
		}
		else
		{
			m_tex_Sound.mainTexture = Resources.Load<Texture2D>("Image/GUI/Main_GUI/Page/Setup/Btn_Sound_Off");
		}
	}
	/// <summary>
	/// When music is on, this plays the track for the current DataManager.m_nGameState. A state
	/// outside the six cases starts no music. When music is off, this stops whatever music is
	/// playing.
	/// </summary>
	void Music_Play_OnOFF()
	{
		if (DataManager.Setup_Data.bMusic)
		{
			switch (DataManager.m_nGameState)
			{
				case DataManager.GAME_STATE.TITLE:
					m_cSound_Manager.Req_Play_Music(Enum.MUSIC.TITLE);
					break;
				case DataManager.GAME_STATE.SWORD_UPGRADE:
					m_cSound_Manager.Req_Play_Music(Enum.MUSIC.SWORD_UPGRADE);
					break;
				case DataManager.GAME_STATE.GEM_UPGRADE:
					m_cSound_Manager.Req_Play_Music(Enum.MUSIC.JEWEL_UPGRADE);
					break;
				case DataManager.GAME_STATE.SWORD_VIEW:
					m_cSound_Manager.Req_Play_Music(Enum.MUSIC.SWORD_VIEW);
					break;
				case DataManager.GAME_STATE.HUNT:
					m_cSound_Manager.Req_Play_Music(Enum.MUSIC.HUNT);
					break;
				case DataManager.GAME_STATE.PVP:
					m_cSound_Manager.Req_Play_Music(Enum.MUSIC.PVP);
					break;
			}
		}
		else
		{
			m_cSound_Manager.Req_Stop_Music();
		}
	}

	/// <summary>
	/// Always shows the window, then sets the buttons and message for the given state. SAVE and
	/// LOAD show their own OK button plus Cancel. SAVING and LOADING show no buttons. SAVE_DONE and
	/// LOAD_DONE show only Done. NONE matches no case, so the widgets and message keep their
	/// previous settings.
	/// </summary>
	void Activate_CloudWnd(CLOUD_STATE nState)
	{
		m_objCloud_Wnd.SetActive(true);

		switch (nState)
		{
		case CLOUD_STATE.SAVE:
			m_objCloud_SaveOK.SetActive(true);
			m_objCloud_LoadOK.SetActive(false);
			m_objCloud_CANCEL.SetActive(true);
			m_objCloud_DONE.SetActive(false);
			m_lbCloudMsg.text			= Language_Data.Req_Get_Language_GUI("ID_WND_CLOUD_SAVE");
			break;
		case CLOUD_STATE.LOAD:
			m_objCloud_SaveOK.SetActive(false);
			m_objCloud_LoadOK.SetActive(true);
			m_objCloud_CANCEL.SetActive(true);
			m_objCloud_DONE.SetActive(false);
			m_lbCloudMsg.text			= Language_Data.Req_Get_Language_GUI("ID_WND_CLOUD_LOAD");
			break;
		case CLOUD_STATE.LOADING:
			m_objCloud_SaveOK.SetActive(false);
			m_objCloud_LoadOK.SetActive(false);
			m_objCloud_CANCEL.SetActive(false);
			m_objCloud_DONE.SetActive(false);
			m_lbCloudMsg.text			= Language_Data.Req_Get_Language_GUI("ID_WND_CLOUD_LOADING");
			break;
		case CLOUD_STATE.SAVING:
			m_objCloud_SaveOK.SetActive(false);
			m_objCloud_LoadOK.SetActive(false);
			m_objCloud_CANCEL.SetActive(false);
			m_objCloud_DONE.SetActive(false);
			m_lbCloudMsg.text			= Language_Data.Req_Get_Language_GUI("ID_WND_CLOUD_SAVING");
			break;
		case CLOUD_STATE.LOAD_DONE:
			m_objCloud_SaveOK.SetActive(false);
			m_objCloud_LoadOK.SetActive(false);
			m_objCloud_CANCEL.SetActive(false);
			m_objCloud_DONE.SetActive(true);
			m_lbCloudMsg.text			= Language_Data.Req_Get_Language_GUI("ID_WND_CLOUD_LOAD_DONE");
			break;
		case CLOUD_STATE.SAVE_DONE:
			m_objCloud_SaveOK.SetActive(false);
			m_objCloud_LoadOK.SetActive(false);
			m_objCloud_CANCEL.SetActive(false);
			m_objCloud_DONE.SetActive(true);
			m_lbCloudMsg.text			= Language_Data.Req_Get_Language_GUI("ID_WND_CLOUD_SAVE_DONE");
			break;
		}
	}

	private enum CLOUD_STATE
	{
		NONE = 0,
		SAVE,
		LOAD,
		SAVE_DONE,
		LOAD_DONE,
		SAVING,
		LOADING
	}
}
