using UnityEngine;
using Ads;

/// <summary>
/// The game's ads: the banner under the forge and jewel screens, the skippable ad after every fifth
/// quest claim-all, and the rewarded ads (free gold, gold double, exp double) whose reward follows
/// only an ad watched to its end. With the ad skip bought no ad plays and a reward comes at once.
/// A rewarded ad that can't be shown opens GUIManager's ad warning window.
/// </summary>
public class AD_Manager : MonoBehaviour
{
	[Header("Reperence Class")]
	public GUIManager m_cGUIManager;

	const string PLACEMENT_VIDEO		= "video";			// 5초 뒤 건너뛸 수 있는 광고
	const string PLACEMENT_REWARD		= "rewardedVideo";	// 끝까지 봐야 보상

	public void Req_Activate_Banner()
	{
		if (DataManager.Shop_Data.bAD_SKIP)
		{
			AdService.HideBanner();
			return;
		}
		AdService.ShowBanner();
	}

	public void Req_Deactivate_Banner()
	{
		AdService.HideBanner();
	}

	// 보상형 광고: 무료 연마제 (보상은 DataManager.Set_Abrasive_Get)
	public void Req_Get_Abrasive_AD()
	{
		Show_Reward_AD(DataManager.Set_Abrasive_Get);
	}

	// 보상형 광고: 골드 2배 (IncreaseSword_ScrollItem DOUBLE_GOLD)
	public void Req_Get_DoubleGold_AD()
	{
		Show_Reward_AD(DataManager.Set_Gold_Buff);
	}

	// 보상형 광고: 경험치 2배 (IncreaseSword_ScrollItem DOUBLE_EXP)
	public void Req_Get_DoubleExp_AD()
	{
		Show_Reward_AD(DataManager.Set_Exp_Buff);
	}

	// 퀘스트 모두받기 다섯 번마다: 보상 없음, 못 보여주면 그냥 넘어간다
	public void Req_5Second_AD()
	{
		if (DataManager.Shop_Data.bAD_SKIP || AdService.IsReady(PLACEMENT_VIDEO) == false)
			return;

		AdService.Show(PLACEMENT_VIDEO, nResult => Report(PLACEMENT_VIDEO, nResult));
	}

	void Show_Reward_AD(System.Action Give_Reward)
	{
		if (DataManager.Shop_Data.bAD_SKIP)
		{
			Give_Reward();
			SaveManager.SaveData_All();
			return;
		}

		if (AdService.IsReady(PLACEMENT_REWARD) == false)
		{
			Report(PLACEMENT_REWARD, ShowResult.Failed);
			m_cGUIManager.Req_AdWarningWnd();
			return;
		}

		AdService.Show(PLACEMENT_REWARD, nResult =>
		{
			Report(PLACEMENT_REWARD, nResult);
			switch (nResult)
			{
				case ShowResult.Finished:
					Give_Reward();
					SaveManager.SaveData_All();
					break;
				case ShowResult.Failed:
					m_cGUIManager.Req_AdWarningWnd();
					break;
			}
		});
	}

	void Report(string strPlacement, ShowResult nResult)
	{
		LogManager.instance.Req_Report_Log("AD_Manager " + strPlacement + " : " + nResult, Enum.LOG.ADS);
	}
}
