/*
 * Shows one stage button that starts locked and opens once the saved unlock index reaches it.
 */
using UnityEngine;

public class StageBtn_Object : MonoBehaviour {

	public UILabel m_LbIndex;
	public UITexture m_TexLock;
	public UIButton m_BtnStage;

	private int m_nIDX;

	public int IDX
	{
		get{ return m_nIDX; }
	}

	public void Initialize( int IDX)
	{
		m_TexLock.gameObject.SetActive( true );
		m_LbIndex.gameObject.SetActive( false );
		m_nIDX = IDX;
		if( m_LbIndex != null )
		{
			// The label is one-based: index 0 shows "1".
			m_LbIndex.text = (m_nIDX + 1).ToString();
		}
		m_BtnStage.isEnabled = false;
		gameObject.SetActive( true );
	}

	public void Req_UnLock()
	{
		// A StageIDX of 3 unlocks indices 0 to 3; nothing here locks a button again.
		if( m_nIDX <= DataManager.UnLock.StageIDX )
		{
			m_TexLock.gameObject.SetActive( false );
			m_LbIndex.gameObject.SetActive( true );	
			m_BtnStage.isEnabled = true;	
		}
	}
}
