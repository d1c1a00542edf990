/*
 * Refreshes the labels, sliders and buttons of each game screen from static state held in
 * DataManager and PVPDataManager. Initialize passes this component to
 * DataManager.Init_GUI_UpdateCtrl. Req_Update_GUI picks one screen updater by
 * DataManager.m_nGameState and then always refreshes the gold and mineral counters. Update runs
 * separately every frame and only animates the fever gauge of the sword upgrade screen, flashing
 * it while fever time is on.
 */
using UnityEngine;

public class GUI_Update_Ctrl : MonoBehaviour {

    [Header("Main_GUI_Ctrl")]
    public UILabel m_LbGold_Point;
    public UILabel m_LbMineral_Point;

    [Header("SwordView_GUI_Ctrl")]
    public UILabel  m_LbSword_Name;
    public UILabel  m_LbSword_Level;
    public UILabel  m_LbSword_Damage;
    public UILabel  m_LbSword_Stamina;
    public UILabel  m_LbSowrd_Critical_Dmg;
    public UILabel  m_LbSowrd_Critical_Per;

    [Header("Sword_GUI_Ctrl")]
    public UISlider m_sdSword_EXP;
    public UISlider m_sdSword_Fever;
    public UILabel  m_LbSword_Fever_Exp;
    public UILabel  m_LbSword_EXP;
    public UILabel  m_LbSword_Level_2;    //화염검 업그레이드에서 레벨 보기 같이 사용
    public UILabel  m_LbSword_Dmg_Now;
    public UILabel  m_LbSword_Stamina_Now;
    public UITexture m_texFeverBack;

    [Header("GemGUI_Ctrl")]
    public UILabel  m_LbGem_Make_Count;
    public UILabel  m_LbGem_Have_Count;
    public UILabel  m_LbGem_Info;
    public UILabel  m_LbDamage_Bonus;
    public UILabel  m_LbCritical_Bonus;
    public UILabel  m_LbRate_Bonus;
    public UIButton m_btnGemMake;

    [Header("Hunt_Ctrl")]
    public UILabel m_LbStage;
    public UILabel m_LbDamage;
    public UILabel m_LbStamina;
    public UISlider m_SdStamina;

    [Header("Boss_Ctrl")]
    public UISlider m_sdStamina;
    public UISlider m_sdBossHP;
    public UILabel m_LbBossHP;

    [Header("PvPGUI_Ctrl")]
    public UILabel  m_lbPlayerHP;
    public UILabel  m_lbEnemyHP;
    public UILabel  m_lbPlayerDmg;
    public UILabel  m_lbEnemyDmg;

    public UISlider m_sdPlayerHP;
    public UISlider m_sdEnemyHP;

    /// <summary>
    /// Time.time of the last fever flash toggle; 0 means no flash since fever ended, so the first
    /// fever frame (once Time.time passes 0.1) toggles at once.
    /// </summary>
    private float m_fFlashTime = 0;      //피버타임 깜빡임용 시간

    public void Initialize() {
        // Starting from 0 makes the first fever frame flash immediately instead of waiting out a
        // stale timestamp.
        m_fFlashTime = 0f;
        DataManager.Init_GUI_UpdateCtrl(this);
    }

    public void Update() {      //강화창에서 피버타임 관련 GUI 갱신
        if (DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE) {
            if (DataManager.m_bFeverTime) {
                // During fever the gauge shows m_fFeverTime as a fraction of FEVER_TIME, e.g. 3 of
                // 10 gives 0.3; outside fever it shows accumulated fever points against FEVER_MAX
                // instead.
                m_sdSword_Fever.value = DataManager.m_fFeverTime / DataManager.FEVER_TIME;
                // Toggles at most once per 0.1 s rather than every frame, so one full white/yellow
                // cycle takes about 0.2 s, roughly five flashes a second.
                if (Time.time - m_fFlashTime > 0.1f) {
                    m_fFlashTime = Time.time;
                    if(!m_LbSword_Fever_Exp.gameObject.active) {
                        m_LbSword_Fever_Exp.gameObject.SetActive(true);
                    }
                    // The back texture's colour holds the flip state: white means this toggle
                    // switches to the highlighted yellow back and red label pair.
                    if (m_texFeverBack.color == Color.white) {
                        m_texFeverBack.color = Color.yellow;
                        m_LbSword_Fever_Exp.color = Color.red;
                    }
                    else {
                        m_texFeverBack.color = Color.white;
                        m_LbSword_Fever_Exp.color = Color.white;
                    }
                }
            }
            else {
                m_fFlashTime = 0f;      //Fever Exp깜빡임 초기화
                m_sdSword_Fever.value = DataManager.Sword_Data.fSword_Fever / DataManager.FEVER_MAX;
                // Restores plain colours only when they differ, so a flash cut off mid-toggle does
                // not leave the yellow background behind, and avoids reassigning every frame.
                if (m_texFeverBack.color != Color.white) {
                    m_texFeverBack.color = Color.white;
                    m_LbSword_Fever_Exp.color = Color.white;
                }
                if (m_LbSword_Fever_Exp.gameObject.active) {
                    m_LbSword_Fever_Exp.gameObject.SetActive(false);
                }
            }
        }
    }

