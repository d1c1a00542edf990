using System;
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Sign-in, PVP rooms, achievements, leaderboard reports and the cloud saved game through Google Play.
/// </summary>
public class GooglePlayManager : MonoBehaviour
{
	[Header("Reperence Class")]
	public ReaderBoardManager	m_cReaderBoardManager;

	public static GooglePlayManager instance;

	// 클라우드 저장 이름
	const string CLOUD_SAVE_NAME	= "SaveData";
	// 업적 ID: 접두어 + 퀘스트 이름(Enum.QUEST_VALUE) 또는 PVP_WIN_n
	const string ACHIEVEMENT_ID		= "YOUR_ACHIEVEMENT_ID_";
	// PVP 승리 수 업적 (리더보드 PVP 승리 수)
	static readonly int[] PVP_WIN_ACHIEVEMENT = { 1, 10, 100 };

	// 이번 실행에서 이미 보고한 업적과 리더보드 값 (같은 값은 다시 보내지 않는다)
	HashSet<string> m_setAchievementDone = new HashSet<string>();
	Dictionary<ReaderBoardManager.ReaderBoardEnum, int> m_dicReportedBoard = new Dictionary<ReaderBoardManager.ReaderBoardEnum, int>();
	bool m_bInRoom;
	bool m_bUpdateAchievement;

	void Awake()
	{
		instance = this;
		PlayGamesPlatform.Activate();
	}

	void Start()
	{
		m_cReaderBoardManager.InitReaderBoard();
		LoginGPGS();
	}

	public void LoginGPGS()
	{
		if (Social.localUser.authenticated)
			return;

		Social.localUser.Authenticate(Callback_Login);
	}

	public void LogOutGPGS()
	{
		CloseRoom();
		PlayGamesPlatform.Instance.SignOut();
	}

	// 업적 보여주기: 로그인이 안 되어 있으면 리더보드처럼 로그인부터 한다
	public void Req_ShowAchievement()
	{
		if (Social.localUser.authenticated)
			Social.Active.ShowAchievementsUI();
		else
			LoginGPGS();
	}

	public string GetUserName()
	{
		return Social.localUser.userName;
	}

	// PVP 매칭: 상대 1명을 기다리는 방. 상대가 7초 안에 오지 않으면 PVPGUI_Ctrl 이 방을 닫고 AI 와 싸운다.
	public void CreateRoom()
	{
		LoginGPGS();
		if (m_bInRoom)
			PlayGamesPlatform.Instance.RealTime.LeaveRoom();

		m_bInRoom = true;
		PlayGamesPlatform.Instance.RealTime.CreateQuickGame(1, 1);
		LogManager.instance.Req_Report_Log("CreateRoom", Enum.LOG.PVP);
	}

	public void ShowRoom()
	{
		PlayGamesPlatform.Instance.RealTime.ShowWaitingRoomUI();
	}

	// PVP 를 끝내거나 AI 로 넘어갈 때 방을 나온다. 결과 창을 닫을 때도 불리므로 승리 수를 여기서 보고한다.
	public void CloseRoom()
	{
		if (m_bInRoom)
		{
			m_bInRoom = false;
			PlayGamesPlatform.Instance.RealTime.LeaveRoom();
			LogManager.instance.Req_Report_Log("CloseRoom", Enum.LOG.PVP);
		}

		Req_Update_Achievement();
	}

	// 방 안의 상대에게 내 행동을 보낸다: [종류, 행동] 2바이트.
	public void SendToMessage(Enum.PACKETKIND nKind, Enum.ACTION nAction)
	{
		if (m_bInRoom == false)
			return;

		PlayGamesPlatform.Instance.RealTime.SendMessageToAll(new byte[] { (byte)nKind, (byte)nAction });
	}

	// 업적과 리더보드 보고를 요청한다. 부르는 쪽(망치질, 보석 결합)이 값을 올리기 전에 부르므로 다음 프레임에 보고한다.
	public void Req_Update_Achievement()
	{
		m_bUpdateAchievement = true;
	}

	void Update()
	{
		if (m_bUpdateAchievement == false)
			return;

		m_bUpdateAchievement = false;
		Update_Achievement();
	}

	// 퀘스트 진행값과 리더보드 값으로 업적을 열고, 바뀐 리더보드 값을 보고한다.
	void Update_Achievement()
	{
		if (Social.localUser.authenticated == false)
			return;

		int[] arrQuestValue = DataManager.Quest_List.m_arrQuestValue;
		if (arrQuestValue != null)
		{
			for (int i = 0; i < Table_Data.m_lstQuest.Count && i < arrQuestValue.Length; i++)
				Report_Achievement(((Enum.QUEST_VALUE)i).ToString(), arrQuestValue[i], Table_Data.m_lstQuest[i].ClearValue);
		}

		for (int i = 0; i < PVP_WIN_ACHIEVEMENT.Length; i++)
			Report_Achievement("PVP_WIN_" + (i + 1), DataManager.ReaderBoard.Readerboard_PVP, PVP_WIN_ACHIEVEMENT[i]);

		Report_ReaderBoard(ReaderBoardManager.ReaderBoardEnum.Readerboard_Sword, DataManager.ReaderBoard.Readerboard_Sword);
		Report_ReaderBoard(ReaderBoardManager.ReaderBoardEnum.Readerboard_Gem, DataManager.ReaderBoard.Readerboard_Gem);
		Report_ReaderBoard(ReaderBoardManager.ReaderBoardEnum.Readerboard_PVP, DataManager.ReaderBoard.Readerboard_PVP);
		Report_ReaderBoard(ReaderBoardManager.ReaderBoardEnum.Readerboard_Boss, DataManager.ReaderBoard.Readerboard_Boss);
	}

	// 클라우드 저장: 저장 파일의 내용을 그대로 올린다. callback(성공)
	public void Req_Cloud_Save(byte[] arrData, Action<bool> callback)
	{
		LoginGPGS();
		PlayGamesPlatform.Instance.SavedGame.Write(CLOUD_SAVE_NAME, arrData, callback);
	}

	// 클라우드 불러오기: callback(성공, 저장 파일의 내용). 저장된 것이 없으면 (false, null).
	public void Req_Cloud_Load(Action<bool, byte[]> callback)
	{
		LoginGPGS();
		PlayGamesPlatform.Instance.SavedGame.Read(CLOUD_SAVE_NAME, callback);
	}

	void Callback_Login(bool bSuccess)
	{
		LogManager.instance.Req_Report_Log("Login : " + bSuccess, Enum.LOG.READERBOARD);
	}

	// 목표 값에 닿은 업적을 한 번 연다.
	void Report_Achievement(string strName, int nValue, int nClearValue)
	{
		string strID = ACHIEVEMENT_ID + strName;
		if (nValue < nClearValue || m_setAchievementDone.Contains(strID))
			return;

		m_setAchievementDone.Add(strID);
		Social.Active.ReportProgress(strID, 100.0, null);
	}

	void Report_ReaderBoard(ReaderBoardManager.ReaderBoardEnum nKind, int nValue)
	{
		int nReported;
		if (m_dicReportedBoard.TryGetValue(nKind, out nReported) && nReported == nValue)
			return;

		m_dicReportedBoard[nKind] = nValue;
		ReaderBoardManager.instance.Req_ReportReaderBoard(nKind, nValue);
	}
}
