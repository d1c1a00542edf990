/*
 * Runs one hunt-scene target: Initialize either loads a monster level's HP and gold from
 * Table_Data and creates an NGUI HP bar, or sets up a box that gives one abrasive point when hit.
 * Both kinds get a random spot inside the bounds and a PolygonCollider2D. Movement runs on Invoke
 * timers: Invoke_Move_Switch, once a second, may pick a target and hand over to
 * Invoke_Move_Random, which eases toward it and then hands back. A trigger tagged "ATTACK" cancels
 * every invoke, starts a shake that restarts the switch when done, and applies damage until death
 * reports gold to Hunt_Ctrl and destroys the object with its bar.
 */
using UnityEngine;
using System;

public class Enemy_Object : MonoBehaviour {
	/// <summary>
	/// Bounds for local position, used for both start and move targets: x in [-2, 2], y in [-4,
	/// 0.6]. BOUND_UP is also the zero point for sprite sorting.
	/// </summary>
	private const float BOUND_LEFT		= -2.0f;
	private const float BOUND_RIGHT		= 2.0f;
	private const float BOUND_UP		= 0.6f;
	private const float BOUND_DOWN		= -4f;
	
	[Header("Reperence Class")]
	public Sound_Manager	m_cSound_Manager	= null;
	public Camera			m_MainCamera		= null;
	public Camera			m_NGUICamera		= null;
	public Hunt_Ctrl		m_cHunt_Ctrl		= null;
	public EffectManager	m_cEffectManager	= null;

	[Header("Game Object")]
	public SpriteRenderer	m_spEnemy			= null;
	
	[Header("GUI")]
	public	UISlider m_sdHP_Org					= null;
	public	GameObject m_Hp_Objects				= null;

	/// <summary>
	/// Shake steps left; -1 means no shake is running. A hit sets it to 6, which gives seven steps,
	/// from 6 down to 0.
	/// </summary>
	private int		m_nShakeCnt					= 0;
	private int		m_nIDX						= 0;
	private int		m_nHP_MAX					= 0;
	private int		m_nHP						= 0;
	private int		m_nGold						= 0;
	
	/// <summary>
	/// Lerp factor for the current move; it grows each step and is reset to 0 when a move ends.
	/// </summary>
	private float	m_ftime						= 0f;
	
	private string	m_strImage					= "";
	
	private Vector3	m_vecStart;
	private Vector3	m_vecMove;
	private Vector3	m_vecDamagePos;
	
	private UISlider m_sdHP;
	
	private bool m_bMineral = false;
	
	/// <summary>
	/// nLevel is 1-based and indexes Table_Data.m_lstMonster at nLevel - 1. This must run before
	/// any hit, since the collider the hit code reads is added here.
	/// </summary>
	public void Initialize(int nLevel, bool bMineral = false) {
		m_bMineral = bMineral;
		m_ftime = 0f;
		m_nShakeCnt = - 1;
		if(bMineral) {
			m_sdHP	= null;
			
			Load_AbrasiveBonus_Img();
			
			Set_Start_RamdomPos();
			
			gameObject.SetActive(true);
			
			// Added after the sprite is loaded so the collider's outline is generated from that
			// sprite. The box never starts Invoke_Move_Switch, so it stays where it was placed.
			gameObject.AddComponent<PolygonCollider2D>();
		} else {
			m_nIDX		= (nLevel - 1);
			m_nHP_MAX	= Table_Data.m_lstMonster[m_nIDX].nHP;
			m_nHP		= m_nHP_MAX;
			m_nGold		= Table_Data.m_lstMonster[m_nIDX].nGold;
			
			m_strImage	= nLevel.ToString();
	
			Create_HP_Bar();
			Update_HP_Bar_Value();
	
			Load_Enemy_Level();
			
			Set_Start_RamdomPos();
			
			gameObject.SetActive(true);
			
			gameObject.AddComponent<PolygonCollider2D>();

			// Must come after the collider is added, because the bar position reads the collider
			// bounds.
			Update_HP_Bar_Pos();
			
			// Keeps the highest monster index reached so far.
			if(DataManager.UnLock.MonsterIDX < m_nIDX) {
				DataManager.UnLock.MonsterIDX = m_nIDX;
			}
			
			// 움직임 스위치
			InvokeRepeating("Invoke_Move_Switch", 0f, 1.0f);
		}

		Set_Layer_Order();
	}
	
