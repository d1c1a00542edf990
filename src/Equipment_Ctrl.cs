/*
 * Builds and refreshes the equipment scroll list. Initialize clones the template row twice, once
 * as a purchase row and once as a labelled split row, then hides the template and the whole panel.
 * Each activation adds a row for every equipment kind whose level in DataManager.Equipment_Data is
 * above zero and that is not yet listed. It then springs the scroll back to a fixed position and
 * asks every listed row to refresh. Evt_Purchase_Equipment is public, so callers can add a row
 * through the same duplicate check.
 */
using UnityEngine;
using System.Collections.Generic;

public class Equipment_Ctrl : MonoBehaviour {

	[Header("Scroll Object")]
	public GameObject	m_Equipment_Scroll_View;
	public GameObject	m_Equipment_Scroll_Grid;
	public Equipment_ScrollItem m_Equipment_ScrollItem;

	/// <summary>
	/// Holds the rows in creation order: the purchase row first, then each equipment kind at most
	/// once. Rows are never removed, so they stay across activations.
	/// </summary>
	private List<Equipment_ScrollItem> m_lstEquipment_ScrollItem; 

	//======================================================
	//	초기화.
	//------------------------------------------------------
	public void Initialize() {
		// The list must exist before Init_Equipment_Scroll runs, because every instantiated row is
		// added to it.
		m_lstEquipment_ScrollItem = new List<Equipment_ScrollItem>();
		
		Init_Equipment_Scroll();
		
		// The template is hidden only after the clones exist. Each clone is switched on explicitly
		// when it is created.
		m_Equipment_ScrollItem.gameObject.SetActive( false);
		gameObject.SetActive( false);
	}
	
	//======================================================
	//	장비 창 활성화.
	//------------------------------------------------------
	public void Req_Activate_Ctrl() {
		
		// Rows are added before the refresh below, so new rows get their first update in the same
		// activation.
		Load_ScrollItem();
		
		Reset_Position_Rally_Scroll();
		
		Update_ScrollItem();
		
		gameObject.SetActive( true);
	}

	//======================================================
	//	장비 창 비활성화.
	//------------------------------------------------------
	public void Req_Deactivate_Ctrl() {
		
		gameObject.SetActive( false);
	}
	
	//======================================================
	//	장비 스크롤 초기화.
	//------------------------------------------------------
	private void Init_Equipment_Scroll() {
		
		// The order matters. The purchase row goes in first at y 0 and raises the list count to 1,
		// which puts the split row one cell below it.
		Instantiate_ScrollItem( Enum.EQUIPMENT_ITEM.PURCHASE);

		Instantiate_SplitItem( "ID_SPLIT_EQUIPMENT");
		
		Reset_Position_Rally_Scroll();
	}
	
	//======================================================
	//	장비 아이템 생성.
	//------------------------------------------------------
	private void Instantiate_ScrollItem( Enum.EQUIPMENT_ITEM nItemKind, bool bADD = false) {
		m_Equipment_Scroll_Grid.SetActive( false);
		Equipment_ScrollItem newScrollItem = Instantiate( m_Equipment_ScrollItem);
		newScrollItem.Initialize( nItemKind);
		newScrollItem.transform.parent = m_Equipment_Scroll_Grid.transform;
		if( bADD) {
			// Added rows skip one extra cell to leave room for the split row. For example, with
			// cellHeight 100, the purchase row sits at 0 and the split row at -100. A helmet row
			// added while the count is 1 lands at -200, and the next row at -300.
			newScrollItem.transform.localPosition = new Vector3(0, m_Equipment_Scroll_Grid.GetComponent<UIGrid>().cellHeight * -(m_lstEquipment_ScrollItem.Count + 1), 0);
		}
		else {
			newScrollItem.transform.localPosition = new Vector3(0, 0, 0);
		}
		newScrollItem.transform.localScale = new Vector3(1, 1, 1);
		newScrollItem.gameObject.SetActive( true);
		m_lstEquipment_ScrollItem.Add( newScrollItem);
		m_Equipment_Scroll_Grid.SetActive( true);
	}
	
