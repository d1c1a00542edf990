/*
 * Handles the end of the reward animation: while the tutorial GUI is active it passes the event to
 * that GUI, and otherwise it hides its own object.
 */
using UnityEngine;

public class RewardAni_Object : MonoBehaviour {

	#region __ 옵_젝_트__ 생_성___________________

	[Header("Reperence Class")]
	public TutorialGUI_Ctrl m_cTutorialGUI_Ctrl;
	
	#endregion

	#region __ 함___수______________________

	// 보상창 에니메이션 이벤트 (에니메이션 끝에 추가됨)
	public void Evt_Reward_AniEnd( )
	{
	    if( m_cTutorialGUI_Ctrl.gameObject.active)
	    {
		m_cTutorialGUI_Ctrl.Evt_Reward_AniEnd();
	    }
	    else
	    {
		gameObject.SetActive( false );
	    }
	}	
	#endregion
}
