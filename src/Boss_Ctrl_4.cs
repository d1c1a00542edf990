using UnityEngine;

public class Boss_Ctrl_4 : MonoBehaviour
{
	public void Req_Start_Boss()
	{
	}
}
