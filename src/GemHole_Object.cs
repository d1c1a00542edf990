/*
 * Runs one gem socket. A socket starts locked or open with a fixed socket kind, can be unlocked on
 * request, holds one matching gem at a time, rolls that gem's bonus from the level tables and
 * shows it through the GUI controller, and charges gold when the gem is removed. Equipping, bonus
 * queries and release all use the stored gem kind and table index, which pick a row in the damage,
 * critical-damage or critical-rate table. Initialize must run first, because it sets the socket
 * kind, resets the bonus struct and draws the sprite.
 */
using UnityEngine;

public class GemHole_Object : MonoBehaviour {
	
    #region __ 옵_젝_트__ 생_성___________________

    [Header("Reperence Class")]
    public GemGUI_Ctrl m_cGemGUI_Ctrl;

    [Header("Game Object")]
    public SpriteRenderer m_spGemHole;
    #endregion

    #region __ 멤____버__ 변____수______________

    private int m_nIDX;
    private bool m_bActivate;			// 활성화 상태값
    private bool m_bEquiped; 			// 장착 상태값

    private Enum.GEM_KIND m_nEquiped_Gem_Kind;	// 장착된 보석 종류
    /// <summary>
    /// Zero-based row index into the jewel tables; EQUIPED_LEVEL reports it plus one.
    /// </summary>
    private int m_nEquiped_Gem_IDX;		// 장착된 보석 레벨 
    private DataManager.GEM_BONUS m_stGem_Bonus;
    /// <summary>
    /// NONE means the socket accepts a gem of any kind.
    /// </summary>
    private Enum.GEM_KIND m_nHoleKind;		// 장착 구멍 종류 
    #endregion

    #region __ 속____성______________________
	
    // 슬롯 인덱스
    public int nIDX
    {
	get{ return m_nIDX; }
    }

    // 장착된 보석 레벨
    public int EQUIPED_LEVEL
    {
	// Index 0 is reported as level 1.
	get { return m_nEquiped_Gem_IDX + 1; }	
    }

    // 장착된 보석 종류
    public Enum.GEM_KIND EQUIPED_KIND
    {
	get { return m_nEquiped_Gem_Kind; }	
    }
	
    #endregion

    #region __ 함____수__________________________

    // 초기화	
    public void Initialize( Enum.GEM_KIND nKind, bool bActivate, int IDX )
    {
	// 구멍 종류 초기화
	m_nHoleKind  = nKind;  

	// 장착된 보석 정보 초기화		
	m_nEquiped_Gem_Kind = Enum.GEM_KIND.NONE; 
	m_nEquiped_Gem_IDX  = 0; 
    	m_nIDX = IDX;

	// 보석 보너스 초기화
	m_stGem_Bonus = new DataManager.GEM_BONUS();
	
	// 활성화 상태
	m_bActivate = bActivate;
	
	// 장착 상태
	m_bEquiped = false;

	// Called after m_bActivate and m_nHoleKind are set, because the sprite depends on both.
	Set_Hole_Image(); 
    }
	
    void OnMouseDown()
    {	
        // 활성화 상태일 경우
        if( m_bActivate ) return ;

        m_cGemGUI_Ctrl.Req_Activate_slotLockWnd();
    }
	

    #region Req_Xxx 함수
    // 장착된 보석 보너스 확인
    public float Req_Get_Equiped_Bonus( )
    {
	// Locked or empty sockets report zero. Otherwise the field that matches the equipped kind is
	// returned, and integer fields are widened to float.
	if( !m_bActivate || !m_bEquiped ) return 0f;
	
	switch( m_nEquiped_Gem_Kind )
	{
	    case Enum.GEM_KIND.DAMAGE:
	    {
		return m_stGem_Bonus.nDamage;
	    }
		
	    case Enum.GEM_KIND.CRITICAL_DMG:
	    {
		return m_stGem_Bonus.nCritical_Dmg;
	    }
		
	    case Enum.GEM_KIND.CRITICAL_RATE:
	    {
		return m_stGem_Bonus.fCritical_per;
	    }
	}	
	
	return 0f;   
    }
	
