/*
 * Drives one PVP fighter, player or enemy, through a small animation state machine. Req_Action
 * accepts or refuses commands based on the current state, and Activate_AniClip plays the matching
 * Animator clip. The Evt_ methods move the state on and pass attack moments to PVP_Ctrl. When the
 * fighter is struck, Req_Check_Attack and Req_Check_HeavyAttack apply damage through
 * PVPDataManager, create effects and refresh the GUI, with different results when the fighter is
 * defending or already reeling.
 */
using UnityEngine;

public class Player_Object : MonoBehaviour {

	#region __ 옵_젝_트__ 생_성___________________

	[Header("Reperence Class")]
	public EffectManager m_cEffectManager;
	public Sound_Manager m_cSound_Manager;
	public PVP_Ctrl m_cPvP_Ctrl;

	[Header("Objects")]
	public Animator m_animCharacter;
	public SpriteRenderer m_spSword;
	public GameObject m_objBody;

	#endregion

	#region __ 멤___버__ 변__수______________

	// PVP용 에니메이션 상태값
	public enum ANI_STATE 
	{
		NONE = 0,
		NORMAL,
		MOVE_FORWARD,
		MOVE_BACKWARD,
		HEAVY_ATTACK,
		ATTACK,
		ATTACK_END,
		DEFENSE,
		DAMAGE,
		DELAY,
		VICTORY,
		DEFEAT,
	};
	/// <summary>
	/// Current clip state. NONE means free, so the next Activate_AniClip call always plays its
	/// clip.
	/// </summary>
	private ANI_STATE m_nAniState;
	/// <summary>
	/// Which side this fighter is on; used as the damage target and when passing attacks to
	/// PVP_Ctrl.
	/// </summary>
	private Enum.MAN_KIND m_nManKind;
	#endregion

	#region __ 함___수______________________
	public void Initialize( Enum.MAN_KIND nManKind )
	{

		m_nAniState = ANI_STATE.NORMAL;
		m_nManKind = nManKind;

		// The fighter starts hidden; Req_Activate_Ctrl shows it.
		gameObject.SetActive( false );		
	}

	public void Evt_AniNomalState( )
	{
		m_nAniState = ANI_STATE.NONE;
	}

	public void Evt_AniEnd()
	{
		// Cleared first so the NORMAL clip replays even if NORMAL was the last state.
		m_nAniState = ANI_STATE.NONE;

		Activate_AniClip( ANI_STATE.NORMAL ) ;
	}

	public void Evt_Ani_Attack()
	{
		// ATTACK_END still blocks further attacks in Req_Action but lets moves and defense
		// through, until Evt_AniEnd or Evt_AniNomalState frees the state.
		m_nAniState = ANI_STATE.ATTACK_END;
		m_cPvP_Ctrl.Evt_Attack( m_nManKind);
	}

	public void Evt_Ani_HeavyAttack()
	{
		m_nAniState = ANI_STATE.ATTACK_END;
		m_cPvP_Ctrl.Evt_HevyAttack( m_nManKind);
	}

	public void Evt_Ani_Attack_Sound()
	{
		m_cSound_Manager.Req_Play_Sound( Enum.SOUND.ATTACK );
	}

	public void Evt_Ani_HeavyAttack_Sound()
	{
		m_cSound_Manager.Req_Play_Sound( Enum.SOUND.HEAVY_ATTACK );
	}

	#region 슬롯 변경에 의해 액티비티 전환
	public void Req_Activate_Ctrl()
	{
		// Reset to NONE so Activate_AniClip does not skip NORMAL.
		m_nAniState = ANI_STATE.NONE;
		Activate_AniClip( ANI_STATE.NORMAL ) ;

		m_animCharacter.Rebind();
		m_animCharacter.speed = 1.0f;
		m_animCharacter.enabled = true;
		Load_SwordImage( );

		gameObject.SetActive( true );
	}

	public void Req_Deactivate_Ctrl()
	{
		m_nAniState = ANI_STATE.NONE;
		
		m_animCharacter.Rebind();
		m_animCharacter.speed = 1.0f;
		m_animCharacter.enabled = false;
		gameObject.SetActive( false);
	}
	#endregion

