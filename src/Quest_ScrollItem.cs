using UnityEngine;

public class Quest_ScrollItem : MonoBehaviour
{
	// nQuestIDX : Table_Data.m_lstQuest 인덱스
	public void Initialize(int nQuestIDX)
	{
	}

	public void Req_Update_Value()
	{
	}

	public int Req_GetPointTotal()
	{
		return 0;
	}

	public void Req_BtnGetPoint_All()
	{
	}
}
