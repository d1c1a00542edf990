/*
 * Drives the overlay of the hunting screen: the quit confirm dialog, the stage result window, the
 * first-hunt rule message and a shaking stamina gauge. Initialize localises the labels, caches the
 * gauge's resting position and hides the object. Req_Activate_Ctrl resets the windows and shows
 * it, and Req_Deactivate_Ctrl hides it again. The dialog handlers set DataManager.m_bStopAttack
 * and the auto-hunt buff flag together, pausing combat while a window is open. Timed behaviour
 * uses MonoBehaviour Invoke: the result window closes itself after 5 seconds, and the shake runs
 * as a repeating invoke.
 */
using UnityEngine;

public class HuntGUI_Ctrl : MonoBehaviour {

    [Header("Reperence Class")]
    public GUIManager m_cGUIManager;
    public Hunt_Ctrl m_cHuntCtrl;

    [Header("Object")]
    public GameObject m_objHP_Org;
    public GameObject m_objWnd_StageOver;             //Stage Clear 창
    public GameObject m_objWnd_StageClose;            //즉시 보상 윈도우
    public GameObject m_objMsg_Rule;      //사냥 랭킹 설명 메세지
    public GameObject m_objMsg_BtnDone;   //사냥 랭킹 설명 메세지 확인버튼
    public GameObject m_objStamina;
    public GameObject m_objStaminaEffect;

    [Header("GUI")]
    public UIButton m_BtnMain;          //메인버튼
    public UILabel m_LbLastStageNum;    //마지막 스테이지
    public UILabel m_LbHuntCnt;         //사냥한 몬스터 수
    public UILabel m_LbGoldCnt;         //얻은 원소
    public UILabel m_LbAbrasiveCnt;     //얻은 재료
    public UILabel m_LbTime;            //걸린 시간

    [Header("Language Label")]
    public UILabel m_LbMsgQuit;         //Quit메시지
    public UILabel m_LbBattleEnd;       //전투종료버튼
    public UILabel m_LbDragScript;      //드래그해 주세요
    public UILabel m_LbRangeScript;     //날의 범위 내에
    public UILabel m_LbBtnOK;           //OK
    public UILabel m_LbBtnNo;           //No
    public UILabel m_LbBtnDone;         //확인
    public UILabel m_LbBtnClose;        //닫기
    public UILabel m_LbBtnQuit;         //나가기
    public UILabel m_LbStamina;         //내구도

    /// <summary>
    /// Remaining shake steps; the repeating effect counts it down and stops once it drops below 0.
    /// </summary>
    private int m_nShakeCnt = 0;        //흔드는 횟수
    /// <summary>
    /// Every shake step is an offset from this resting position.
    /// </summary>
    private Vector3 m_vecStaminaPos;    //스테미나 원래 위치


    public void Initialize() {
        m_nShakeCnt = 0;                                
        m_objStaminaEffect.SetActive(false);            
        // Captured here, before any shake has moved the gauge, so the offsets are never taken from
        // a displaced position.
        m_vecStaminaPos = m_objStamina.transform.localPosition;
        m_objMsg_Rule.SetActive(false);                 //Rule메세지창 꺼놓기
        m_objHP_Org.SetActive(false);
        Init_Language();
        // The object starts hidden; Req_Activate_Ctrl is what shows it.
        this.gameObject.SetActive(false);
    }

    private void Init_Language() {
        m_LbDragScript.text = Language_Data.Req_Get_Language_GUI("ID_HUNT_DRAG_SCRIPT");
        m_LbRangeScript.text = Language_Data.Req_Get_Language_GUI("ID_HUNT_RANGE_SCRIPT");
        m_LbMsgQuit.text = Language_Data.Req_Get_Language_GUI("ID_WND_BATTLE_QUIT");
        m_LbBattleEnd.text = Language_Data.Req_Get_Language_GUI("ID_BATTLE_END");
        // The quit button and the battle-end button share one text key.
        m_LbBtnQuit.text = Language_Data.Req_Get_Language_GUI("ID_BATTLE_END");
        m_LbBtnOK.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_OK");
        m_LbBtnNo.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_NO");
        m_LbBtnDone.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_DONE");
        m_LbBtnClose.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_QUIT");
        m_LbStamina.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_STAMINA");
    }

