using UnityEngine;

public class TutorialGUI_Ctrl : MonoBehaviour
{
	public void Initialize()
	{
	}

	public void Req_Activate_Ctrl()
	{
	}

	// RewardAni_Object 보상 연출 끝
	public void Evt_Reward_AniEnd()
	{
	}
}