	void OnTriggerEnter2D(Collider2D coll){
		if (coll.gameObject.tag == "ATTACK") {
			float nMax = GetComponent<PolygonCollider2D>().bounds.max.y;
			float nMin = GetComponent<PolygonCollider2D>().bounds.min.y;
			
			// Vertical midpoint of the collider, e.g. bounds 0.2 to 1.0 give 0.6; every effect for
			// this hit is placed there.
			float coll_y = ((nMax - nMin) / 2f) + nMin;

			bool bCritical	= DataManager.Get_IsCritical();
			int nDamage 	= DataManager.Get_Attack_Damage(bCritical);
			
			// The shake moves around the position saved here, and its last step returns to it.
			m_nShakeCnt = 6;
			m_vecDamagePos = transform.localPosition;
			
			// Stops movement and any earlier shake so only one timer moves the object.
			CancelInvoke();
			
			if(AddOnDataManager.bHUNT_ATTACK_ON) {
				// Doubled before the labels are built, so the number shown includes the bonus.
				nDamage *= 2;
				
				m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.HUNT_ATTACK_DOUBLE, new Vector3(transform.localPosition.x, coll_y, 0));
			}
			
			if (bCritical) {
				m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.ENEMY_CRITICAL, new Vector3(transform.localPosition.x, coll_y, 0));
				m_cEffectManager.Req_Create_GUI_Effect_POS_Label(EffectManager.GUI_EFFECT.CRITICAL, new Vector3(transform.localPosition.x, coll_y, 0f), nDamage.ToString(), false);
				m_cSound_Manager.Req_Play_Sound(Enum.SOUND.MONSTER_CRITICAL_DAMAGE);
				
				InvokeRepeating("Invoke_Sword_Critical_Effect", 0f, 0.03f);
			} else {
				m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.ENEMY_HIT, new Vector3(transform.localPosition.x, coll_y, 0));
				m_cEffectManager.Req_Create_GUI_Effect_POS_Label(EffectManager.GUI_EFFECT.DAMAGE, new Vector3(transform.localPosition.x, coll_y, 0f), nDamage.ToString(), false);
				m_cSound_Manager.Req_Play_Sound(Enum.SOUND.MONSTER_DAMAGE);
				