    public void Req_Update_GUI() {              //전체 GUI 갱신
        // Only one screen block is refreshed. PVP and BOSS_2 share the PvP layout, and BOSS_1 and
        // BOSS_3 to BOSS_5 share the boss layout. Any other state refreshes only the currency
        // counters below.
        switch (DataManager.m_nGameState) {
            case DataManager.GAME_STATE.SWORD_UPGRADE:
                Update_Sword_GUI_Ctrl();
                break;
            case DataManager.GAME_STATE.GEM_UPGRADE:
                Update_GemGUI_Ctrl();
                break;
            case DataManager.GAME_STATE.SWORD_VIEW:
                Update_SwordView_GUI_Ctrl();
                break;
            case DataManager.GAME_STATE.PVP:
            case DataManager.GAME_STATE.BOSS_2:
                Update_PvPGUI_Ctrl();
                break;
            case DataManager.GAME_STATE.HUNT:
                Update_Hunt_Ctrl();
                break;
            case DataManager.GAME_STATE.BOSS_1:
            case DataManager.GAME_STATE.BOSS_3:
            case DataManager.GAME_STATE.BOSS_4:
            case DataManager.GAME_STATE.BOSS_5:
                Update_Boss_Ctrl();
                break;
        }
        // Runs for every state, because the gold and mineral counters sit on the main GUI rather
        // than on one screen.
        Update_Main_GUI_Ctrl();
    }

    private void Update_Main_GUI_Ctrl() {
        // The "#,###" format prints nothing for zero, so zero and negative values are written as a
        // literal "0"; 1234567 becomes "1,234,567".
        if (DataManager.Point_Data.nGold_Point > 0) {
            m_LbGold_Point.text = string.Format("{0:#,###}", DataManager.Point_Data.nGold_Point);
        }
        else {
            m_LbGold_Point.text = "0";
        }
        if (DataManager.Point_Data.nAbrasive_Point > 0) {
            m_LbMineral_Point.text = string.Format("{0:#,###}", DataManager.Point_Data.nAbrasive_Point);
        }
        else {
            m_LbMineral_Point.text = "0";
        }
    }

    private void Update_SwordView_GUI_Ctrl() {
        m_LbSword_Name.text = DataManager.Sword_Value.strSwordName;
        m_LbSword_Level.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_LEVEL") + ": " +DataManager.Sword_Value.nLevel.ToString();
        // The displayed attack is a six-part sum: base sword damage, gem bonus, the two
        // sword-increase terms and the two equipment terms. The same sum is recomputed below as
        // iAttack.
        m_LbSword_Damage.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_ATTACK") + ": " + (DataManager.Sword_Value.nSword_Damage + DataManager.Gem_Bonus.nDamage + DataManager.Sword_Increase_Value.nDamage + DataManager.Sword_Increase_Value.nExtra_Damage + DataManager.Equipment_Value.nDamage + DataManager.Equipment_Value.nExtra_Damage).ToString();
        m_LbSword_Stamina.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_STAMINA") + ": " + (DataManager.Sword_Value.fSword_Stamina + DataManager.Sword_Increase_Value.fStamina + DataManager.Sword_Increase_Value.fExtra_Stamina + DataManager.Equipment_Value.fStamina + DataManager.Equipment_Value.fExtra_Stamina).ToString();
        // The critical rate adds the same kinds of sources and shows one decimal and a percent
        // sign, e.g. 12.34 becomes "12.3%".
        m_LbSowrd_Critical_Per.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_CRITICAL_RATE") + ": " + ((DataManager.Sword_Value.fSword_Critical_Rate + DataManager.Gem_Bonus.fCritical_per + DataManager.Sword_Increase_Value.fCriticalRate + DataManager.Sword_Increase_Value.fExtra_CriticalRate + DataManager.Equipment_Value.fCriticalRate + DataManager.Equipment_Value.fExtra_CriticalRate)).ToString("N1") + "%";
        {
            int iAttack =(DataManager.Sword_Value.nSword_Damage + DataManager.Gem_Bonus.nDamage + DataManager.Sword_Increase_Value.nDamage + DataManager.Sword_Increase_Value.nExtra_Damage+DataManager.Equipment_Value.nDamage + DataManager.Equipment_Value.nExtra_Damage);
            int iCriticalDmg = (DataManager.Sword_Value.nSword_Critical_Dmg + DataManager.Gem_Bonus.nCritical_Dmg + DataManager.Sword_Increase_Value.nCriticalDmg + DataManager.Sword_Increase_Value.nExtra_CriticalDmg + DataManager.Equipment_Value.nCriticalDmg + DataManager.Equipment_Value.nExtra_CriticalDmg);
            // The critical damage label shows total attack plus total critical bonus, not the
            // bonus alone: attack 120 with critical bonus 45 shows 165.
            m_LbSowrd_Critical_Dmg.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_CRITICAL_DMG") + ": " + (iAttack + iCriticalDmg).ToString();
        }
        
    }

