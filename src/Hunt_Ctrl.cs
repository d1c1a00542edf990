using UnityEngine;

public class Hunt_Ctrl : MonoBehaviour
{
	public void Evt_Enemy_Dead(Enemy_Object cEnemy, int nGold)
	{
	}

	public void Evt_Abrasive_Get(Enemy_Object cEnemy, int nAbrasive)
	{
	}
}
