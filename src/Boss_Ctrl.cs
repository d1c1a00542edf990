using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// What bosses 1, 3, 4 and 5 share (boss 2 is the duel, PVP_Ctrl): the hunt's swipe (Attack_Ctrl tells
/// the boss what the sword touches; each swing costs DataManager.m_fSword_Stamina_Hunt), the boss on
/// top of the field (m_spBoss), the targets in the field (copies of m_spTarget_Org), the boss bar
/// (DataManager.m_nBossHP / m_nBossHP_MAX), a fight clock that stops while a window is open, and the
/// end: a clear pays the boss stage's gold and abrasive (Table_Data.m_lstBossStage), unlocks the next
/// boss and counts the boss leaderboard; stamina spent before that is a fail and pays nothing.
/// </summary>
public abstract class Boss_Ctrl : MonoBehaviour
{
	private const string	IMAGE_PATH		= "Image/Game/BOSS/";
	private const float		BOUND_LEFT		= -2.0f;	// 싸움터 (사냥과 같다)
	private const float		BOUND_RIGHT		= 2.0f;
	private const float		BOUND_UP		= 0.6f;
	private const float		BOUND_DOWN		= -4f;
	protected const float	BOSS_Y			= 2.5f;		// 보스는 싸움터 위, 가운데 2x2 (BOSS_SCALE)
	private const float		BOSS_SCALE		= 2f;
	private const float		END_DELAY		= 1f;		// 마지막 일격을 보여 주고 결과 창

	[Header("Reperence Class")]
	public BossGUI_Ctrl		m_cBossGUI_Ctrl;
	public Attack_Ctrl		m_cAttack_Ctrl;
	public EffectManager	m_cEffectManager;

	[Header("Game Object")]
	public SpriteRenderer	m_spBoss;
	public SpriteRenderer	m_spTarget_Org;

	private List<GameObject>	m_lstTarget	= new List<GameObject>();
	private bool			m_bFight;
	private bool			m_bClear;
	private float			m_fTime;
	private float			m_fLast;

	// Table_Data.m_lstBossStage 의 번호 (0, 2, 3, 4)
	protected abstract int BOSS_IDX { get; }
	// 보스 그림과 보스 막대 (활성화 때, 시계 0)
	protected abstract void Ready();
	// 싸움 중 매 프레임 (TIME 이 간다)
	protected abstract void Update_Fight();
	// 검이 닿았다: BOSS 또는 Create_Target 으로 놓은 것
	protected abstract void Hit(GameObject obj);

	protected float TIME {
		get { return m_fTime; }
	}

	protected GameObject BOSS {
		get { return m_spBoss.gameObject; }
	}

	void Awake()
	{
		m_spTarget_Org.gameObject.SetActive(false);
		m_spBoss.gameObject.AddComponent<BoxCollider2D>();
		gameObject.SetActive(false);
	}

	public void Req_Activate_Ctrl()
	{
		gameObject.SetActive(true);

		m_bFight = false;
		m_fTime = 0f;
		DataManager.m_fSword_Stamina_Hunt = DataManager.Get_Stamina();
		m_cAttack_Ctrl.Req_Set_Boss(this);

		Ready();
		DataManager.Update_GUI();
	}

	// 규칙 창의 확인 (BossGUI_Ctrl.Evt_Btn_Rule_OK): 싸움 시작
	public void Req_Start_Boss()
	{
		m_bFight = true;
		m_fLast = Time.time;
	}

	public void Req_Deactivate_Ctrl()
	{
		CancelInvoke();
		m_bFight = false;
		m_cAttack_Ctrl.Req_Release();
		m_cAttack_Ctrl.Req_Set_Boss(null);

		for (int i = 0; i < m_lstTarget.Count; i++)
			Destroy(m_lstTarget[i]);
		m_lstTarget.Clear();

		gameObject.SetActive(false);
	}

	// GameManager 가 보스전 중 매 프레임 부른다.
	public void UpdateInput()
	{
		float fNow = Time.time;
		float fPass = fNow - m_fLast;
		m_fLast = fNow;

		// 창이 열려 있거나 싸움 전, 싸움 뒤: 검을 거두고 시계도 선다
		if (DataManager.m_bStopAttack || m_bFight == false)
		{
			m_cAttack_Ctrl.Req_Release();
			return;
		}

		m_fTime += fPass;
		m_cAttack_Ctrl.UpdateInput();
		Update_Fight();

		// 내구도를 다 쓰고 검을 거두면 실패
		if (m_bFight && DataManager.m_fSword_Stamina_Hunt <= 0f && m_cAttack_Ctrl.SWING == false)
			End(false);
	}

	// Attack_Ctrl: 검이 무언가에 닿았다
	public void Evt_Attack(GameObject obj)
	{
		if (m_bFight && DataManager.m_bStopAttack == false)
			Hit(obj);
	}

