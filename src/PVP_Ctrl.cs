/*
 * Runs one duel between a player figure and an enemy figure that move along the x axis. Player
 * input and the enemy AI both go through the Req_*Action methods. These store the current action
 * and either start a repeating movement tick or pass attacks straight to the figure. Attack events
 * return through Evt_Attack and Evt_HevyAttack, which test range, let the defender respond and
 * check the HP values kept in PVPDataManager. Every schedule runs on this component's Invoke
 * timers, so a CancelInvoke in Req_Deactivate_Ctrl or the result handlers stops movement, AI and
 * pending result screens together.
 */
using UnityEngine;

public class PVP_Ctrl : MonoBehaviour
{
    [Header("Reperence Class")] 
    public Camera m_MainCamera; 
    public PVPGUI_Ctrl m_cPVPGUI_Ctrl;
    
    [Header("Object")]
    public Player_Object m_cPlayer_Object;
    public Player_Object m_cEnemy_Object;

    const float AUTO_ATTACK = 0.01f; // 자동 공격 간격.
    const float AUTO_MOVE   = 0.01f; // 자동 걷기 간격.

    /// <summary>
    /// Chooses between the boss reward path and the plain PvP result when the fight ends; it is set
    /// on each activation.
    /// </summary>
    bool m_bBoss;
    /// <summary>
    /// Last requested actions; the repeating move ticks read these to know which direction to walk.
    /// </summary>
    Enum.ACTION m_nPlayerAction;
    Enum.ACTION m_nEnemyAction;

