using UnityEngine;
using IgaworksUnityAOS;

/// <summary>
/// Reports game events to the analytics plugin (Adbrix): progress as retention events, purchases as
/// buy events.
/// </summary>
public class AdbrixManager : MonoBehaviour
{
	public static AdbrixManager Instance;

	void Awake()
	{
		Instance = this;
	}

	// 보스 번호 (0 부터)
	public void Report_Clear_Boss(int nBossIDX)
	{
		IgaworksUnityPluginAOS.Adbrix.retention("Clear_Boss", (nBossIDX + 1).ToString());
	}

	// 스테이지 번호 (1 부터)
	public void Report_Clear_Stage(int nStage)
	{
		IgaworksUnityPluginAOS.Adbrix.retention("Clear_Stage", nStage.ToString());
	}

	public void Report_Get_Gem(int nGemLevel)
	{
		IgaworksUnityPluginAOS.Adbrix.retention("Get_Gem", nGemLevel.ToString());
	}

	public void Report_PVP_Num()
	{
		IgaworksUnityPluginAOS.Adbrix.retention("PVP");
	}

	public void Report_Set_Purchase(string strProductID)
	{
		IgaworksUnityPluginAOS.Adbrix.buy(strProductID);
	}

	public void Report_Sword_Level(int nLevel)
	{
		IgaworksUnityPluginAOS.Adbrix.retention("Sword_Level", nLevel.ToString());
	}
}