	public bool Req_Action( Enum.ACTION nAct)
	{		
		// DELAY, VICTORY and DEFEAT skip every check, so they can interrupt any state.
		if( nAct != Enum.ACTION.ACT_DELAY &&
		    nAct != Enum.ACTION.ACT_VICTORY &&
		    nAct != Enum.ACTION.ACT_DEFEAT )
		{
			// Any other command is refused while an attack, hit, delay or end-of-match clip is
			// playing.
			if( m_nAniState == ANI_STATE.HEAVY_ATTACK 
			    || m_nAniState == ANI_STATE.ATTACK 
			    || m_nAniState == ANI_STATE.DAMAGE
			    || m_nAniState == ANI_STATE.DELAY
			    || m_nAniState == ANI_STATE.VICTORY
			    || m_nAniState == ANI_STATE.DEFEAT)
			{
				return false;
			}	

			if( nAct == Enum.ACTION.ACT_ATTACK || 
			   nAct == Enum.ACTION.ACT_HEAVY_ATTACK )
			{
				if(m_nAniState == ANI_STATE.ATTACK_END)
					return false;
			}	
		}

		switch( nAct )
		{
			case Enum.ACTION.NONE:	// 아이들
			{
				Activate_AniClip( ANI_STATE.NORMAL ) ;
			} break;

			case Enum.ACTION.ACT_MOVE_FORWARD: // 이동(왼->오)
			{
				Activate_AniClip( ANI_STATE.MOVE_FORWARD );
				// Each accepted call moves the fighter once. The clip starts only on the first
				// call, because Activate_AniClip skips a repeated state.
				Move_Act( nAct );
			} break;

			case Enum.ACTION.ACT_MOVE_BACKWARD: // 이동(오->왼)
			{
				Activate_AniClip( ANI_STATE.MOVE_BACKWARD ) ;
				Move_Act( nAct );
			} break;

			case Enum.ACTION.ACT_HEAVY_ATTACK: // 강 공격
			{
				Activate_AniClip( ANI_STATE.HEAVY_ATTACK ) ;
			} break;

			case Enum.ACTION.ACT_ATTACK: // 공격
			{
				Activate_AniClip( ANI_STATE.ATTACK ) ;
			} break;

			case Enum.ACTION.ACT_DEFENSE: // 방어
			{
				Activate_AniClip( ANI_STATE.DEFENSE ) ;			
			} break;

			case Enum.ACTION.ACT_DELAY:	// 딜레이
			{
				Activate_AniClip( ANI_STATE.DELAY ) ;			
			} break;

			case Enum.ACTION.ACT_VICTORY: // 승리
			{ 
				Activate_AniClip( ANI_STATE.VICTORY ) ;			
			} break;

			case Enum.ACTION.ACT_DEFEAT: // 패배
			{ 
				Activate_AniClip( ANI_STATE.DEFEAT ) ;			
			} break;		
		}

		return true;
	}

	// 공격체크(일반공격)
	public bool Req_Check_Attack()
	{
		// Called on the fighter being struck by a normal attack.
		switch( m_nAniState)
		{
			case ANI_STATE.DAMAGE:
			{
				// Already reeling: the hit counts as landed, but no extra damage is applied.
				return true;
			}

			case ANI_STATE.DEFENSE:
			{
				m_cEffectManager.Req_Create_Effect_POS( EffectManager.EFFECT.DEFENCE_HIT,
								new Vector3( transform.localPosition.x, transform.localPosition.y + 0.6f)); // 방어 피격 이펙트				
				m_cSound_Manager.Req_Play_Sound(Enum.SOUND.DEFENCE );

				// A block deals no damage and reports the attack as failed.
				return false;
			}

			default:
			{
				Activate_AniClip( ANI_STATE.DAMAGE ) ;
				m_cEffectManager.Req_Create_Effect_POS( EffectManager.EFFECT.SWORD_HIT, transform.localPosition ); // 검 피격 이펙트
				
				// Damage is subtracted before Update_GUI so the display shows the new HP.
				PVPDataManager.Update_PVP_Damage( m_nManKind, Enum.ACTION.ACT_ATTACK ); // 머리위 표시 갱신
				DataManager.Update_GUI( );
				return true;
			}
		}
	}

