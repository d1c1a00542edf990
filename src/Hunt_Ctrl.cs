using UnityEngine;

public class Hunt_Ctrl : MonoBehaviour
{
	public void Evt_Enemy_Dead(Enemy_Object cEnemy, int nGold)
	{
	}

	public void Evt_Abrasive_Get(Enemy_Object cEnemy, int nAbrasive)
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
