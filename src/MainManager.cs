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

	// 클라우드 불러오기
	public void Evt_ReloadData()
	{
	}

	// 클라우드 저장
	public void Evt_SaveData()
	{
	}
}
