using UnityEngine;

public class Boss_Ctrl_3 : MonoBehaviour
{
	public void Req_Start_Boss()
	{
	}

	public void Req_Activate_Ctrl()
	{
		gameObject.SetActive(true);
	}

	public void Req_Deactivate_Ctrl()
	{
		gameObject.SetActive(false);
	}

	public void UpdateInput()
	{
	}
}