    // 장착된 보석 보너스 추가 
    public void Req_Set_Equiped_Bonus( float BonusValue )
    {
	if( !m_bActivate || !m_bEquiped ) return ;
	
	switch( m_nEquiped_Gem_Kind )
	{
	    case Enum.GEM_KIND.DAMAGE:
	    {
		// Fractions are cut off, so 12.9 is stored as 12.
		m_stGem_Bonus.nDamage = (int)BonusValue; 
	    } break;
		
	    case Enum.GEM_KIND.CRITICAL_DMG:
	    {
		m_stGem_Bonus.nCritical_Dmg = (int)BonusValue;
	    } break;
		
	    case Enum.GEM_KIND.CRITICAL_RATE:
	    {
		m_stGem_Bonus.fCritical_per = BonusValue;
	    } break;
	}
    }
	
    // 보석 장착
    public bool Req_Equip_Gem( Enum.GEM_KIND nKind, int GemIDX )
    {
	#region 튜토리얼 예외처리(보석 합성까지 완료했을 시 진행)
	// Until the tutorial is finished, equipping is refused at any step below 6.
	if( !DataManager.Tutorial.bTutorialDone)
	{
	    if( DataManager.Tutorial.nTutorialStep < 6)
		return false;
	}
	#endregion
	
	// 구멍 종류와 불일치 한 경우
	if( m_nHoleKind != Enum.GEM_KIND.NONE && m_nHoleKind != nKind )
	    return false;
	
	// After the kind check above, only an open, empty socket takes a gem; an occupied socket must
	// be released first.
	if( m_bActivate && !m_bEquiped )
	{
	    m_bEquiped = true;
	    m_nEquiped_Gem_Kind = nKind;
	    m_nEquiped_Gem_IDX = GemIDX;

	    switch( m_nEquiped_Gem_Kind )
	    {
		case Enum.GEM_KIND.DAMAGE:
		{
		    int nAbilityMin = Table_Data.m_lstJEWEL_Damage[m_nEquiped_Gem_IDX].nDamage_Min;
		    int nAbilityMax = Table_Data.m_lstJEWEL_Damage[m_nEquiped_Gem_IDX].nDamage_Max;
		    // Integer RandomRange leaves out its upper bound, so the +1 makes the roll inclusive:
		    // min 10 and max 15 gives a result from 10 to 15.
		    m_stGem_Bonus.nDamage = Random.RandomRange( nAbilityMin, nAbilityMax + 1 );
	
		    // The GUI is shown the table range together with the rolled value.
		    m_cGemGUI_Ctrl.Req_Activate_BonusWnd( 
			    Enum.GEM_KIND.DAMAGE, 
			    nAbilityMin, 
			    nAbilityMax,
			    m_stGem_Bonus.nDamage );
		}
		break;
				
		case Enum.GEM_KIND.CRITICAL_DMG:
		{
		    int nAbilityMin = Table_Data.m_lstJEWEL_Critical_Dmg[m_nEquiped_Gem_IDX].nCritical_Dmg_Min;
		    int nAbilityMax = Table_Data.m_lstJEWEL_Critical_Dmg[m_nEquiped_Gem_IDX].nCritical_Dmg_Max;
		    m_stGem_Bonus.nCritical_Dmg = Random.RandomRange( nAbilityMin, nAbilityMax + 1 );
	
		    m_cGemGUI_Ctrl.Req_Activate_BonusWnd( 
			    Enum.GEM_KIND.CRITICAL_DMG, 
			    nAbilityMin, 
			    nAbilityMax,
			    m_stGem_Bonus.nCritical_Dmg );	    		
		}
		break;
			
		case Enum.GEM_KIND.CRITICAL_RATE:
		{
		    float fAbilityMin = Table_Data.m_lstJEWEL_Critical_Rate[m_nEquiped_Gem_IDX].fCritical_Rate_Min;
		    float fAbilityMax = Table_Data.m_lstJEWEL_Critical_Rate[m_nEquiped_Gem_IDX].fCritical_Rate_Max;
		    // The float overload includes both bounds, so no adjustment is needed.
		    m_stGem_Bonus.fCritical_per = Random.RandomRange( fAbilityMin, fAbilityMax );
	
		    m_cGemGUI_Ctrl.Req_Activate_BonusWnd( 
			    Enum.GEM_KIND.CRITICAL_RATE, 
			    fAbilityMin, 
			    fAbilityMax,
			    m_stGem_Bonus.fCritical_per );	    		
		}
		break;
	    }
			
	    return true;
	}
	
	return false;
    }	

	
    // 보석 분리
    public void Req_Release_Gem()
    {	
	int nCost = 0;
	// Same lookup as Req_Get_RemoveGold, so the previewed cost is the cost charged. If no gem is
	// equipped, the kind is NONE and the cost stays 0.
	switch( m_nEquiped_Gem_Kind )
	{
	    case Enum.GEM_KIND.DAMAGE:
	    {
		nCost = Table_Data.m_lstJEWEL_Damage[m_nEquiped_Gem_IDX].nGold;	
	    }
	    break;
		
	    case Enum.GEM_KIND.CRITICAL_DMG:
	    {
		nCost = Table_Data.m_lstJEWEL_Critical_Dmg[m_nEquiped_Gem_IDX].nGold;	
	    }
	    break;
		
	    case Enum.GEM_KIND.CRITICAL_RATE:
	    {
		nCost = Table_Data.m_lstJEWEL_Critical_Rate[m_nEquiped_Gem_IDX].nGold;	
	    }
	    break;

	}
	// The table's gold value is taken from the player's gold.
	DataManager.Update_GoldPoint( -nCost );

	m_nEquiped_Gem_Kind = Enum.GEM_KIND.NONE;
	m_nEquiped_Gem_IDX = 0;                                                                                                                                                                                  
	// Zeroing all three fields stops Req_Update_GemBonus from adding old values for an empty
	// socket.
	m_stGem_Bonus.nDamage = 0;
	m_stGem_Bonus.nCritical_Dmg = 0;
	m_stGem_Bonus.fCritical_per = 0.0f;
		
	m_bEquiped = false;
    }
	
