/*
 * Handles forging on the sword screen. Each tap, or each auto-forge cooldown, hands one to three
 * hammer hits to Hammer_Hit, which rolls success against the forge rate and adds sword EXP through
 * DataManager. When that reports a level-up, it refreshes the sprite, shows the sword info view
 * and saves. Effects, sounds and fever gold appear only in the SWORD_UPGRADE state, so auto hits
 * elsewhere still give EXP silently. UpdateInput must run each frame because it also steps the
 * shake started by Req_HitHammer_Effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class SwordUpgrade_Ctrl : MonoBehaviour
{
    [Header("Instance")]
    public static SwordUpgrade_Ctrl instance;

    [Header("Reperence Class")]
    public EffectManager m_cEffectManager;
    public Sound_Manager m_cSound_Manager;
    public ObjectViewGUI_Ctrl m_cObjectViewGUI_Ctrl;
    public FeverGem_Ctrl m_cFeverGem_Ctrl;
    public SwordGUI_Ctrl m_SwordGUI_Ctrl;

    [Header("Game Object")]
    public SpriteRenderer m_spSword;
    public SpriteRenderer m_spSword_Buf_Effect;

    /// <summary>
    /// Rest position of the sword, restored by the shake on every third step.
    /// </summary>
    Vector3 m_vecSword;
    /// <summary>
    /// Effect spawn points: indices 0–5 are for successful hits, 6 and 7 for failed ones.
    /// </summary>
    List<Vector3> m_lstHammerVector;
    
    /// <summary>
    /// Remaining shake steps; -1 means no shake is running.
    /// </summary>
    int m_nShakeCnt;
    /// <summary>
    /// Marks a level-up earned during jewel time whose popup has not been shown yet.
    /// </summary>
    bool m_bSwordLevelUp;

    public void Initialize()
    {
        // The first instance to initialize keeps the static slot; later ones do not replace it.
        if (instance == null)
            instance = this;

        m_cFeverGem_Ctrl.Initialize(m_spSword.transform.position);

        m_lstHammerVector = new List<Vector3>();
        m_lstHammerVector.Add(new Vector3(-0.960f, 0.770f));
        m_lstHammerVector.Add(new Vector3(-1.290f, 0.480f));
        m_lstHammerVector.Add(new Vector3(-1.530f, 0.120f));
        m_lstHammerVector.Add(new Vector3(-1.820f, -0.2f));
        m_lstHammerVector.Add(new Vector3(-2.110f, -0.59f));
        m_lstHammerVector.Add(new Vector3(-2.390f, -0.99f));
        m_lstHammerVector.Add(new Vector3(-2.572f, -2.408f));    // 패배 오른쪽
        m_lstHammerVector.Add(new Vector3(-1.27f, -2.140f));       // 패배 왼쪽

        m_nShakeCnt = -1;

        m_vecSword = m_spSword.transform.localPosition;
        m_spSword_Buf_Effect.gameObject.SetActive(false);

        gameObject.SetActive(false);
    }

    public void Init_Reload()
    {
        Change_SwordImage();
    }

    public void UpdateInput()
    {
        // Shake steps run before any early return, so the animation continues while input is
        // blocked or diverted to jewel time.
        Sword_Hit_Effect();

        if (DataManager.m_bJewelTime == true)
        {
            m_cFeverGem_Ctrl.Req_Check_FeverJewelTime();
            return;
        }

        // Touches are ignored while a widget tagged GUI is hovered, or while a page is open and
        // anything is hovered.
        if (UICamera.hoveredObject != null)
        {
            if (UICamera.hoveredObject.gameObject.tag == "GUI" || DataManager.m_nPageGUI != Enum.PAGE_GUI.NONE )
                return;
        }

        int nTouchCnt = Input.touches.Length;

        // At most the first three touches are read each frame, so one frame can forge up to three
        // times.
        if (nTouchCnt > 3) // CheckPoint
            nTouchCnt = 3;

        for (int i = 0; i < nTouchCnt; i++)
        {
            if (Input.touches[i].phase == TouchPhase.Began)
            {
                DataManager.Update_SWORD_Fever();
                m_SwordGUI_Ctrl.Req_Activate_ReviewWnd();

                // While the EXP buff has seconds left, each tap becomes a double hit.
                if (DataManager.Cool_Time.nExp_Buff_Sec > 0)
                    Sword_Upgrade(Enum.SWORD_UPGRADE.EXP_BUF);
                else
                    Sword_Upgrade(Enum.SWORD_UPGRADE.NORMAL);

                DataManager.Quest_List.m_arrQuestValue[(int)Enum.QUEST_VALUE.FORGE] += 1;
                DataManager.Quest_List.m_arrQuestValue[(int)Enum.QUEST_VALUE.FORGE_2] += 1;
                DataManager.Quest_List.m_arrQuestValue[(int)Enum.QUEST_VALUE.FORGE_3] += 1;
                GooglePlayManager.instance.Req_Update_Achievement();

                DataManager.ReaderBoard.Readerboard_Sword++;
            }
        }
    }

    /// <summary>
    /// Fires only when the auto-forge buff is on, its interval is positive and the cooldown has
    /// reached zero. The cooldown is reloaded to the interval before the triple hit.
    /// </summary>
    public void Update_Auto_Skill()
    {
        if (DataManager.Skill_Buff_State.bAuto_Forge_Buff == true &&
            DataManager.Skill_Increase_Value.nAuto_Forge_Time > 0 &&
            DataManager.Cool_Time.nAuto_Forge_Sec <= 0)
        {
            DataManager.Cool_Time.nAuto_Forge_Sec = DataManager.Skill_Increase_Value.nAuto_Forge_Time;

            Sword_Upgrade(Enum.SWORD_UPGRADE.AUTO);
        }
    }

    public void Req_Activate_Ctrl()
    {
        Change_SwordImage();
        gameObject.SetActive(true);
    }

    public void Req_Deactivate_Ctrl()
    {
        m_cEffectManager.Req_DestroyAllEffect();
        gameObject.SetActive(false);
    }

    public void Req_HitHammer_Effect()
    {
        // A count of 6 starts a seven-step shake, counting 6 down to 0.
        m_nShakeCnt = 6;
    }

    public void Req_Sword_LevelUp()
    {
        DataManager.Update_SWORD_LEVELUP();

        m_cObjectViewGUI_Ctrl.Req_Activate_Ctrl(DataManager.Sword_Value.strSwordName, "Image/Game/SWORD/" + DataManager.Sword_Value.nLevel, Enum.LIBRARY.SWORD);
        m_cObjectViewGUI_Ctrl.Req_Set_SwordInfo(DataManager.Sword_Value.nSword_Damage,
                                                       DataManager.Sword_Value.fSword_Stamina,
                                                       DataManager.Sword_Value.nSword_Critical_Dmg,
                                                       DataManager.Sword_Value.fSword_Critical_Rate);
        Change_SwordImage();

        SaveManager.SaveData_All();
    }

    /// <summary>
    /// Adds jewel EXP. A level-up updates the sprite and saves at once, but the info popup waits
    /// until jewel time has ended and the sword screen is active. m_bSwordLevelUp carries the popup
    /// to the next hit that meets both conditions.
    /// </summary>
    public void Req_Sword_JewelHit(int nEXP)
    {
        if (DataManager.Update_SWORD_EXP(nEXP) == true)
        {
            m_bSwordLevelUp = true;

            Change_SwordImage();
            AdbrixManager.Instance.Report_Sword_Level(DataManager.Sword_Value.nLevel);
            SaveManager.SaveData_All();
        }

        if (DataManager.m_bJewelTime == false)
        {
            if(m_bSwordLevelUp == true)
            {
                if(DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
                {
                    m_bSwordLevelUp = false;

                    m_cObjectViewGUI_Ctrl.Req_Activate_Ctrl(DataManager.Sword_Value.strSwordName, "Image/Game/SWORD/" + DataManager.Sword_Value.nLevel, Enum.LIBRARY.SWORD);
                    m_cObjectViewGUI_Ctrl.Req_Set_SwordInfo(DataManager.Sword_Value.nSword_Damage, DataManager.Sword_Value.fSword_Stamina, DataManager.Sword_Value.nSword_Critical_Dmg, DataManager.Sword_Value.fSword_Critical_Rate);
                }
            }
        }
    }

    void Change_SwordImage()
    {
        m_spSword.sprite = Resources.Load<Sprite>("Image/Game/SWORD/" + DataManager.Sword_Value.nLevel);
        // The buff template uses the same sprite, so clones made by Sword_Buf_Hit_Effect match the
        // current level.
        m_spSword_Buf_Effect.sprite = Resources.Load<Sprite>("Image/Game/SWORD/" + DataManager.Sword_Value.nLevel);
    }

    /// <summary>
    /// NORMAL hits once now; EXP_BUF hits twice, at 0 and 0.1 s; AUTO hits three times, at 0, 0.1
    /// and 0.2 s. The buff effect is spawned once per call, not once per hit.
    /// </summary>
    void Sword_Upgrade(Enum.SWORD_UPGRADE nKind)
    {
        switch (nKind)
        {
            case Enum.SWORD_UPGRADE.NORMAL:
                Hammer_Hit();
                break;
            case Enum.SWORD_UPGRADE.EXP_BUF:
                for (int i = 0; i < 2; ++i)
                {
                    float fTime = 0.1f * i;
                    Invoke("Hammer_Hit", fTime);
                }
                break;
            case Enum.SWORD_UPGRADE.AUTO:
                for(int i = 0; i < 3; ++i)
                {
                    float fTime = 0.1f * i;
                    Invoke("Hammer_Hit", fTime);
                }
                break;
        }

        if (DataManager.Cool_Time.nExp_Buff_Sec > 0)
        {
            Sword_Buf_Hit_Effect();
        }

    }

    void Hammer_Hit()
    {
        // The roll covers 0 up to just under 100.1, and the index 0–5 picks one of the success
        // spots.
        float fValue    = Random.RandomRange(0.0f, 100.1f);
        int   nPosIndex = Random.RandomRange(0, 6);

        // A hit succeeds when the roll is below the forge rate, so a rate of 60 passes a roll of
        // 59.9 and fails 60.0. Any remaining EXP buff time makes every hit succeed.
        if (fValue < DataManager.Skill_Increase_Value.nSword_Forge_Rate || DataManager.Cool_Time.nExp_Buff_Sec > 0 )
        {
            // True from Update_SWORD_EXP means the sword levelled up.
            if (DataManager.Update_SWORD_EXP() == true)
            {
                if (DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
                {
                    m_cObjectViewGUI_Ctrl.Req_Activate_Ctrl(DataManager.Sword_Value.strSwordName, "Image/Game/SWORD/" + DataManager.Sword_Value.nLevel, Enum.LIBRARY.SWORD);
                    m_cObjectViewGUI_Ctrl.Req_Set_SwordInfo(DataManager.Sword_Value.nSword_Damage,
                                                   DataManager.Sword_Value.fSword_Stamina,
                                                   DataManager.Sword_Value.nSword_Critical_Dmg,
                                                   DataManager.Sword_Value.fSword_Critical_Rate);
                }

                Change_SwordImage();

                AdbrixManager.Instance.Report_Sword_Level(DataManager.Sword_Value.nLevel);
                SaveManager.SaveData_All();
            }

            if (DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
            {
                if (DataManager.Cool_Time.nExp_Buff_Sec > 0)
                {
                    m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.HAMMER_SUCCESS_BUF, m_lstHammerVector[nPosIndex]);
                }
                else
                {
                    if (AddOnDataManager.bEXP_HAMMER == true)
                        m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.HAMMER_SUCCESS_SHOP, m_lstHammerVector[nPosIndex]);
                    else
                        m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.HAMMER_SUCCESS, m_lstHammerVector[nPosIndex]);
                }

                // Fever time adds 20 gold per successful hit, but only on the sword screen.
                if (DataManager.m_bFeverTime == true)
                {
                    DataManager.Update_GoldPoint(20);
                }

                m_cSound_Manager.Req_Play_Sound(Enum.SOUND.HAMMER_SUCCESS);
            }
        }
        else
        {
            if (DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
            {
                // Failed hits use one of the two spots at index 6 or 7.
                int nFailPosIndex = Random.RandomRange(6, 8);

                if (AddOnDataManager.bEXP_HAMMER == true)
                    m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.HAMMER_FAIL_SHOP, m_lstHammerVector[nFailPosIndex]);
                else
                    m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.HAMMER_FAIL, m_lstHammerVector[nFailPosIndex]);

                m_cSound_Manager.Req_Play_Sound(Enum.SOUND.HAMMER_FAIL);
            }
        }
    }

    /// <summary>
    /// Steps the shake once per call, choosing by count mod 3: 0 puts the sword at rest in white, 1
    /// shifts it left and down with one tint, and 2 shifts it right and up with another. From 6 the
    /// order is rest, right, left, rest, right, left, rest, so it always ends at rest in white.
    /// </summary>
    void Sword_Hit_Effect()
    {
        if (DataManager.m_nGameState != DataManager.GAME_STATE.SWORD_UPGRADE)
            return;

        if (m_nShakeCnt < 0)
            return;

        Vector3 vecPos;
        vecPos = new Vector3();
        Color colorWidget = Color.white;

        int nRest = m_nShakeCnt % 3;

        if (nRest == 0)
        {
            vecPos = m_vecSword;
        }
        else if (nRest == 1)
        {
            colorWidget = DataManager.hexToColor("F96C00FF", false);
            vecPos = new Vector3(m_vecSword.x - 0.03f, m_vecSword.y - 0.01f, m_vecSword.z);
        }
        else if (nRest == 2)
        {
            colorWidget = DataManager.hexToColor("FF0000FF", false);
            vecPos = new Vector3(m_vecSword.x + 0.03f, m_vecSword.y + 0.01f, m_vecSword.z);
        }

        m_spSword.transform.localPosition = vecPos;
        m_spSword.color = colorWidget;

        --m_nShakeCnt;
    }

    void Sword_Buf_Hit_Effect()
    {
        if (DataManager.m_nGameState != DataManager.GAME_STATE.SWORD_UPGRADE)
            return;

        // Clones the hidden template under this object and shows the clone; the template itself
        // stays inactive.
        GameObject Buffeffect = GameObject.Instantiate(m_spSword_Buf_Effect.gameObject);
        Buffeffect.transform.parent = transform;
        Buffeffect.SetActive(true);
    }
}
