using UnityEngine;

public class AD_Manager : MonoBehaviour
{
	public void Req_Activate_Banner()
	{
	}

	public void Req_Deactivate_Banner()
	{
	}

	// 보상형 광고: 무료 연마제
	public void Req_Get_Abrasive_AD()
	{
	}

	public void Req_5Second_AD()
	{
	}
}
