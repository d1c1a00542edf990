using UnityEngine;

public class Library_Ctrl : MonoBehaviour
{
	public void Initialize()
	{
	}

	public void Req_Activate_Ctrl()
	{
	}

	public void Req_Deactivate_Ctrl()
	{
	}
}
