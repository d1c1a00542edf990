using UnityEngine;

/// <summary>
/// One quest row: a row of Table_Data.m_lstQuest with its progress from
/// DataManager.Quest_List.m_arrQuestValue against its clear value. Once cleared it pays its
/// GemPoint in abrasive, once a claim, and the count starts over from 0.
/// </summary>
public class Quest_ScrollItem : MonoBehaviour
{
	[Header("GUI")]
	public UILabel		m_lbTitle;
	public UILabel		m_lbScript;
	public UILabel		m_lbValue;
	public UILabel		m_lbPoint;
	public UISlider		m_sdValue;
	public UIButton		m_btnGetPoint;

	[Header("Language Label")]
	public UILabel		m_lbBtnGetPoint;

	private int			m_nQuestIDX;

	//======================================================
	//	초기화. nQuestIDX : Table_Data.m_lstQuest 인덱스 (= Enum.QUEST_VALUE)
	//------------------------------------------------------
	public void Initialize(int nQuestIDX)
	{
		m_nQuestIDX = nQuestIDX;
		Table_Data.QUEST stQuest = Table_Data.m_lstQuest[m_nQuestIDX];

		// 번역 문구가 없으면 테이블의 이름과 설명을 쓴다
		string strTitle  = Language_Data.Req_Get_Language_Name(m_nQuestIDX, ref Language_Data.m_lstLanguageMission);
		string strScript = Language_Data.Req_Get_Language_Scripts(m_nQuestIDX, ref Language_Data.m_lstLanguageMission);
		m_lbTitle.text  = string.IsNullOrEmpty(strTitle) ? stQuest.strName : strTitle;
		m_lbScript.text = string.IsNullOrEmpty(strScript) ? stQuest.strScript : Language_Data.Req_Insert_Numver(strScript, stQuest.ClearValue.ToString());
		m_lbPoint.text  = stQuest.GemPoint.ToString();

		m_lbBtnGetPoint.text = Language_Data.Req_Get_Language_GUI("ID_MISSION_GET");

		Req_Update_Value();
	}

	//======================================================
	//	진행값 갱신: "값 / 완료값", 게이지, 받기 버튼.
	//------------------------------------------------------
	public void Req_Update_Value()
	{
		int nClear = Table_Data.m_lstQuest[m_nQuestIDX].ClearValue;
		int nValue = DataManager.Quest_List.m_arrQuestValue[m_nQuestIDX];
		if (nValue > nClear)
		{
			nValue = nClear;
		}

		m_lbValue.text   = string.Format("{0} / {1}", nValue, nClear);
		m_sdValue.value  = nClear > 0 ? (float)nValue / nClear : 1f;
		m_btnGetPoint.isEnabled = Is_Clear();
	}

	//======================================================
	//	받을 수 있는 포인트 (완료 전에는 0).
	//------------------------------------------------------
	public int Req_GetPointTotal()
	{
		return Is_Clear() ? Table_Data.m_lstQuest[m_nQuestIDX].GemPoint : 0;
	}

	//======================================================
	//	모두받기: 완료된 퀘스트만 받는다 (소리는 Quest_Ctrl 이 낸다).
	//------------------------------------------------------
	public void Req_BtnGetPoint_All()
	{
		Get_Point();
	}

	//======================================================
	//	받기 버튼 이벤트.
	//------------------------------------------------------
	public void Evt_Btn_GetPoint()
	{
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
		Get_Point();
	}

	private bool Is_Clear()
	{
		return DataManager.Is_Quest_Clear(m_nQuestIDX);
	}

	// 한 번 받으면 진행값이 0 으로 돌아가 다시 완료해야 또 받을 수 있다
	private void Get_Point()
	{
		if (Is_Clear() == false)
		{
			return;
		}

		DataManager.Quest_List.m_arrQuestValue[m_nQuestIDX] = 0;
		DataManager.Update_AbrasivePoint(Table_Data.m_lstQuest[m_nQuestIDX].GemPoint);

		Req_Update_Value();
	}
}
