using UnityEngine;

public class FeverGem_Ctrl : MonoBehaviour
{
	public static FeverGem_Ctrl instance;

	void Awake()
	{
		instance = this;
	}

	public void Initialize(Vector3 vecSwordPos)
	{
	}

	public void Req_Check_FeverJewelTime()
	{
	}

	public void Req_Destriy_Jewel(int nSec)
	{
	}
}