    public void Req_Activate_Ctrl() {   //활성화

        // Clears any leftover shake and hides both windows, so a new hunt never opens with a
        // previous result or dialog showing.
        m_nShakeCnt = 0;
        m_objStaminaEffect.SetActive(false);
        m_objWnd_StageOver.SetActive(false);
        m_objWnd_StageClose.SetActive(false);

        if (DataManager.UnLock.MonsterIDX < 0) {        //최초 1회 사냥 시작시
            // On the first hunt the rest button stays disabled and the rule message's confirm
            // button stays hidden until Evt_Enemy_Dead shows it, so the player sees the rules
            // through at least one kill.
            m_BtnMain.isEnabled = false;
            m_objMsg_Rule.SetActive(true);
            m_objMsg_BtnDone.SetActive(false);
        }
        else {      //최초 1회가 아니면
            m_BtnMain.isEnabled = true;
            m_objMsg_Rule.SetActive(false);
        }

        // Each activation resumes combat and refills the auto-hunt timer from the skill-derived
        // duration.
        DataManager.m_bStopAttack = false;
        DataManager.Cool_Time.nAuto_Hunt_Sec = DataManager.Skill_Increase_Value.nAuto_Hunt_Time;
        this.gameObject.SetActive(true);
    }

    public void Req_Deactivate_Ctrl() {     //비활성화
        Deactivate_Ctrl();
    }

    public void Req_Stage_Over(int HuntCnt, int GoldCnt, int AbrasiveCnt, float time) { //스테이지 클리어시 스테이지 클리어 창 띄우기
        m_LbLastStageNum.text = Language_Data.Req_Get_Language_GUI("ID_STAGE_OVER") + ": " + (DataManager.m_nHunt_StageNum+1).ToString();
        m_LbHuntCnt.text = Language_Data.Req_Get_Language_GUI("ID_HUNTED_ENEMY") + ": " + HuntCnt.ToString();
        m_LbGoldCnt.text = Language_Data.Req_Get_Language_GUI("ID_GOT_GOLD") + ": " + GoldCnt.ToString();
        m_LbAbrasiveCnt.text = Language_Data.Req_Get_Language_GUI("ID_GOT_ABRASIVE") + ": " + AbrasiveCnt.ToString();
        m_LbTime.text = Language_Data.Req_Get_Language_GUI("ID_HUNT_TIME") + ": " + time.ToString("N1") + "sec";
        // Attacks stop and the rest button is disabled, so the quit dialog cannot be opened over
        // the result window.
        m_BtnMain.isEnabled = false;
        DataManager.m_bStopAttack = true;

        m_objWnd_StageOver.SetActive(true);
        m_objWnd_StageClose.SetActive(false);
        // Cleared here and set again by the OK handler when leaving the screen.
        DataManager.Skill_Buff_State.bAuto_Hunt_Buff = false;
        // Closes through the same OK path after 5 seconds; a manual OK first cancels this pending
        // call, so it runs only once.
        Invoke("Invoke_Auto_Close",5f);

        // Reports the one-based stage number, matching the label above.
        AdbrixManager.Instance.Report_Clear_Stage(DataManager.m_nHunt_StageNum+1);
    }

    public void Req_BackKey() {     //Back버튼 누르면
        // Back with no window open brings up the quit dialog, as the rest button would, so not while
        // that button is disabled; with the dialog open it acts as No; on the result window it acts
        // as OK. The quit dialog is checked first.
        if(!m_objWnd_StageClose.active && !m_objWnd_StageOver.active && m_BtnMain.isEnabled){
            Evt_Btn_StageClose();
        }
        else if(m_objWnd_StageClose.active){
            Evt_Btn_StageClose_No();
        }
        else if(m_objWnd_StageOver.active){
            Evt_Btn_StageClose_OK();
        }
    }

    public void Req_Stamina_Effect() {  //내구도 흔들기
        // Six steps, counting 6 down to 0 at 0.03 s each. Any running shake is cancelled first, so
        // this method never stacks two repeating invokes and the count restarts from 6.
        m_nShakeCnt = 6;
        m_objStaminaEffect.SetActive(false);
        CancelInvoke("Invoke_Sword_Stamina_Effect");
        InvokeRepeating("Invoke_Sword_Stamina_Effect",0f,0.03f);
    }