    /// <summary>
    /// One-time setup: each figure is bound to its side, and the controller stays hidden until
    /// Req_Activate_Ctrl.
    /// </summary>
    public void Initialize()
    { 
        m_nPlayerAction = Enum.ACTION.NONE;
        m_nEnemyAction  = Enum.ACTION.NONE;

        m_cPlayer_Object.Initialize(Enum.MAN_KIND.PLAYER);
        m_cEnemy_Object.Initialize(Enum.MAN_KIND.ENEMY);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Resets a round: the figures start 4 units apart, player at x = -2 and enemy at x = 2, with
    /// their y and z left as they were.
    /// </summary>
    void Init_PVP(bool bBoss)
    {
        m_bBoss = bBoss;
        m_nPlayerAction = Enum.ACTION.NONE;
        m_nEnemyAction = Enum.ACTION.NONE;

        Vector3 vecPlayerPos = m_cPlayer_Object.transform.localPosition;
        vecPlayerPos.x = -2f;
        m_cPlayer_Object.transform.localPosition = vecPlayerPos;

        Vector3 vecEnemyPos = m_cEnemy_Object.transform.localPosition;
        vecEnemyPos.x = 2f;
        m_cEnemy_Object.transform.localPosition = vecEnemyPos;
    }

    public void UpdateInput()
    {
        if( gameObject.active == false )
            return;

        if (DataManager.m_bStopAttack == true)
            return;
    }

    // PvP 페이지로 진입
    public void Req_Activate_Ctrl(bool bBoss)
    {
        Init_PVP(bBoss);
        m_cPlayer_Object.Req_Activate_Ctrl();
        m_cEnemy_Object.Req_Activate_Ctrl();

        gameObject.SetActive(true);
    }

    // PvP 페이지로부터 탈출
    public void Req_Deactivate_Ctrl()
    {
        // Stops every pending Invoke on this component: move ticks, both AI loops and any
        // scheduled victory or defeat screen.
        CancelInvoke();
        m_cPlayer_Object.Req_Deactivate_Ctrl();
        m_cEnemy_Object.Req_Deactivate_Ctrl();

        // Returns the camera to the centre, since Camera_Walk may have shifted it during the
        // fight.
        m_MainCamera.transform.localPosition = new Vector3(0f, 0f, -10f);  // 터치 이벤트 발생 시 실제 좌표 알려주는 카메라.

         gameObject.SetActive(false);
    }

    public void Req_PlayerAction(Enum.ACTION nAction)
    {
        // The walk is cancelled before the stop check, so a running walk halts even when the new
        // action is refused.
        CancelInvoke("Invoke_PlayerMoveAction");

        if (DataManager.m_bStopAttack == true)
            return;


        m_nPlayerAction = nAction;
        switch (m_nPlayerAction)
        {
            case Enum.ACTION.NONE:
                m_cPlayer_Object.Req_Action(Enum.ACTION.NONE);
                break;
            case Enum.ACTION.ACT_MOVE_FORWARD:
            case Enum.ACTION.ACT_MOVE_BACKWARD:
                // Movement is not a single step: the tick starts at once and repeats every 0.0165
                // s (about 60 times a second) until the next player action cancels it.
                InvokeRepeating("Invoke_PlayerMoveAction", 0f, 0.0165f);
                break;
            case Enum.ACTION.ACT_HEAVY_ATTACK:
            case Enum.ACTION.ACT_ATTACK:
            case Enum.ACTION.ACT_DEFENSE:
                m_cPlayer_Object.Req_Action(nAction);
                break;
        }

        // Only accepted actions reach here; the action is sent as an ACTION packet and the GUI is
        // refreshed.
        GooglePlayManager.instance.SendToMessage(Enum.PACKETKIND.ACTION, nAction);
        DataManager.Update_GUI();
    }

    /// <summary>
    /// Returns true only when the enemy figure accepts an attack or defense request. Moves, NONE,
    /// other actions and a stopped fight give false, and the AI uses this result to decide how long
    /// to wait.
    /// </summary>
    public bool Req_EnermyAction(Enum.ACTION nAction)
    {
        bool bAttack = false;
        // Any new enemy action ends the current walk, so attacking or defending also stops the
        // enemy moving.
        CancelInvoke("Invoke_EnemyMoveAction");

        if (DataManager.m_bStopAttack == true)
            return bAttack;

        m_nEnemyAction = nAction;
        switch (nAction)
        {
            case Enum.ACTION.NONE:
                m_cEnemy_Object.Req_Action(Enum.ACTION.NONE);
                break;
            case Enum.ACTION.ACT_MOVE_FORWARD:
            case Enum.ACTION.ACT_MOVE_BACKWARD:
                InvokeRepeating("Invoke_EnemyMoveAction", 0f, 0.0165f);
                break;
            case Enum.ACTION.ACT_HEAVY_ATTACK:
            case Enum.ACTION.ACT_ATTACK:
            case Enum.ACTION.ACT_DEFENSE:
                bAttack = m_cEnemy_Object.Req_Action(nAction);
                break;
        }

        DataManager.Update_GUI();
        LogManager.instance.Req_Report_Log("EnermyAction : " + nAction, Enum.LOG.PVP);

        return bAttack;
    }

    /// <summary>
    /// Starts the two independent enemy loops with no delay; each one reschedules itself until
    /// CancelInvoke.
    /// </summary>
    public void Req_Start_AI()
    {
        Invoke("Invoke_AutoMove", 0f);
        Invoke("Invoke_AutoAttack", 0f);
    }

    public void Req_Load_EnemySwordImage(int Level)
    {
        m_cEnemy_Object.Req_Load_EnemyImage(Level);
    }

    /// <summary>
    /// Handles a normal attack landing. Within ATTACK_DIST the defender's Req_Check_Attack decides
    /// the outcome, and when it returns false the attacker is forced into ACT_DELAY. Out of range
    /// nothing happens to either figure, but the victory check still runs.
    /// </summary>
    public void Evt_Attack(Enum.MAN_KIND nKind)
    {
        if (Check_AttackDistance() == true)
        {
            switch (nKind)
            {
                case Enum.MAN_KIND.PLAYER:
                    if (m_cEnemy_Object.Req_Check_Attack() == false)
                        m_cPlayer_Object.Req_Action(Enum.ACTION.ACT_DELAY);
                    break;
                case Enum.MAN_KIND.ENEMY:
                    if (m_cPlayer_Object.Req_Check_Attack() == false)
                        m_cEnemy_Object.Req_Action(Enum.ACTION.ACT_DELAY);
                    break;
            }
        }

        Check_Victory();
    }

    /// <summary>
    /// Same flow as Evt_Attack, but using the heavy-attack range and the defender's heavy-attack
    /// check.
    /// </summary>
    public void Evt_HevyAttack(Enum.MAN_KIND nKind)
    {
        if (Check_HeavyAttackDistance() == true)
        {
            switch (nKind)
            {
                case Enum.MAN_KIND.PLAYER:
                    if (m_cEnemy_Object.Req_Check_HeavyAttack() == false)
                        m_cPlayer_Object.Req_Action(Enum.ACTION.ACT_DELAY);
                    break;
                case Enum.MAN_KIND.ENEMY:
                    if (m_cPlayer_Object.Req_Check_HeavyAttack() == false)
                        m_cEnemy_Object.Req_Action(Enum.ACTION.ACT_DELAY);
                    break;
            }
        }

        Check_Victory();
    }

    /// <summary>
    /// Range is measured on x only, as the absolute gap between the two figures; the limit is
    /// inclusive.
    /// </summary>
    bool Check_HeavyAttackDistance()
    {
        float fDistance = Mathf.Abs(m_cPlayer_Object.transform.localPosition.x - m_cEnemy_Object.transform.localPosition.x);
        if (fDistance <= PVPDataManager.HEAVY_ATTACK_DIST)
            return true;

        return false;
    }

    bool Check_AttackDistance()
    {
        float fDistance = Mathf.Abs(m_cPlayer_Object.transform.localPosition.x - m_cEnemy_Object.transform.localPosition.x);
        if (fDistance <= PVPDataManager.ATTACK_DIST)
            return true;

        return false;
    }

    /// <summary>
    /// True while the gap is at least MOVE_DIST, so either figure may still step forward; below it
    /// both forward walks stop.
    /// </summary>
    bool Check_ForwardDistance()
    {
        float fDistance = Mathf.Abs(m_cPlayer_Object.transform.localPosition.x - m_cEnemy_Object.transform.localPosition.x);
        if (fDistance < PVPDataManager.MOVE_DIST)
            return false;

        return true;
    }

    /// <summary>
    /// The player may step back only while strictly right of -MOVE_BOUND; the enemy check mirrors
    /// this at +MOVE_BOUND.
    /// </summary>
    bool Check_BackBound_Player()
    {
        if (m_cPlayer_Object.transform.localPosition.x <= -PVPDataManager.MOVE_BOUND)
            return false;

        return true;
    }

    bool Check_BackBound_Enemy()
    {
        if (m_cEnemy_Object.transform.localPosition.x >= PVPDataManager.MOVE_BOUND)
            return false;

        return true;
    }

    /// <summary>
    /// The camera follows the player only. Past -CAMERA_BOUND it shifts left by exactly how far the
    /// player has gone beyond that bound; right of 0 it centres on the player; between the two it
    /// stays at 0. Every branch keeps z at -10.
    /// </summary>
    void Camera_Walk()
    {
        if (m_cPlayer_Object.transform.localPosition.x <= -PVPDataManager.CAMERA_BOUND)
        {
            float fPos_X = m_cPlayer_Object.transform.localPosition.x - (-PVPDataManager.CAMERA_BOUND);
            m_MainCamera.transform.localPosition = new Vector3(fPos_X, 0f, -10f);
        }
        else if (m_cPlayer_Object.transform.localPosition.x > 0f)
        {
            float fPos_X = m_cPlayer_Object.transform.localPosition.x;
            m_MainCamera.transform.localPosition = new Vector3(fPos_X, 0f, -10f);
        }
        else
        {
            m_MainCamera.transform.localPosition = new Vector3(0f, 0f, -10f);
        }
    }

    /// <summary>
    /// Player HP is tested first, so if both reach zero the player loses. HP is clamped to 0 before
    /// the GUI refresh, both figures play their end poses, and the result screen follows 2 seconds
    /// later.
    /// </summary>
    void Check_Victory()
    {
        if (PVPDataManager.m_nPlayerHP > 0)
        {
            if (PVPDataManager.m_nEnemyHP <= 0)
            {
                PVPDataManager.m_nEnemyHP = 0;
                DataManager.Update_GUI();
                m_cPlayer_Object.Req_Action(Enum.ACTION.ACT_VICTORY);
                m_cEnemy_Object.Req_Action(Enum.ACTION.ACT_DEFEAT);
                m_cPVPGUI_Ctrl.Req_Fight_End();

                Invoke("Invoke_Victory", 2f);
            }
        }
        else
        {
            PVPDataManager.m_nPlayerHP = 0;
            DataManager.Update_GUI();
            m_cPlayer_Object.Req_Action(Enum.ACTION.ACT_DEFEAT);
            m_cEnemy_Object.Req_Action(Enum.ACTION.ACT_VICTORY);
            m_cPVPGUI_Ctrl.Req_Fight_End();

            Invoke("Invoke_Defeat", 2f);
        }
    }

    /// <summary>
    /// CancelInvoke runs first so the AI loops and any other pending result call stop before
    /// rewards are given.
    /// </summary>
    void PvP_Victory()
    {
        CancelInvoke();

        if (m_bBoss == true)
        {
            // 보스 도전 승리.
            DataManager.Update_GoldPoint(Table_Data.m_lstBossStage[1].nGold);
            DataManager.Update_AbrasivePoint(Table_Data.m_lstBossStage[1].nAbresive);

            DataManager.ReaderBoard.Readerboard_Boss++;

            // Raises the boss unlock to 2 but never lowers a higher value.
            if( DataManager.UnLock.BossIDX < 2 )
                DataManager.UnLock.BossIDX = 2;

            m_cPVPGUI_Ctrl.Req_Stage_Over(Table_Data.m_lstBossStage[1].nGold, Table_Data.m_lstBossStage[1].nAbresive, 1, true);   
        }
        else
        {
            m_cPVPGUI_Ctrl.Req_Fight_Result(true);

            DataManager.ReaderBoard.Readerboard_PVP++;
        }

        DataManager.Update_GUI();
    }

    void PvP_Defeat()
    {
        CancelInvoke();

        if (m_bBoss == true)
        {
            m_cPVPGUI_Ctrl.Req_Stage_Over(0, 0, 1, false);
        }
        else
        {
            m_cPVPGUI_Ctrl.Req_Fight_Result(false);
        }
        
        DataManager.Update_GUI();
    }

    void Invoke_Victory()
    {
        PvP_Victory();
    }

    void Invoke_Defeat()
    {
        PvP_Defeat();
    }

    /// <summary>
    /// Runs on each movement tick. Forward walking turns into NONE once the gap falls below
    /// MOVE_DIST, and backward walking turns into NONE at the back bound. The tick keeps running,
    /// so walking resumes if the gap or position allows it again.
    /// </summary>
    void Invoke_PlayerMoveAction()
    {
        switch (m_nPlayerAction)
        {
            case Enum.ACTION.ACT_MOVE_FORWARD:
                if (Check_ForwardDistance() == true)
                    m_cPlayer_Object.Req_Action(Enum.ACTION.ACT_MOVE_FORWARD);
                else
                    m_cPlayer_Object.Req_Action(Enum.ACTION.NONE);

                break;
            case Enum.ACTION.ACT_MOVE_BACKWARD:
                if (Check_BackBound_Player() == true)
                    m_cPlayer_Object.Req_Action(Enum.ACTION.ACT_MOVE_BACKWARD);
                else
                    m_cPlayer_Object.Req_Action(Enum.ACTION.NONE);

                break;
        }

        Camera_Walk();
    }

    /// <summary>
    /// Mirrors the player tick, using the enemy's back bound at +MOVE_BOUND.
    /// </summary>
    void Invoke_EnemyMoveAction()
    {
        switch (m_nEnemyAction)
        {
            case Enum.ACTION.ACT_MOVE_FORWARD:
                if (Check_ForwardDistance() == true)
                    m_cEnemy_Object.Req_Action(Enum.ACTION.ACT_MOVE_FORWARD);
                else
                    m_cEnemy_Object.Req_Action(Enum.ACTION.NONE);

                break;
            case Enum.ACTION.ACT_MOVE_BACKWARD:
                if (Check_BackBound_Enemy() == true)
                    m_cEnemy_Object.Req_Action(Enum.ACTION.ACT_MOVE_BACKWARD);
                else
                    m_cEnemy_Object.Req_Action(Enum.ACTION.NONE);

                break;
        }

        Camera_Walk();
    }

    // Auto AI
    void Invoke_AutoMove()
    {
        int nValue = Random.RandomRange(0, 2);

        // enemy
        if (nValue == 0)
        {
            if (Check_BackBound_Enemy() == true)
            {
                Req_EnermyAction(Enum.ACTION.ACT_MOVE_BACKWARD);
            }
            else
            {
                Req_EnermyAction(Enum.ACTION.ACT_MOVE_FORWARD);
            }
            
            Invoke("Invoke_AutoMove", 0.3f);
        }
        else
        {
            if (Check_ForwardDistance() == true)
            {
                Req_EnermyAction(Enum.ACTION.ACT_MOVE_FORWARD);
            }
            else
            {
                Req_EnermyAction(Enum.ACTION.ACT_MOVE_BACKWARD);
            }
            
            Invoke("Invoke_AutoMove", 0.3f);
        }
    }

    /// <summary>
    /// Acts only within ATTACK_DIST. A roll of 0–99 gives defense for 0–29 (30%), attack for 30–79
    /// (50%) and heavy attack for 80–99 (20%). An accepted action waits 0.3, 0.7 or 1.1 s
    /// respectively; if out of range or refused, it retries after 0.02 s.
    /// </summary>
    void Invoke_AutoAttack()
    {
        if (Check_AttackDistance() == true)
        {
            int nValue = Random.RandomRange(0, 100);

            if (nValue < 30)
            {
                if (Req_EnermyAction(Enum.ACTION.ACT_DEFENSE) == true)
                {
                    // Defense also stopped the walk, so the pending move is replaced to resume
                    // movement 0.3 s later without queuing two move loops.
                    CancelInvoke("Invoke_AutoMove");
                    Invoke("Invoke_AutoMove", 0.3f);
                    Invoke("Invoke_AutoAttack", 0.3f);
                    return;
                }
            }
            else if (nValue >= 30 && nValue < 80)
            {
                if (Req_EnermyAction(Enum.ACTION.ACT_ATTACK) == true)
                {
                    Invoke("Invoke_AutoAttack", 0.7f);
                    return;
                }
            }
            else if (nValue >= 80 && nValue < 100)
            {
                if (Req_EnermyAction(Enum.ACTION.ACT_HEAVY_ATTACK) == true)
                {
                    Invoke("Invoke_AutoAttack", 1.1f);
                    return;
                }
            }
        }

        Invoke("Invoke_AutoAttack", 0.02f);
    }
}
