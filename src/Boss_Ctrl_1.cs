using UnityEngine;

public class Boss_Ctrl_1 : MonoBehaviour
{
	public void Req_Start_Boss()
	{
	}
}
