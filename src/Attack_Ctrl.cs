using UnityEngine;

public class Attack_Ctrl : MonoBehaviour
{
	public void Req_DoubleAttack_ONOFF()
	{
	}
}