    private void Update_Sword_GUI_Ctrl() {
        // The ratio is current EXP over the EXP needed for the next level. For 30 of 120 the
        // slider sits at 0.25 and the label reads "EXP: 25.0 %". The float casts keep integer
        // division from truncating it to 0.
        m_sdSword_EXP.value = (float)DataManager.Sword_Data.nSword_EXP / (float)DataManager.Sword_Value.nSword_Exp_Next;
        m_LbSword_EXP.text = string.Format("EXP: {0} %", (((float)DataManager.Sword_Data.nSword_EXP / (float)DataManager.Sword_Value.nSword_Exp_Next) * 100).ToString("N1"));
        m_LbSword_Level_2.text = string.Format("LV: {0}", DataManager.Sword_Value.nLevel);
        // Unlike the sword view, these labels show only the base sword values, without gem,
        // increase or equipment bonuses.
        m_LbSword_Dmg_Now.text = string.Format("공격력: {0}", DataManager.Sword_Value.nSword_Damage);
        m_LbSword_Stamina_Now.text = string.Format("내구도: {0}",DataManager.Sword_Value.fSword_Stamina);
    }

    private void Update_GemGUI_Ctrl() {
        // Both counters read current / maximum, with the maxima taken from skill-increase values.
        m_LbGem_Make_Count.text = string.Format("{0} / {1}",DataManager.Jewel_Data.nJewel_Drop_Cnt,DataManager.Skill_Increase_Value.nDrop_Number_Max);
        m_LbGem_Have_Count.text = string.Format("{0} / {1}", DataManager.Jewel_Data.nJewel_Capacity_Cnt,DataManager.Skill_Increase_Value.nCapacity_Max);

        // The make button is enabled only while at least one drop remains. Its state is checked
        // first, so it is assigned only when it actually changes.
        if (DataManager.Jewel_Data.nJewel_Drop_Cnt <= 0) {
            if (m_btnGemMake.isEnabled) {
                m_btnGemMake.isEnabled = false;
            }
        }
        else {
            if (!m_btnGemMake.isEnabled) {
                m_btnGemMake.isEnabled = true;
            }
        }

    }

    private void Update_Hunt_Ctrl() {
        // The stage index is stored zero-based and shown one-based, so index 0 displays as stage
        // 1.
        m_LbStage.text = Language_Data.Req_Get_Language_GUI("ID_STAGE") + " " + (DataManager.m_nHunt_StageNum + 1).ToString();
        // Attack is shown as its four separate terms rather than a total, and without the
        // equipment terms the sword view adds.
        m_LbDamage.text = string.Format("공격력: {0} + {1} + {2} + {3}", DataManager.Sword_Value.nSword_Damage, DataManager.Gem_Bonus.nDamage, DataManager.Sword_Increase_Value.nDamage, DataManager.Sword_Increase_Value.nExtra_Damage);
        m_LbStamina.text = string.Format("내구도: {0}",DataManager.m_fSword_Stamina_Hunt);
        // Current hunt stamina over the maximum from Get_Stamina(); the boss screen uses the same
        // ratio for its own slider.
        m_SdStamina.value = DataManager.m_fSword_Stamina_Hunt / DataManager.Get_Stamina();
    }

    private void Update_Boss_Ctrl() {
        // The float casts keep 250 of 1000 HP from truncating to 0, giving 0.25.
        m_sdBossHP.value = (float)DataManager.m_nBossHP / (float)DataManager.m_nBossHP_MAX;
        m_LbBossHP.text = DataManager.m_nBossHP.ToString() + " / " + DataManager.m_nBossHP_MAX.ToString();
        m_sdStamina.value = DataManager.m_fSword_Stamina_Hunt / DataManager.Get_Stamina();
    }

    private void Update_PvPGUI_Ctrl() {
        // Reads PVPDataManager rather than DataManager, so the BOSS_2 state, routed here, shows
        // its HP through these PvP fields too.
        m_lbPlayerHP.text = PVPDataManager.m_nPlayerHP.ToString() + " / " + PVPDataManager.m_nPlayerHP_MAX.ToString();
        m_lbEnemyHP.text = PVPDataManager.m_nEnemyHP.ToString() + " / " + PVPDataManager.m_nEnemyHP_MAX.ToString();
        m_sdPlayerHP.value = (float)PVPDataManager.m_nPlayerHP / (float)PVPDataManager.m_nPlayerHP_MAX;
        m_sdEnemyHP.value = (float)PVPDataManager.m_nEnemyHP / (float)PVPDataManager.m_nEnemyHP_MAX;
        m_lbPlayerDmg.text = "DMG: " + PVPDataManager.m_nPlayerDamage.ToString();
        m_lbEnemyDmg.text = "DMG: " + PVPDataManager.m_nEnemyDamage.ToString();
    }


}
