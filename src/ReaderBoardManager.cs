using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms;

using System;

#region __ 리_더_보_드_관_련 ________________

// 리더보드 이름 : PVP, 롱소드, 보석, 몬스터, 보스
// 구글  : Readerboard_PVP, Readerboard_Sword, Readerboard_Gem, Readerboard_Monster, Readerboard_Boss
// 애플 : Readerboardpvp, Readerboardsword, Readerboardgem, Readerboardmonster, Readerboardboss
// IOS, 안드로이드 설정을 따로 해줄 필요는 없지만, 씬에서 정보를 추가해야한다.
#endregion

public class ReaderBoardManager : MonoBehaviour {

	#region __ 리_더_보_드_ no. list ________________
	
	[Header("Const val")]
	// 리더보드 이름 : PVP, 롱소드, 보석, 몬스터, 보스
	// 구글  : Readerboard_PVP, Readerboard_Sword, Readerboard_Gem, Readerboard_Monster, Readerboard_Boss
	// 애플 : Readerboardpvp, Readerboardsword, Readerboardgem, Readerboardmonster, Readerboardboss


	private const string READERBOARD_PVP = "YOUR_LEADERBOARD_ID_PVP";
	private const string READERBOARD_SWORD = "YOUR_LEADERBOARD_ID_SWORD";
	private const string READERBOARD_GEM = "YOUR_LEADERBOARD_ID_GEM";
	private const string READERBOARD_MONSTER = "YOUR_LEADERBOARD_ID_MONSTER";
	private const string READERBOARD_BOSS = "YOUR_LEADERBOARD_ID_BOSS";

	#endregion
	
	#region __ 리_더_보_드_ 구_현 ________________

	// 리더보드 정보 입력용 인스턴스
	[Header("Instance")]
	public static ReaderBoardManager instance;

	// 리더보드 값 종류
	public enum ReaderBoardEnum
	{
	    Readerboard_PVP,
	    Readerboard_Sword,
	    Readerboard_Gem,
	    Readerboard_Monster,
	    Readerboard_Boss,
	}

	// 인스턴스 초기화
	public void InitReaderBoard()
	{
	    // The first manager to initialize stays the shared instance, and later ones are ignored.
	    if (instance == null) {
		// make this GameObject a singleton
		instance = this;
	    }
	}

	// 리더보드 보여주기
	public void Req_ShowReaderBoard()
	{		
	    // When the user is not signed in, this starts a Google Play sign-in instead of opening the
	    // board.
	    if (Social.localUser.authenticated) 
	    {
		LogManager.instance.Req_Report_Log("Show ReaderBoard" , Enum.LOG.READERBOARD );

		Social.Active.ShowLeaderboardUI();
	    } 
	    else 
	    {
		// 만약 구글계정 로그인이 안 되어있는데 리더보딩을 요청할 때는 리더보딩을 뿌려준다.
		// ReportReaderBoard 할 때만 콜백으로 리더보딩을 해주자.
		GooglePlayManager.instance.LoginGPGS();
	    }
	}

	// 리더보드 업데이트 종류
	public void Req_ReportReaderBoard(ReaderBoardEnum kind, int val)
	{		
	    // Scores are sent without checking authentication. An unknown kind sends nothing.
	    switch (kind) 
	    {
		case ReaderBoardEnum.Readerboard_PVP:
		    Social.Active.ReportScore(val, READERBOARD_PVP, CallbackSendBoardVal);
		    break;
			
		case ReaderBoardEnum.Readerboard_Sword:
		    Social.Active.ReportScore (val, READERBOARD_SWORD, CallbackSendBoardVal);
		    break;
			
		case ReaderBoardEnum.Readerboard_Gem:
		    Social.Active.ReportScore (val, READERBOARD_GEM, CallbackSendBoardVal);
		    break;
			
		case ReaderBoardEnum.Readerboard_Monster:
		    Social.Active.ReportScore (val, READERBOARD_MONSTER, CallbackSendBoardVal);
		    break;
			
		case ReaderBoardEnum.Readerboard_Boss:
		    Social.Active.ReportScore (val, READERBOARD_BOSS, CallbackSendBoardVal);
		    break;
	    }
	}

	/// <summary>
	/// val is the platform's success flag for the report, and it is only logged.
	/// </summary>
	public void CallbackSendBoardVal(bool val)
	{
	    LogManager.instance.Req_Report_Log("WriteReaderBoard Callback value : " + val, Enum.LOG.READERBOARD);
	}
	#endregion
}