	// 공격체크(강공격)
	public bool Req_Check_HeavyAttack()
	{
		switch( m_nAniState)
		{
			case ANI_STATE.DAMAGE:
			{
				return true;
			}
			
			case ANI_STATE.DEFENSE:
			{
				m_cEffectManager.Req_Create_Effect_POS( EffectManager.EFFECT.DEFENCE_HIT,
				                                       new Vector3( transform.localPosition.x, transform.localPosition.y + 0.6f) ); // 방어 피격 이펙트
				m_cSound_Manager.Req_Play_Sound(Enum.SOUND.DEFENCE );

				// A heavy blow breaks through a block: the defended damage still applies, the
				// fighter plays the hit clip, and the method reports false.
				Activate_AniClip( ANI_STATE.DAMAGE ) ;
				m_cEffectManager.Req_Create_Effect_POS( EffectManager.EFFECT.SWORD_HIT, transform.localPosition ); // 검 피격 이펙트
				PVPDataManager.Update_PVP_Damage( m_nManKind , Enum.ACTION.ACT_DEFENSE ); // 머리위 표시 갱신
				DataManager.Update_GUI( );
				
				return false;
			}
			
			default:
			{
				Activate_AniClip( ANI_STATE.DAMAGE ) ;

				m_cEffectManager.Req_Create_Effect_POS( EffectManager.EFFECT.SWORD_HEAVY_HIT, transform.localPosition );
				PVPDataManager.Update_PVP_Damage( m_nManKind, Enum.ACTION.ACT_HEAVY_ATTACK ); // 머리위 표시 갱신
				DataManager.Update_GUI( );
				
				return true;
			}
		}
	}

	// 상대 정보 로딩
	public void Req_Load_EnemyImage( int Level )
	{
		// The enemy's sword sprite is chosen by level; for example, level 7 loads
		// Image/Game/PVP/SWORD/7.
		m_spSword.sprite = Resources.Load<Sprite>("Image/Game/PVP/SWORD/" + (Level).ToString() );
	}
	#endregion

	#region __ 기____타__ 함____수______________

	// 에니메이션 클립 활성화
	private void Activate_AniClip(ANI_STATE state )
	{
		// Asking for the current state again neither restarts the clip nor replays its sound.
		if( m_nAniState == state ) return ;
		m_nAniState = state;		
		switch( m_nAniState )
		{
		    case ANI_STATE.NORMAL:
		    {
			m_animCharacter.Play( "PVP_Normal_Ani" );		    
		    }break;
	
		    case ANI_STATE.MOVE_FORWARD:
		    // Both directions share one clip; Move_Act supplies the direction.
		    case ANI_STATE.MOVE_BACKWARD:
		    {
			m_animCharacter.Play( "PVP_Move_Ani" );		    
		    }break;
	
		    case ANI_STATE.HEAVY_ATTACK:
		    {
			m_animCharacter.Play( "PVP_HeavyAttack_Ani" );		    
		    }break;
	
		    case ANI_STATE.ATTACK:
		    {
			m_animCharacter.Play( "PVP_Attack_Ani" );		    
		    }break;
	
		    case ANI_STATE.DEFENSE:
		    {
			m_animCharacter.Play( "PVP_Defence_Ani" );
			m_cSound_Manager.Req_Play_Sound( Enum.SOUND.DEFENCE );		    
		    }break;
	
		    case ANI_STATE.DAMAGE:
		    {
			m_animCharacter.Play( "PVP_Damage_Ani" );		
			m_cSound_Manager.Req_Play_Sound( Enum.SOUND.MAN_DAMAGE );
		    }break;
	
		    case ANI_STATE.DELAY:
		    {
			m_animCharacter.Play( "PVP_Delay_Ani" );		    
		    }break;
	
		    case ANI_STATE.VICTORY:
		    {
			m_animCharacter.Play( "PVP_Victory_Ani" );		    
		    }break;
	
		    case ANI_STATE.DEFEAT:
		    {
			m_animCharacter.Play( "PVP_Defeat_Ani" );		    
		    }break;
	
	
		}
	}

	private void Move_Act(Enum.ACTION nAct)
	{
		switch( nAct )
		{
		    case Enum.ACTION.ACT_MOVE_FORWARD: // 이동(왼->오)
		    {
			// Translate works in local space here, 0.025 units per accepted move command.
			transform.Translate( new Vector3( 0.025f, 0.0f, 0.0f ) );
		    } break;
	
		    case Enum.ACTION.ACT_MOVE_BACKWARD: // 이동(오->왼)
		    {
			transform.Translate( new Vector3( -0.025f, 0.0f, 0.0f ) );
		    } break;
		}
	}

	// 검 이미지 로딩
	private void Load_SwordImage()
	{
	    // Only the player's sword follows the saved sword level; the enemy's sword comes from
	    // Req_Load_EnemyImage.
	    if( null != m_spSword &&  Enum.MAN_KIND.PLAYER == m_nManKind )
	    {
		m_spSword.sprite = Resources.Load<Sprite>("Image/Game/PVP/SWORD/" + (DataManager.Sword_Value.nLevel).ToString() );			
	    }
	}

	#endregion
}