				InvokeRepeating("Invoke_Sword_Hit_Effect", 0f, 0.03f);
			}
			
			Attacked(nDamage);
		}
    }

	/// <summary>
	/// Removes the object and its bar without effects or gold.
	/// </summary>
	public void Req_Destroy() {
		Destroy_Enemy();
	}
	
    public void Attacked(int nDamage) {
		if(m_bMineral) {
			Mineral_Get();
		} else {
			// HP can go below zero; the bar is updated before the death check.
			m_nHP -= nDamage;
			
			Update_HP_Bar_Value();
			
			if(m_nHP <= 0) {
				Enemy_Dead();
			}
		}
	}
	
	/**
	 * private
	 */
	private void Load_Enemy_Level() {
		m_spEnemy.sprite = Resources.Load<Sprite> ("Image/Game/HUNT/ENEMY/"+m_strImage);
	}
	
	private void Load_AbrasiveBonus_Img() {
		m_spEnemy.sprite = Resources.Load<Sprite> ("Image/Game/HUNT/ENEMY/monster_box");
	}

	private void Enemy_Dead() {
		CancelInvoke();

		float nMax = GetComponent<PolygonCollider2D>().bounds.max.y;
		float nMin = GetComponent<PolygonCollider2D>().bounds.min.y;
		
		float coll_y = ((nMax - nMin) / 2f) + nMin;
		
		Vector3 vPos = new Vector3(transform.localPosition.x, coll_y, 0);

		m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.ENEMY_DEAD, vPos);
		
		// Gold passes through the buff, and the buffed amount is both shown and sent to Hunt_Ctrl.
		int nGold = DataManager.Update_GoldBuffPoint(m_nGold);
		
		m_cEffectManager.Req_Create_GUI_Effect_POS_Label(EffectManager.GUI_EFFECT.GET_GOLD, new Vector3(transform.localPosition.x, coll_y, 0f), "+" + nGold.ToString(), false);

		m_cHunt_Ctrl.Evt_Enemy_Dead(this, nGold);
		
		Destroy_Enemy();
	}
	
	private void Mineral_Get() {
		CancelInvoke();
		
		float nMax = GetComponent<PolygonCollider2D>().bounds.max.y;
		float nMin = GetComponent<PolygonCollider2D>().bounds.min.y;
		
		float coll_y = ((nMax - nMin) / 2f) + nMin;
		
		Vector3 vPos = new Vector3(transform.localPosition.x, coll_y, 0);
		
		m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.ABRASIVE_BOX, vPos);
		
		m_cEffectManager.Req_Create_GUI_Effect_POS_Label(EffectManager.GUI_EFFECT.GET_ABRASIVE, new Vector3(transform.localPosition.x, coll_y, 0f), "+"+1.ToString(), false);
		
		DataManager.Update_AbrasivePoint(1);
		
		m_cHunt_Ctrl.Evt_Abrasive_Get(this, 1);
		
		// The box has no HP bar (m_sdHP is null), so only this object is destroyed.
		Destroy (gameObject);
	}
	
	private void Create_HP_Bar() {
		m_sdHP = Instantiate(m_sdHP_Org);
		
		m_sdHP.transform.parent			= m_Hp_Objects.transform;
		m_sdHP.transform.localScale		= new Vector3 (1.0f, 1.0f, 1.0f);
			
		m_sdHP.gameObject.SetActive(true);
	}

	private void Update_HP_Bar_Pos() {
		
		// The collider's top is projected through the main camera to screen space, then into the
		// NGUI camera's world, and raised by 0.02 so the bar sits above the sprite.
		Vector2 m2dWorldPos = new Vector2(transform.localPosition.x, GetComponent<PolygonCollider2D>().bounds.max.y);
		Vector2 m2dGuiPos	= m_MainCamera.WorldToScreenPoint(m2dWorldPos);
		Vector3 m3dGuiPos	= m_NGUICamera.ScreenToWorldPoint(m2dGuiPos);
		
		m3dGuiPos.y += 0.02f;
		m3dGuiPos.z = 0;

		m_sdHP.transform.position = m3dGuiPos;
	}
	
	private void Update_HP_Bar_Value() {
		// Fill is the HP ratio, e.g. 30 of 120 gives 0.25; each child with a UILabel shows the raw
		// HP.
		m_sdHP.value = ((float)m_nHP / (float)m_nHP_MAX);
		
		for(int ii = 0; ii < m_sdHP.transform.GetChildCount(); ii++) {
			Transform trChild = m_sdHP.transform.GetChild(ii);
			UILabel cUILabel = trChild.GetComponent<UILabel>();

			if(cUILabel != null) {
				cUILabel.text = m_nHP.ToString();
			} 
		}
	}

	private void Set_Start_RamdomPos() {
		float xPos = UnityEngine.Random.Range (BOUND_LEFT, BOUND_RIGHT);
		float yPos = UnityEngine.Random.Range (BOUND_DOWN, BOUND_UP);

		m_vecStart = new Vector3 (xPos, yPos, 0);

		transform.localPosition = m_vecStart;
    }
	
	private void Set_Move_RamdomPos() {
		// Targets lie within ±1 of the start position, not the current one, and are then clamped;
		// e.g. a start x of 1.5 plus 0.8 gives 2.3, which is clamped to 2.
		float xPos = m_vecStart.x + UnityEngine.Random.Range (-1.0f, 1.0f);
		float yPos = m_vecStart.y + UnityEngine.Random.Range (-1.0f, 1.0f);

		if (xPos < BOUND_LEFT) {
			xPos = BOUND_LEFT;
		} else if (xPos > BOUND_RIGHT) {
			xPos = BOUND_RIGHT;
		}

		if (yPos < BOUND_DOWN) {
			yPos = BOUND_DOWN;
		} else if (yPos > BOUND_UP) {
			yPos = BOUND_UP;
		}

		m_vecMove = new Vector3 (xPos, yPos, 0);
    }
	
	private void Set_Layer_Order() {
		float fAllYPos		= 4.6f;		// 게임내에서 사용하는 Y축 최대값
		float fLevelYPos	= fAllYPos / 1000f;	// 게임내에서 사용하는 Y축 최대값/1000
		// Measured down from BOUND_UP; lower enemies get a larger value and are drawn on top. E.g.
		// y = -1.7 gives 2.3 / 0.0046 = 500, so the order is 501.
		float fLocalYPos	= (BOUND_UP - transform.localPosition.y);	// 최대값을 0 으로 변환시킨 로컬값
		
		// At least 1; enemies at or above BOUND_UP keep order 1.
		int nOrder = 1;
		if(fLocalYPos > 0.0f) {
			nOrder += (int)(fLocalYPos / fLevelYPos);
		}
		m_spEnemy.sortingOrder = nOrder;
	}
	
	private void Destroy_Enemy() {
		if(m_sdHP != null) {
			Destroy(m_sdHP.gameObject);
		}
		Destroy (gameObject);
	}
	
    private void Invoke_Move_Random() {
		// Each call at the 0.0165 s interval adds 0.01 to the lerp factor. The move ends after
		// about 50 calls, once the factor reaches 0.5, even if the target is not reached.
		m_ftime += 0.01f;

		gameObject.transform.localPosition = Vector3.Lerp(gameObject.transform.localPosition, m_vecMove, m_ftime);
		
		Update_HP_Bar_Pos();
		// Y changes every step, so the sorting order is recomputed with it.
		Set_Layer_Order();

		if (m_ftime >= 0.5f) {
			m_ftime = 0f;
			CancelInvoke("Invoke_Move_Random");
			InvokeRepeating("Invoke_Move_Switch", 0f, 1.0f);
		}
	}
	
	private void Invoke_Sword_Hit_Effect() {
		// The shake advances only in the HUNT state; otherwise the timer keeps firing but does
		// nothing.
		if (DataManager.m_nGameState == DataManager.GAME_STATE.HUNT) {
			if (m_nShakeCnt < 0) {
				CancelInvoke("Invoke_Sword_Hit_Effect");
				InvokeRepeating("Invoke_Move_Switch", 0f, 1.0f);
			} else {
				Vector3 vec = new Vector3 ();
				Color col = Color.white;
				// Steps 6, 5, 4… map to 0, 2, 1 in a repeating cycle: white at the saved spot, red
				// up-right, red down-left. Step 0 ends white at the saved spot, and at -1 the move
				// timer takes over again.
				int nIdx = m_nShakeCnt % 3;
				if (nIdx == 0) {
					vec = m_vecDamagePos;
				} else if (nIdx == 1) {
					col = Color.red;
					vec = new Vector3 (m_vecDamagePos.x - 0.03f, m_vecDamagePos.y - 0.01f, m_vecDamagePos.z);
				} else if (nIdx == 2) {
					col = Color.red;
					vec = new Vector3 (m_vecDamagePos.x + 0.03f, m_vecDamagePos.y + 0.01f, m_vecDamagePos.z);
				}

				gameObject.transform.localPosition = vec;
				m_spEnemy.color = col;
				m_nShakeCnt--;
			}
		}
	}
	
	/// <summary>
	/// Same cycle as the normal hit, but with larger offsets (0.1, 0.05).
	/// </summary>
	private void Invoke_Sword_Critical_Effect() {
		if (DataManager.m_nGameState == DataManager.GAME_STATE.HUNT) {
			if (m_nShakeCnt < 0) {
				CancelInvoke("Invoke_Sword_Critical_Effect");
				InvokeRepeating("Invoke_Move_Switch", 0f, 1.0f);
			} else {
				Vector3 vec = new Vector3 ();
				Color col = Color.white;
				int nIdx = m_nShakeCnt % 3;
				if (nIdx == 0) {
					vec = m_vecDamagePos;
				} else if (nIdx == 1) {
					col = Color.red;
					vec = new Vector3 (m_vecDamagePos.x - 0.1f, m_vecDamagePos.y - 0.05f, m_vecDamagePos.z);
				} else if (nIdx == 2) {
					col = Color.red;
					vec = new Vector3 (m_vecDamagePos.x + 0.1f, m_vecDamagePos.y + 0.05f, m_vecDamagePos.z);
				}
				
				gameObject.transform.localPosition = vec;
				m_spEnemy.color = col;
				m_nShakeCnt--;
			}
		}
	}
	
	private void Invoke_Move_Switch() {
		// The integer range excludes 2, so each call has an even chance to start a move, which
		// begins after a 1 s delay.
		int nIdx = UnityEngine.Random.Range (0, 2);

		if(nIdx == 1) {
			Set_Move_RamdomPos ();
			CancelInvoke ("Invoke_Move_Switch");
			InvokeRepeating ("Invoke_Move_Random", 1f, 0.0165f);
		}
    }
}