    // 보너스 수치 적용
    public void Req_Update_GemBonus() 
    {	
	// Adds into the shared total instead of assigning it. The total must be cleared before summing
	// over sockets, or a repeated call counts this socket again. Empty sockets add zero.
	DataManager.Gem_Bonus.nDamage += m_stGem_Bonus.nDamage;
	DataManager.Gem_Bonus.nCritical_Dmg += m_stGem_Bonus.nCritical_Dmg;
	DataManager.Gem_Bonus.fCritical_per += m_stGem_Bonus.fCritical_per;		
    }

    // 슬롯 개방
    public void Req_Activate( )
    {
	// Only the change from locked to open redraws the sprite; repeated calls do nothing.
	if( !m_bActivate)
	{
	    m_bActivate = true;
	    Set_Hole_Image();
	}
    }
    
    // 제거 골드 비용
    public int Req_Get_RemoveGold()
    {
	int nCost = 0;
	switch( m_nEquiped_Gem_Kind )
	{
	    case Enum.GEM_KIND.DAMAGE:
	    {
		nCost = Table_Data.m_lstJEWEL_Damage[m_nEquiped_Gem_IDX].nGold;	
	    }
	    break;
		
	    case Enum.GEM_KIND.CRITICAL_DMG:
	    {
		nCost = Table_Data.m_lstJEWEL_Critical_Dmg[m_nEquiped_Gem_IDX].nGold;	
	    }
	    break;
		
	    case Enum.GEM_KIND.CRITICAL_RATE:
	    {
		nCost = Table_Data.m_lstJEWEL_Critical_Rate[m_nEquiped_Gem_IDX].nGold;	
	    }
	    break;
	}

	return nCost;
    }

    #endregion 

    #region 보석홀 이미지 세팅
    private void Set_Hole_Image()
    {
	if( null != m_spGemHole ) 
	{	
	    if( m_bActivate ) 
	    {
		// Open sockets are tinted white and get a sprite by socket kind; the locked branch leaves
		// the colour unchanged.
		m_spGemHole.color = Color.white;
		switch( m_nHoleKind)
		{
		    case Enum.GEM_KIND.DAMAGE:
			m_spGemHole.sprite = Resources.Load<Sprite>("Image/Game/GEM/j_slot_Red");
			break;
		    case Enum.GEM_KIND.CRITICAL_DMG:
			m_spGemHole.sprite = Resources.Load<Sprite>("Image/Game/GEM/j_slot_Green");
			break;
		    case Enum.GEM_KIND.CRITICAL_RATE:
			m_spGemHole.sprite = Resources.Load<Sprite>("Image/Game/GEM/j_slot_Blue");
			break;
		    case Enum.GEM_KIND.NONE:
			m_spGemHole.sprite = Resources.Load<Sprite>("Image/Game/GEM/j_slot_Black");
			break;		
		}
	    }
	    else
	    {
		m_spGemHole.sprite = Resources.Load<Sprite>("Image/Game/GEM/Gem_Hole_Lock");
	    }
	}
    }
    #endregion
	
    #endregion
}
