using UnityEngine;

/// <summary>
/// The hunt's sword: a collider tagged "ATTACK" that follows the finger while it is down, so the
/// monsters it passes get OnTriggerEnter2D. In a boss fight (Req_Set_Boss) it tells the boss what it
/// touches. The sword's range (DataManager.Get_Sword_Range) grows its hit area. Every swing costs
/// sword stamina (DataManager.m_fSword_Stamina_Hunt); a swing is one touch, and a finger dragged on
/// past SWING_LENGTH swings again.
/// </summary>
public class Attack_Ctrl : MonoBehaviour
{
	private const float		SWING_LENGTH	= 8f;		// 한 번 휘두르는 거리 (월드 단위, 화면 폭보다 조금 길게)
	private const float		SWING_STAMINA	= 1f;		// 한 번 휘두를 때 드는 내구도
	private const float		STAMINA_WARN	= 0.2f;		// 남은 내구도가 이 비율 이하면 경고

	[Header("Reperence Class")]
	public HuntGUI_Ctrl		m_cHuntGUI_Ctrl;

	[Header("Game Object")]
	public GameObject		m_objDoubleAttack;			// 2배 공격 켜짐 표시

	private Boss_Ctrl		m_cBoss_Ctrl;				// 보스전이면 그 보스
	private bool			m_bSwing;
	private float			m_fSwingLength;
	private Vector3			m_vecLast;

	public bool SWING {
		get { return m_bSwing; }
	}

	void Awake()
	{
		m_objDoubleAttack.SetActive(false);
		Req_Release();
	}

	// Hunt_Ctrl 이 사냥 중 매 프레임 부른다.
	public void UpdateInput()
	{
		if (Input.touches.Length == 0)
			return;

		Touch touch = Input.touches[0];
		Vector3 vecPos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 0f));
		vecPos.z = 0f;

		switch (touch.phase)
		{
			case TouchPhase.Began:
				// 내구도가 없으면 휘두를 수 없다
				if (DataManager.m_fSword_Stamina_Hunt <= 0f)
					return;
				m_bSwing = true;
				m_fSwingLength = 0f;
				// 검의 사정거리 (검 강화 RANGE, EXTRA_RANGE) 만큼 베는 범위가 커진다
				float fScale = 1f + DataManager.Get_Sword_Range();
				transform.localScale = new Vector3(fScale, fScale, 1f);
				Move(vecPos);
				GetComponent<Collider2D>().enabled = true;
				Swing();
				break;

			case TouchPhase.Moved:
			case TouchPhase.Stationary:
				if (m_bSwing == false)
					return;
				m_fSwingLength += Vector3.Distance(m_vecLast, vecPos);
				Move(vecPos);
				if (m_fSwingLength > SWING_LENGTH)
				{
					m_fSwingLength -= SWING_LENGTH;
					if (DataManager.m_fSword_Stamina_Hunt > 0f)
						Swing();
					else
						Req_Release();
				}
				break;

			default:
				Req_Release();
				break;
		}
	}

	// 손을 뗐거나 공격이 멈췄다: 검을 거둔다.
	public void Req_Release()
	{
		m_bSwing = false;
		GetComponent<Collider2D>().enabled = false;
	}

	// 보스전 동안 검에 닿은 것을 보스에게 알린다 (null: 사냥)
	public void Req_Set_Boss(Boss_Ctrl cBoss_Ctrl)
	{
		m_cBoss_Ctrl = cBoss_Ctrl;
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (m_cBoss_Ctrl != null)
			m_cBoss_Ctrl.Evt_Attack(coll.gameObject);
	}

	public void Req_DoubleAttack_ONOFF()
	{
		// 사냥 2배 공격을 사지 않았으면 켤 수 없다
		if (AddOnDataManager.nHUNT_ATTACK == 0)
			AddOnDataManager.bHUNT_ATTACK_ON = false;

		m_objDoubleAttack.SetActive(AddOnDataManager.bHUNT_ATTACK_ON);
	}

	private void Move(Vector3 vecPos)
	{
		transform.position = vecPos;
		m_vecLast = vecPos;
	}

	private void Swing()
	{
		DataManager.m_fSword_Stamina_Hunt -= SWING_STAMINA;
		if (DataManager.m_fSword_Stamina_Hunt < 0f)
			DataManager.m_fSword_Stamina_Hunt = 0f;
		DataManager.Update_GUI();
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.ATTACK);

		if (m_cBoss_Ctrl == null && DataManager.m_fSword_Stamina_Hunt <= DataManager.Get_Stamina() * STAMINA_WARN)
			m_cHuntGUI_Ctrl.Req_Stamina_Effect();
	}
}
