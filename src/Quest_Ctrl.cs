/*
 * Shows a scroll list with one row per quest table entry, all built once in Initialize. While the
 * panel is active, each OnGUI call refreshes every row and sums the points the rows report, and
 * the get-all button is enabled only when that sum is above zero. The get-all button asks every
 * row to collect. On every fifth press it also shows a five-second ad through AD_Manager, unless
 * DataManager.Shop_Data.bAD_SKIP is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class Quest_Ctrl : MonoBehaviour {

	[Header("Reperence Class")]
	public AD_Manager 					m_cAD_Manager;

	[Header("Scroll Object")]
	public GameObject					m_Quest_Scroll_View;
	public GameObject					m_Quest_Scroll_Grid;
	public Quest_ScrollItem 			m_Quest_ScrollItem;

	[Header("GUI")]
	public UIButton						m_btnGetPointAll;
	public UILabel						m_lbPointTotal;

	private List<Quest_ScrollItem> 	m_lstQuestScrollItem; 
	/// <summary>
	/// Counts get-all presses since the last ad. It does not move while ad skip is set, survives
	/// closing the panel, and is reset only by Initialize and when an ad is shown.
	/// </summary>
	private int							m_n5SecondAd_Cnt;

	[Header("Language Label")]
	public UILabel						m_lbBtnGetAll;

	//======================================================
	//	초기화.
	//------------------------------------------------------
	public void Initialize() {
		m_n5SecondAd_Cnt = 0;
		m_lstQuestScrollItem = new List<Quest_ScrollItem>();
		m_Quest_ScrollItem.gameObject.SetActive( false);
		// The panel is hidden before the rows are built, so the rows are created under an inactive
		// panel.
		gameObject.SetActive( false);
		
		Init_Language();
		
		Init_Quest_Scroll();
	}

	//======================================================
	//	언어 초기화.
	//------------------------------------------------------
	void Init_Language() {
		m_lbBtnGetAll.text = Language_Data.Req_Get_Language_GUI( "ID_MISSION_GET_ALL");
	}
	
	//======================================================
	//	업데이트.
	//------------------------------------------------------
	void OnGUI() {

		// OnGUI can run several times per frame, so the rows and the total may be recomputed more
		// than once per frame while the panel is open.
		if( gameObject.active) {
			Update_ScrollItem();
			Get_PointTotal();
		}
	}

	//======================================================
	//	퀘스트 창 활성화.
	//------------------------------------------------------
	public void Req_Activate_Ctrl() {

		Update_ScrollItem();

		Reset_Position_Rally_Scroll();

		Get_PointTotal();
		gameObject.SetActive( true);
	}

	//======================================================
	//	퀘스트 창 비활성화.
	//------------------------------------------------------
	public void Req_Deactivate_Ctrl() {
		gameObject.SetActive( false);
	}

	//======================================================
	//	모두받기 버튼 이벤트.
	//------------------------------------------------------
	public void Evt_Btn_GetPointAll() {

		// Every row gets the request, including rows with no points. What each row does with it is
		// decided inside Quest_ScrollItem.
		for( int i=0; i<m_lstQuestScrollItem.Count; i++) {
			m_lstQuestScrollItem[i].Req_BtnGetPoint_All();
		}

		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);

		// 광고 스킵했으면
		if (DataManager.Shop_Data.bAD_SKIP == true) {
			return;
		}

		// 아직 5초 광고 배수 아니면
		m_n5SecondAd_Cnt++;
		// For example, presses 1 to 4 return here, and the fifth press resets the counter and
		// shows the ad.
		if (m_n5SecondAd_Cnt < 5) {
			return;
		}
		else {
			m_n5SecondAd_Cnt = 0;
		}

		m_cAD_Manager.Req_5Second_AD ();
	}

	//======================================================
	//	퀘스트 아이템 생성.
	//------------------------------------------------------
	private void Init_Quest_Scroll() {

		m_Quest_Scroll_Grid.SetActive( true);
		// Row i gets table index i, so the rows follow the order of Table_Data.m_lstQuest.
		for ( int i=0; i<Table_Data.m_lstQuest.Count; i++ ) {
			Quest_ScrollItem t_cNewScrollItem = Instantiate( m_Quest_ScrollItem);
			t_cNewScrollItem.Initialize( i);
			t_cNewScrollItem.transform.parent = m_Quest_Scroll_Grid.transform;
			// The position copied from the template is kept, and only z is set to 0.
			t_cNewScrollItem.transform.localPosition = new Vector3( t_cNewScrollItem.transform.localPosition.x, t_cNewScrollItem.transform.localPosition.y, 0);
			t_cNewScrollItem.transform.localScale = new Vector3(1, 1, 1);
			t_cNewScrollItem.gameObject.SetActive( true);
			m_lstQuestScrollItem.Add( t_cNewScrollItem);
		}

		Reset_Position_Rally_Scroll();
	}

	//======================================================
	//	스크롤 위치 리셋.
	//------------------------------------------------------
	private void Reset_Position_Rally_Scroll() {
		UIPanel t_upPanel =  m_Quest_Scroll_View.GetComponent<UIPanel>();
		// Same spring reset as the equipment list, but to local y 460.
		SpringPanel.Begin(t_upPanel.cachedGameObject, new Vector3(0, 460, 0), 6f);
	}

	//======================================================
	//	스크롤 아이템 업데이트.
	//------------------------------------------------------
	private void Update_ScrollItem() {
		for( int i=0; i<m_lstQuestScrollItem.Count; i++) {
			m_lstQuestScrollItem[i].Req_Update_Value();
		}
	}

	//======================================================
	//	포인트 합계 얻기.
	//------------------------------------------------------
	private void Get_PointTotal() {
		
		int t_nPointTotal = 0;
		
		for( int i=0; i<m_lstQuestScrollItem.Count; i++) {
			// The total is the sum of what each row reports.
			t_nPointTotal += m_lstQuestScrollItem[i].Req_GetPointTotal();
		}
		
		m_lbPointTotal.text = t_nPointTotal.ToString();

		// A total of zero or less disables the button, so get-all cannot be pressed with nothing
		// to collect.
		if (t_nPointTotal > 0) {
			m_btnGetPointAll.isEnabled = true;
		}
		else {
			m_btnGetPointAll.isEnabled = false;
		}
	}
}
