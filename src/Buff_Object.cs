using UnityEngine;

public class Buff_Object : MonoBehaviour
{
	public void Initialize(Enum.INCREASE_ITEM nItemKind, bool bFlag)
	{
	}

	public void Req_Update_GUI()
	{
	}
}
