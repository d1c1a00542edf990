using UnityEngine;

public class Boss_Ctrl_3 : MonoBehaviour
{
	public void Req_Start_Boss()
	{
	}
}
