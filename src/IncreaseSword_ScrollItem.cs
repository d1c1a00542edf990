using UnityEngine;

public class IncreaseSword_ScrollItem : MonoBehaviour
{
	public delegate void DeleUpdateGUI();

	public void Initialize(Enum.INCREASE_ITEM nItemKind, Enum.POINT nPriceKind, DeleUpdateGUI Evt_UpdateScroll)
	{
	}

	public void Initialize_Split(string Lang_ID)
	{
	}

	public void Req_Update_GUI()
	{
	}
}