	/*****************************************/
	// 보스 그림 (bTarget: 검에 맞는다)
	protected void Show_Boss(string strImage, bool bTarget)
	{
		m_spBoss.sprite = Resources.Load<Sprite>(IMAGE_PATH + strImage);
		m_spBoss.transform.localPosition = new Vector3(0f, BOSS_Y, 0f);
		m_spBoss.transform.localScale = new Vector3(BOSS_SCALE, BOSS_SCALE, 1f);
		m_spBoss.GetComponent<Collider2D>().enabled = bTarget;
		m_spBoss.gameObject.SetActive(true);
	}

	protected void Set_BossHP(int nHP)
	{
		DataManager.m_nBossHP_MAX = nHP;
		DataManager.m_nBossHP = nHP;
	}

	// 싸움터 어딘가
	protected Vector3 Random_Pos()
	{
		return new Vector3(Random.Range(BOUND_LEFT, BOUND_RIGHT), Random.Range(BOUND_DOWN, BOUND_UP), 0f);
	}

	protected GameObject Create_Target(string strImage, Vector3 vecPos)
	{
		SpriteRenderer spTarget = Instantiate(m_spTarget_Org);
		spTarget.transform.parent = transform;
		spTarget.transform.localPosition = vecPos;
		spTarget.sprite = Resources.Load<Sprite>(IMAGE_PATH + strImage);
		spTarget.gameObject.AddComponent<BoxCollider2D>();
		spTarget.gameObject.SetActive(true);

		m_lstTarget.Add(spTarget.gameObject);
		return spTarget.gameObject;
	}

	protected void Remove_Target(GameObject obj)
	{
		m_lstTarget.Remove(obj);
		Destroy(obj);
	}

	// 한 번에 베어지는 것 (졸개, 불덩이)
	protected void Cut(GameObject obj)
	{
		m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.ENEMY_DEAD, obj.transform.position);
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.MONSTER_DAMAGE);
		Remove_Target(obj);
	}

	// 검을 상하게 하는 것 (함정, 폭발): 내구도를 깎고 사라진다
	protected void Burn_Stamina(GameObject obj, float fStamina)
	{
		m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.ENEMY_CRITICAL, obj.transform.position);
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.MAN_DAMAGE);
		Remove_Target(obj);

		DataManager.m_fSword_Stamina_Hunt -= fStamina;
		if (DataManager.m_fSword_Stamina_Hunt < 0f)
			DataManager.m_fSword_Stamina_Hunt = 0f;
		DataManager.Update_GUI();
	}

	// 검의 공격력 (치명타) x fRate 로 보스를 친다
	protected void Strike_Boss(Vector3 vecPos, float fRate)
	{
		bool bCritical = DataManager.Get_IsCritical();
		int nDamage = (int)(DataManager.Get_Attack_Damage(bCritical) * fRate);

		m_cEffectManager.Req_Create_Effect_POS(bCritical ? EffectManager.EFFECT.ENEMY_CRITICAL : EffectManager.EFFECT.ENEMY_HIT, vecPos);
		m_cEffectManager.Req_Create_GUI_Effect_POS_Label(bCritical ? EffectManager.GUI_EFFECT.CRITICAL : EffectManager.GUI_EFFECT.DAMAGE, vecPos, nDamage.ToString(), false);
		Sound_Manager.instance.Req_Play_Sound(bCritical ? Enum.SOUND.MONSTER_CRITICAL_DAMAGE : Enum.SOUND.MONSTER_DAMAGE);

		Damage_Boss(nDamage);
	}

	// 보스 막대를 줄인다: 0 이면 깼다
	protected void Damage_Boss(int nDamage)
	{
		DataManager.m_nBossHP = Mathf.Max(0, DataManager.m_nBossHP - nDamage);
		DataManager.Update_GUI();

		if (DataManager.m_nBossHP == 0)
			End(true);
	}

	/*****************************************/
	private void End(bool bClear)
	{
		m_bFight = false;
		m_bClear = bClear;
		m_cAttack_Ctrl.Req_Release();

		m_cBossGUI_Ctrl.Req_Boss_End();
		Invoke("Invoke_Stage_Over", END_DELAY);
	}

	// 깼으면 보스 스테이지의 보상, 다음 보스, 보스 순위
	private void Invoke_Stage_Over()
	{
		int nGold = 0;
		int nAbrasive = 0;

		if (m_bClear)
		{
			nGold = Table_Data.m_lstBossStage[BOSS_IDX].nGold;
			nAbrasive = Table_Data.m_lstBossStage[BOSS_IDX].nAbresive;
			DataManager.Update_GoldPoint(nGold);
			DataManager.Update_AbrasivePoint(nAbrasive);

			if (DataManager.UnLock.BossIDX < BOSS_IDX + 1 && BOSS_IDX + 1 < Table_Data.m_lstBossStage.Count)
				DataManager.UnLock.BossIDX = BOSS_IDX + 1;

			DataManager.ReaderBoard.Readerboard_Boss++;
			GooglePlayManager.instance.Req_Update_Achievement();
		}

		m_cBossGUI_Ctrl.Req_Stage_Over(nGold, nAbrasive, BOSS_IDX, m_bClear);
	}
}