    public void Evt_Enemy_Dead() {
        // Only while the rule message is showing does a kill reveal its confirm button.
        if (m_objMsg_Rule.active) {
            m_objMsg_BtnDone.SetActive(true);
        }
    }

    public void Evt_Btn_StageClose() { //휴식버튼 누르면
        m_objWnd_StageClose.SetActive(true);
        // Opening the quit dialog pauses attacks and the auto-hunt buff; the No handler restores
        // both.
        DataManager.m_bStopAttack = true;
        DataManager.Skill_Buff_State.bAuto_Hunt_Buff = false;
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    public void Evt_Btn_StageClose_No() {  //NO버튼 누르면
        m_objWnd_StageClose.SetActive(false);
        DataManager.m_bStopAttack = false;
        DataManager.Skill_Buff_State.bAuto_Hunt_Buff = true;
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    public void Evt_Btn_StageClose_OK() {  //OK버튼 누르면
        // Without arguments this cancels every pending invoke on this component, including the
        // 5-second auto close and a running stamina shake.
        CancelInvoke();                 //scheduler를 파괴
        // Returns to the sword upgrade screen, restores the auto-hunt buff cleared on stage over
        // or rest, then saves all data.
        m_cGUIManager.Req_Activate_Sword_Upgrade();
        DataManager.Skill_Buff_State.bAuto_Hunt_Buff = true;
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
        SaveManager.SaveData_All();
    }

    public void Evt_Btn_Rule_OK() {
        // Dismissing the rules enables the rest button that was held disabled on the first hunt.
        m_BtnMain.isEnabled = true;
        m_objMsg_Rule.SetActive(false);
    }
        
    private void Deactivate_Ctrl() {              //비활성화
        // Resets the shake and cancels this component's pending invokes, so a hidden screen keeps
        // none running.
        m_nShakeCnt = 0;
        m_objStaminaEffect.SetActive(false);
        CancelInvoke();          //scheduler를 파괴
        this.gameObject.SetActive(false);
    }

    private void Invoke_Auto_Close() {      //5초후 자동 OK
        Evt_Btn_StageClose_OK();
    }

    private void Invoke_Sword_Stamina_Effect() {        //스테미나 부족시 스테미나창 흔들기
        // Steps only in the HUNT state; in other states each tick does nothing until the invoke is
        // cancelled.
        if (DataManager.m_nGameState == DataManager.GAME_STATE.HUNT){
            if(m_nShakeCnt < 0){        //멈추는 조건
                m_objStaminaEffect.SetActive(false);
                CancelInvoke("Invoke_Sword_Stamina_Effect");
                return;
            }
            Vector3 vecStaminaPos = new Vector3();
            Color color = Color.white;

            // The step follows m_nShakeCnt % 3. At 0 the gauge rests at its cached position with
            // the effect hidden. At 2 it moves by (+3.03, +3.01), and at 1 by (-3.03, -3.01) with
            // the effect shown. From 6 the order is rest, plus, minus, rest, plus, minus, rest,
            // then -1 stops it, so the gauge ends at rest.
            if((m_nShakeCnt%3) == 0){
                vecStaminaPos = m_vecStaminaPos;
                m_objStaminaEffect.SetActive(false);
            }
            else if((m_nShakeCnt%3) == 1){
                m_objStaminaEffect.SetActive(true);
                color = Color.red;
                vecStaminaPos = new Vector3(m_vecStaminaPos.x - 3.03f, m_vecStaminaPos.y - 3.01f, m_vecStaminaPos.z);
            }
            else if((m_nShakeCnt%3) == 2){
                m_objStaminaEffect.SetActive(false);
                color = Color.red;
                vecStaminaPos = new Vector3(m_vecStaminaPos.x + 3.03f, m_vecStaminaPos.y + 3.01f, m_vecStaminaPos.z);
            }
            
            m_objStamina.transform.localPosition = vecStaminaPos;
            // The decrement comes after the move, so count 0 still performs the final rest step
            // before the next tick stops.
            m_nShakeCnt--;
        }
    }
}
