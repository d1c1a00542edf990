using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The stage page: the hunt list (rows of stage buttons, one button per block of 10 stages, open up
/// to DataManager.UnLock.StageIDX) or the boss list (one row per boss stage).
/// </summary>
public class StageSelcte_Wnd : MonoBehaviour
{
	[Header("Reperence Class")]
	public MainGUI_Ctrl				m_cMainGUI_Ctrl;

	[Header("Scroll Object")]
	public GameObject				m_Hunt_Scroll_View;
	public GameObject				m_Hunt_Scroll_Grid;
	public Hunt_ScrollItem			m_Hunt_ScrollItem;
	public GameObject				m_Boss_Scroll_View;
	public GameObject				m_Boss_Scroll_Grid;
	public Boss_ScrollItem			m_Boss_ScrollItem;

	[Header("Language Label")]
	public UILabel					m_lbTitle;

	private List<Hunt_ScrollItem>	m_lstHuntItem;
	private List<Boss_ScrollItem>	m_lstBossItem;

	//======================================================
	//	초기화: 두 목록을 한 번 만든다.
	//------------------------------------------------------
	public void Initialize()
	{
		m_lstHuntItem = new List<Hunt_ScrollItem>();
		m_lstBossItem = new List<Boss_ScrollItem>();
		m_Hunt_ScrollItem.gameObject.SetActive(false);
		m_Boss_ScrollItem.gameObject.SetActive(false);

		// 버튼 k 는 스테이지 k*10 (0 은 첫 스테이지) 에서 시작하므로 버튼 수는 Count/10 + 1
		int nBtnCount = Table_Data.m_lstHuntStage.Count / 10 + 1;
		for (int i = 0; i < nBtnCount; i += Hunt_ScrollItem.BTN_WIDTH_CNT)
		{
			Hunt_ScrollItem cItem = Instantiate(m_Hunt_ScrollItem);
			Add_Row(cItem, m_Hunt_Scroll_Grid, m_lstHuntItem.Count);
			cItem.Initialize(i, nBtnCount);
			m_lstHuntItem.Add(cItem);
		}

		for (int i = 0; i < Table_Data.m_lstBossStage.Count; i++)
		{
			Boss_ScrollItem cItem = Instantiate(m_Boss_ScrollItem);
			Add_Row(cItem, m_Boss_Scroll_Grid, i);
			cItem.Initialize(i);
			m_lstBossItem.Add(cItem);
		}

		gameObject.SetActive(false);
	}

	public void Req_Activate_Ctrl(Enum.HUNT_STAGE nHunt)
	{
		bool bHunt = (nHunt == Enum.HUNT_STAGE.HUNT);

		m_Hunt_Scroll_View.SetActive(bHunt);
		m_Hunt_Scroll_Grid.SetActive(bHunt);
		m_Boss_Scroll_View.SetActive(!bHunt);
		m_Boss_Scroll_Grid.SetActive(!bHunt);
		m_lbTitle.text = Language_Data.Req_Get_Language_GUI(bHunt ? "ID_MAIN_HUNT" : "ID_MAIN_BOSS");

		for (int i = 0; i < m_lstHuntItem.Count; i++)
		{
			m_lstHuntItem[i].Req_UnLock_HuntStage();
		}

		gameObject.SetActive(true);
	}

	public void Req_Deactivate_Ctrl()
	{
		gameObject.SetActive(false);
	}

	//======================================================
	//	목록 버튼: 열린 스테이지, 들어갈 수 있는 보스만 시작한다.
	//------------------------------------------------------
	public void Evt_Btn_Hunt_Stage(int IDX)
	{
		if (IDX <= DataManager.UnLock.StageIDX && IDX < Table_Data.m_lstHuntStage.Count)
		{
			m_cMainGUI_Ctrl.Evt_Hunt_Stage(IDX);
		}
	}

	public void Evt_Btn_Boss_Stage(int IDX)
	{
		if (IDX >= 0 && IDX < m_lstBossItem.Count && m_lstBossItem[IDX].ENABLE)
		{
			m_cMainGUI_Ctrl.Evt_Boss_Stage(IDX);
		}
	}

	private void Add_Row(MonoBehaviour cItem, GameObject objGrid, int nRow)
	{
		cItem.transform.parent = objGrid.transform;
		cItem.transform.localPosition = new Vector3(0f, -nRow * objGrid.GetComponent<UIGrid>().cellHeight, 0f);
		cItem.transform.localScale = new Vector3(1f, 1f, 1f);
		cItem.gameObject.SetActive(true);
	}
}
