using UnityEngine;

public class GameManager : MonoBehaviour
{
	public void Req_Activate_Sword_View()
	{
	}

	public void Req_Activate_Sword_Upgrade()
	{
	}

	public void Req_Activate_Gem_Upgrade()
	{
	}

	public void Req_Activate_PvP()
	{
	}

	public void Req_Activate_Hunt(int StageNum)
	{
	}

	// StageNum 0..4 (1 : PVP 방식 보스)
	public void Req_Activate_Boss(int StageNum)
	{
	}
}
