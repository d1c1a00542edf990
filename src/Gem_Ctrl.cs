using System.Collections.Generic;
using UnityEngine;

public class Gem_Ctrl : MonoBehaviour
{
	// 보석판의 보석 (SaveManager 가 저장한다)
	public List<Gem_Object> m_lstGem = new List<Gem_Object>();

	public void Req_Make_Gem_Test(Enum.GEM_KIND nGemKind)
	{
	}

	public void Evt_Make_Gem_Btn(Enum.GEM_KIND nGemKind)
	{
	}

	public void Evt_Destroy_Gem(Gem_Object cGem)
	{
	}

	public void Evt_Update_Gem_Bonus(bool bFlag)
	{
	}

	public GemHole_Object Req_Get_HoleObject(int nHoleIDX)
	{
		return null;
	}

	public void Req_Jewel_Copy()
	{
	}

	// 장착된 보석 정보 (파티클 초당 개수로 쓰임)
	public int Req_Get_Equiped_Info(Enum.GEM_KIND nKind)
	{
		return 0;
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
