using UnityEngine;

public class StageSelcte_Wnd : MonoBehaviour
{
	public void Initialize()
	{
	}

	public void Req_Activate_Ctrl(Enum.HUNT_STAGE nHunt)
	{
	}

	public void Req_Deactivate_Ctrl()
	{
	}
}
