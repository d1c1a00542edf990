using UnityEngine;

public class Boss_Ctrl_5 : MonoBehaviour
{
	public void Req_Start_Boss()
	{
	}
}
