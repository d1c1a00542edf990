using UnityEngine;

public class MainManager : MonoBehaviour
{
	// 클라우드 불러오기
	public void Evt_ReloadData()
	{
	}

	// 클라우드 저장
	public void Evt_SaveData()
	{
	}
}
