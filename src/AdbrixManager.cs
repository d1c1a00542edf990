using UnityEngine;

/// <summary>
/// Reports game events to the analytics plugin.
/// </summary>
public class AdbrixManager : MonoBehaviour
{
	public static AdbrixManager Instance;

	void Awake()
	{
		Instance = this;
	}

	public void Report_Clear_Boss(int nBossIDX)
	{
	}

	public void Report_Clear_Stage(int nStage)
	{
	}

	public void Report_Get_Gem(int nGemLevel)
	{
	}

	public void Report_PVP_Num()
	{
	}

	public void Report_Set_Purchase(string strProductID)
	{
	}

	public void Report_Sword_Level(int nLevel)
	{
	}
}
