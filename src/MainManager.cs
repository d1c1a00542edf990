using System.IO;
using UnityEngine;

/// <summary>
/// The start of the game: services, tables, texts, the saved data, the GUI and the game
/// controllers, then the title. Runs the one-second cool time tick and the fever countdown, and
/// saves when the program pauses or quits.
/// </summary>
public class MainManager : MonoBehaviour
{
	[Header("Reperence Class")]
	public InappDefenseManager	m_cInappDefenseManager;
	public InApp_Manager		m_cInApp_Manager;
	public ReaderBoardManager	m_cReaderBoardManager;
	public Table_Loader			m_cTable_Loader;
	public GUIManager			m_cGUIManager;
	public SwordUpgrade_Ctrl	m_cSwordUpgrade_Ctrl;
	public SwordView_Ctrl		m_cSwordView_Ctrl;
	public PVP_Ctrl				m_cPVP_Ctrl;
	public Title_Ctrl			m_cTitle_Ctrl;
	public Gem_Ctrl				m_cGem_Ctrl;
	public Setup_Ctrl			m_cSetup_Ctrl;

	float m_fLastTime;

	void Start()
	{
		m_fLastTime = Time.time;
		InvokeRepeating("Invoke_CoolTime", 1.0f, 1.0f);

		IGAWBootstrap.Setup();
		m_cInappDefenseManager.Initialized();
		m_cInApp_Manager.Initialize();
		m_cReaderBoardManager.InitReaderBoard();

		m_cTable_Loader.Initialize();
		// 문구 (Initialize 가 Resources/Language 의 파일을 읽는다)
		Language_Data.Initialize();

		// 저장 데이터 (없으면 새 게임 값), 그 다음 레벨에서 나오는 값
		SaveManager.m_cGem_Ctrl = m_cGem_Ctrl;
		SaveManager.LoadData_All();
		DataManager.Set_Sword_Value();
		DataManager.Set_Sword_Increase_Value();
		DataManager.Set_Equipment_Value();
		DataManager.Set_Skill_Increase_Value();

		m_cGUIManager.Initialize();
		m_cSwordUpgrade_Ctrl.Initialize();
		m_cSwordView_Ctrl.Initialize();
		m_cPVP_Ctrl.Initialize();
		m_cTitle_Ctrl.Initialize();
		m_cGem_Ctrl.Initialize();

		m_cGUIManager.Req_Activate_Title();
		m_cTitle_Ctrl.Req_Activate_Ctrl();
		DataManager.Update_GUI();
	}

	void Update()
	{
		DataManager.Update_FeverTime(Time.time - m_fLastTime);
		m_fLastTime = Time.time;
	}

	// 1초마다: 다른 코드가 줄이지 않는 쿨타임을 모두 1초씩 줄인다
	void Invoke_CoolTime()
	{
		Count_Down(ref DataManager.Cool_Time.nPVP);
		Count_Down(ref DataManager.Cool_Time.nGold_Buff_Sec);
		Count_Down(ref DataManager.Cool_Time.nExp_Buff_Sec);
		Count_Down(ref DataManager.Cool_Time.nAbrasive_AD_Sec);
		Count_Down(ref DataManager.Cool_Time.nRecharge_Sec);
		Count_Down(ref DataManager.Cool_Time.nAuto_Forge_Sec);
		Count_Down(ref DataManager.Cool_Time.nAuto_Hunt_Sec);
		Count_Down(ref DataManager.Cool_Time.nAuto_Drop_Sec);
		Count_Down(ref DataManager.Cool_Time.nAuto_Combine_Sec);
		Count_Down(ref DataManager.Cool_Time.nAuto_Abrasive_Sec);

		for (int i = 0; i < DataManager.m_arrBoss_CoolTime.Length; i++)
			Count_Down(ref DataManager.m_arrBoss_CoolTime[i]);
	}

	static void Count_Down(ref int nSec)
	{
		if (nSec > 0)
			nSec--;
	}

	void OnApplicationPause(bool bPause)
	{
		if (bPause)
			SaveManager.SaveData_All();
	}

