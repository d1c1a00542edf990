using UnityEngine;

public class ObjectView_Ctrl : MonoBehaviour
{
	public void Req_Activate_Ctrl(string strImagePath, Enum.LIBRARY nLibKind)
	{
	}

	public void Req_Deactivate_Ctrl()
	{
	}
}