	//======================================================
	//	구분 아이템 생성.
	//------------------------------------------------------
	private void Instantiate_SplitItem( string Lang_ID) {
		m_Equipment_Scroll_Grid.SetActive( false);
		Equipment_ScrollItem newScrollItem = Instantiate( m_Equipment_ScrollItem);
		// The split row is never added to m_lstEquipment_ScrollItem, so Update_ScrollItem and the
		// duplicate check never see it. It goes one cell below the rows listed before it.
		newScrollItem.Initialize_Split( Lang_ID);
		newScrollItem.transform.parent = m_Equipment_Scroll_Grid.transform;
		newScrollItem.transform.localPosition = new Vector3( newScrollItem.transform.localPosition.x, m_Equipment_Scroll_Grid.GetComponent<UIGrid>().cellHeight * -m_lstEquipment_ScrollItem.Count, 0);
		newScrollItem.transform.localScale = new Vector3(1, 1, 1);
		newScrollItem.gameObject.SetActive( true);
		m_Equipment_Scroll_Grid.SetActive( true);
	}
	
	//======================================================
	//	스크롤 위치 리셋.
	//------------------------------------------------------
	private void Reset_Position_Rally_Scroll() {
		UIPanel Panel =  m_Equipment_Scroll_View.GetComponent<UIPanel>();
		// NGUI's SpringPanel moves the panel toward local y 510 with strength 6, so the list
		// starts from the same scroll position each time it is built or opened.
		SpringPanel.Begin(Panel.cachedGameObject, new Vector3(0, 510, 0), 6f);
	}
	
	//======================================================
	//	아이템 로드.
	//------------------------------------------------------
	private void Load_ScrollItem() {
		// Kinds are checked in a fixed order from helmet to ring, so kinds first seen in one
		// activation are appended in that order. Each call also refreshes every row, so one
		// activation refreshes the list once per owned kind, plus once more in Req_Activate_Ctrl.
		if( DataManager.Equipment_Data.nHelmet_LV > 0) {
			Evt_Purchase_Equipment( Enum.EQUIPMENT_ITEM.HELMET);
		}
		if( DataManager.Equipment_Data.nArmor_LV > 0) {
			Evt_Purchase_Equipment( Enum.EQUIPMENT_ITEM.ARMOR);
		}
		if( DataManager.Equipment_Data.nGloves_LV > 0) {
			Evt_Purchase_Equipment( Enum.EQUIPMENT_ITEM.GLOVES);
		}
		if( DataManager.Equipment_Data.nBoots_LV > 0) {
			Evt_Purchase_Equipment( Enum.EQUIPMENT_ITEM.BOOTS);
		}
		if( DataManager.Equipment_Data.nNecklace_LV > 0) {
			Evt_Purchase_Equipment( Enum.EQUIPMENT_ITEM.NECKLACE);
		}
		if( DataManager.Equipment_Data.nEarring_LV > 0) {
			Evt_Purchase_Equipment( Enum.EQUIPMENT_ITEM.EARRING);
		}
		if( DataManager.Equipment_Data.nRing_LV > 0) {
			Evt_Purchase_Equipment( Enum.EQUIPMENT_ITEM.RING);
		}
	}
	
	//======================================================
	//	장비 구매 처리.
	//------------------------------------------------------
	public void Evt_Purchase_Equipment( Enum.EQUIPMENT_ITEM Kind) {
		// This is a linear search by nItemKind. The purchase row is listed with kind PURCHASE, so
		// passing PURCHASE never adds a second row.
		bool t_bExist = false;
		
		for(int i=0;i<m_lstEquipment_ScrollItem.Count;i++) {
			if( m_lstEquipment_ScrollItem[i].nItemKind == Kind) {
				t_bExist = true;
				break;
			}
		}
		
		if( !t_bExist) {
			Instantiate_ScrollItem( Kind, true);
		}
		
		// All rows are refreshed even when nothing was added, so a level change on an existing
		// kind still shows.
		Update_ScrollItem();
	}

	//======================================================
	//	스크롤 아이템 업데이트.
	//------------------------------------------------------
	private void Update_ScrollItem() {
		for( int i=0; i<m_lstEquipment_ScrollItem.Count; i++) {
			m_lstEquipment_ScrollItem[i].Req_Update_GUI();
		}
	}

}