	// 클라우드에서 불러온 뒤의 종료는 불러온 데이터를 덮어쓰지 않는다
	void OnApplicationQuit()
	{
		if (DataManager.m_bCloudLoadDone_Quit == false)
			SaveManager.SaveData_All();
	}

	// 클라우드 불러오기: 받은 데이터를 저장 파일로 쓰고 시작할 때처럼 불러와 바로 쓴다.
	// 받은 것이 없거나 읽을 수 없으면 지금 데이터를 그대로 두고 창을 닫는다
	public void Evt_ReloadData()
	{
		GooglePlayManager.instance.Req_Cloud_Load(delegate (bool bSuccess, byte[] arrData)
		{
			if (bSuccess == false || arrData == null || Load_CloudData(arrData) == false)
			{
				Debug.Log("[Cloud] load failed");
				m_cSetup_Ctrl.Evt_Btn_CloudCancel();
				return;
			}

			// 보석판을 불러온 보석으로 (Initialize 는 보석판을 끈다)
			bool bGemActive = m_cGem_Ctrl.gameObject.activeSelf;
			m_cGem_Ctrl.Initialize();
			if (bGemActive)
				m_cGem_Ctrl.Req_Activate_Ctrl();

			DataManager.Update_GUI();
			m_cSetup_Ctrl.Req_CloudLoadDone();
		});
	}

	// 클라우드 저장: 지금 데이터를 저장 파일로 쓰고 그 내용을 올린다
	public void Evt_SaveData()
	{
		SaveManager.SaveData_All();

		byte[] arrData = null;
		try
		{
			arrData = File.ReadAllBytes(SaveManager.Req_Get_FilePath());
		}
		catch (System.Exception e)
		{
			Debug.Log("[Cloud] " + e.Message);
		}

		if (arrData == null)
		{
			m_cSetup_Ctrl.Evt_Btn_CloudCancel();
			return;
		}

		GooglePlayManager.instance.Req_Cloud_Save(arrData, delegate (bool bSuccess)
		{
			if (bSuccess)
			{
				m_cSetup_Ctrl.Req_CloudSaveDone();
			}
			else
			{
				Debug.Log("[Cloud] save failed");
				m_cSetup_Ctrl.Evt_Btn_CloudCancel();
			}
		});
	}

	// 받은 데이터를 저장 파일에 쓰고 불러온다. 읽을 수 없으면 지금 데이터를 다시 불러오고 false.
	// 불러오기 (New_Game) 가 처음으로 돌리는 지금 화면, 페이지와 피버는 그대로 둔다
	bool Load_CloudData(byte[] arrData)
	{
		string strPath = SaveManager.Req_Get_FilePath();
		DataManager.GAME_STATE nGameState = DataManager.m_nGameState;
		Enum.PAGE_GUI nPageGUI = DataManager.m_nPageGUI;
		bool bFeverTime = DataManager.m_bFeverTime;
		float fFeverTime = DataManager.m_fFeverTime;
		bool bJewelTime = DataManager.m_bJewelTime;
		bool bLoad = false;

		try
		{
			SaveManager.SaveData_All();
			byte[] arrNow = File.ReadAllBytes(strPath);

			File.WriteAllBytes(strPath, arrData);
			bLoad = SaveManager.LoadData_All();
			if (bLoad == false)
			{
				File.WriteAllBytes(strPath, arrNow);
				SaveManager.LoadData_All();
			}
		}
		catch (System.Exception e)
		{
			Debug.Log("[Cloud] " + e.Message);
		}

		DataManager.m_nGameState = nGameState;
		DataManager.m_nPageGUI = nPageGUI;
		DataManager.m_bFeverTime = bFeverTime;
		DataManager.m_fFeverTime = fFeverTime;
		DataManager.m_bJewelTime = bJewelTime;

		// 불러온 (또는 되돌린) 레벨에서 나오는 값
		DataManager.Set_Sword_Value();
		DataManager.Set_Sword_Increase_Value();
		DataManager.Set_Equipment_Value();
		DataManager.Set_Skill_Increase_Value();
		return bLoad;
	}
}
