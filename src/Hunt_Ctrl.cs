using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The hunt: the monsters of stage DataManager.m_nHunt_StageNum as copies of the scene's Enemy_Object,
/// an abrasive box now and then, the auto hunt skill and the counts of the run. Clearing a stage
/// opens the next one and goes on there; the run is over when the sword's stamina is spent.
/// </summary>
public class Hunt_Ctrl : MonoBehaviour
{
	private const float			BOX_RATE	= 10f;		// 몬스터를 잡을 때 연마제 상자가 나올 확률 (%)

	[Header("Reperence Class")]
	public HuntGUI_Ctrl			m_cHuntGUI_Ctrl;
	public Attack_Ctrl			m_cAttack_Ctrl;
	public EffectManager		m_cEffectManager;

	[Header("Game Object")]
	public Enemy_Object			m_cEnemy_Org;

	private List<Enemy_Object>	m_lstEnemy	= new List<Enemy_Object>();
	private List<Enemy_Object>	m_lstBox	= new List<Enemy_Object>();
	private int					m_nHuntCnt;
	private int					m_nGoldCnt;
	private int					m_nAbrasiveCnt;
	private float				m_fStartTime;

	void Awake()
	{
		m_cEnemy_Org.gameObject.SetActive(false);
	}

	public void Evt_Enemy_Dead(Enemy_Object cEnemy, int nGold)
	{
		m_lstEnemy.Remove(cEnemy);
		m_nHuntCnt++;
		m_nGoldCnt += nGold;

		DataManager.Quest_List.m_arrQuestValue[(int)Enum.QUEST_VALUE.HUNT] += 1;
		DataManager.Quest_List.m_arrQuestValue[(int)Enum.QUEST_VALUE.HUNT_2] += 1;
		DataManager.Quest_List.m_arrQuestValue[(int)Enum.QUEST_VALUE.HUNT_3] += 1;
		GooglePlayManager.instance.Req_Update_Achievement();

		m_cHuntGUI_Ctrl.Evt_Enemy_Dead();

		if (Random.Range(0f, 100f) < BOX_RATE)
			m_lstBox.Add(Create_Enemy(0, true));

		if (m_lstEnemy.Count == 0)
			Next_Stage();
	}

	public void Evt_Abrasive_Get(Enemy_Object cEnemy, int nAbrasive)
	{
		m_lstBox.Remove(cEnemy);
		m_nAbrasiveCnt += nAbrasive;
	}

	public void Req_Activate_Ctrl()
	{
		gameObject.SetActive(true);

		m_nHuntCnt		= 0;
		m_nGoldCnt		= 0;
		m_nAbrasiveCnt	= 0;
		m_fStartTime	= Time.time;
		DataManager.m_fSword_Stamina_Hunt = DataManager.Get_Stamina();

		m_cAttack_Ctrl.Req_DoubleAttack_ONOFF();
		Create_Stage();
	}

	public void Req_Deactivate_Ctrl()
	{
		m_cAttack_Ctrl.Req_Release();

		for (int i = 0; i < m_lstEnemy.Count; i++)
			m_lstEnemy[i].Req_Destroy();
		for (int i = 0; i < m_lstBox.Count; i++)
			m_lstBox[i].Req_Destroy();
		m_lstEnemy.Clear();
		m_lstBox.Clear();

		gameObject.SetActive(false);
	}

	// GameManager 가 사냥 중 매 프레임 부른다.
	public void UpdateInput()
	{
		// 창이 열려 있거나 사냥이 끝났다
		if (DataManager.m_bStopAttack)
		{
			m_cAttack_Ctrl.Req_Release();
			return;
		}

		m_cAttack_Ctrl.UpdateInput();
		Update_Auto_Hunt();

		// 내구도를 다 쓰고 검을 거두면 끝: 도달한 스테이지와 이번 사냥의 수를 보여준다
		if (DataManager.m_fSword_Stamina_Hunt <= 0f && m_cAttack_Ctrl.SWING == false)
		{
			m_cHuntGUI_Ctrl.Req_Stage_Over(m_nHuntCnt, m_nGoldCnt, m_nAbrasiveCnt, Time.time - m_fStartTime);
			// 사냥 순위: 한 번의 사냥에서 잡은 몬스터 수
			ReaderBoardManager.instance.Req_ReportReaderBoard(ReaderBoardManager.ReaderBoardEnum.Readerboard_Monster, m_nHuntCnt);
		}
	}

	// 자동 사냥: 쿨타임마다 몬스터 하나를 벤다
	private void Update_Auto_Hunt()
	{
		if (DataManager.Skill_Buff_State.bAuto_Hunt_Buff == false ||
			DataManager.Skill_Increase_Value.nAuto_Hunt_Time <= 0 ||
			DataManager.Cool_Time.nAuto_Hunt_Sec > 0 ||
			m_lstEnemy.Count == 0)
			return;

		DataManager.Cool_Time.nAuto_Hunt_Sec = DataManager.Skill_Increase_Value.nAuto_Hunt_Time;

		Enemy_Object cEnemy = m_lstEnemy[Random.Range(0, m_lstEnemy.Count)];
		int nDamage = DataManager.Get_Attack_Damage(DataManager.Get_IsCritical());
		m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.ENEMY_HIT, cEnemy.transform.localPosition);
		m_cEffectManager.Req_Create_GUI_Effect_POS_Label(EffectManager.GUI_EFFECT.DAMAGE, cEnemy.transform.localPosition, nDamage.ToString(), false);
		cEnemy.Attacked(nDamage);
	}

	private void Create_Stage()
	{
		int[] arrMonster = Table_Data.m_lstHuntStage[DataManager.m_nHunt_StageNum].arrMonster_IDX;
		for (int i = 0; i < arrMonster.Length; i++)
			m_lstEnemy.Add(Create_Enemy(arrMonster[i], false));
	}

	// 스테이지를 깨면 다음 스테이지가 열리고 바로 이어진다 (마지막 스테이지는 다시 돈다)
	private void Next_Stage()
	{
		if (DataManager.m_nHunt_StageNum < Table_Data.m_lstHuntStage.Count - 1)
			DataManager.m_nHunt_StageNum++;
		if (DataManager.UnLock.StageIDX < DataManager.m_nHunt_StageNum)
			DataManager.UnLock.StageIDX = DataManager.m_nHunt_StageNum;

		DataManager.Update_GUI();
		Create_Stage();
	}

	private Enemy_Object Create_Enemy(int nLevel, bool bMineral)
	{
		Enemy_Object cEnemy = Instantiate(m_cEnemy_Org);
		cEnemy.transform.parent = transform;
		cEnemy.Initialize(nLevel, bMineral);
		return cEnemy;
	}
}
