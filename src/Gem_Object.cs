/*
 * Drives a single gem sprite on the gem board, covering its drop-in animation, touch dragging,
 * fitting into and removal from gem holes, merging with a matching gem, and a flight to the sword
 * that ends in its destruction. A new or released gem drifts to a random board point on a
 * repeating Invoke, and input is ignored until that drift ends. Dropping a dragged gem checks the
 * colliders under it: a hole equips it, and a gem of the same kind, level and unequipped state is
 * consumed so this one levels up through Combine_Gem. Level, kind and equip state are mirrored
 * into shared static DataManager fields for selection, unlock records, quests and GUI refresh, and
 * all animations share the m_fTime counter.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class Gem_Object : MonoBehaviour {

    public enum JEWEL_STATE
    {
        NONE    = 0,
        AUTO    = 1,
        TOUCH   = 2,
    }

    [Header("Reperence Class")]
    public ObjectViewGUI_Ctrl m_cObjectViewGUI_Ctrl;

    /// <summary>
    /// Board bounds in local units. Req_Sort_Position lays the grid out from BOUND_LEFT and
    /// BOUND_UP, Set_RandomPoint uses BOUND_UP to cap drift targets, and BOUND_UP_LIMIT caps how
    /// high a drag can go.
    /// </summary>
    private const float BOUND_LEFT              = -1.8f;
    private const float BOUND_RIGHT             = 1.8f;
    private const float BOUND_UP                = 1.8f;
    private const float BOUND_DOWN              = -2.5f;
    private const float BOUND_UP_LIMIT          = 3.4f;
    /// <summary>
    /// Number of gems in each sorted row, so Req_Sort_Position wraps to a new row every 8 indices.
    /// </summary>
    private const int SORTLINE_NUM              = 8;

    [Header("Reperence Class")]
    public Gem_Ctrl                 m_cGemCtrl;
    public GemGUI_Ctrl              m_cGemGUI_Ctrl;
    public EffectManager            m_cEffectManager;
    public Sound_Manager             m_cSound_Manager;

    [Header("Game Object")]
    public SpriteRenderer           m_spGem;

    private Enum.GEM_KIND           m_nGemKind;
    private Vector3                 m_vecStart;
    private Vector3                 m_vecDest;
    /// <summary>
    /// Animation progress shared by the drop drift and the sword flight, and also used as their
    /// Lerp factor, so it grows by 0.01 on each tick.
    /// </summary>
    private float                   m_fTime;
    /// <summary>
    /// Zero-based row in the jewel tables; the displayed level is this plus one, and it never goes
    /// past the last row of Table_Data.m_lstJEWEL_Damage.
    /// </summary>
    private int                     m_nData_IDX             = 0;
    private int                     m_nEquipedIDX           = 0;
    private float                   m_fGemBonus             = 0.0f;
    private bool                    m_bEquiped              = false;
    /// <summary>
    /// True while the drop drift runs; touch move, mouse down and mouse up all return early while
    /// it is set, so a gem cannot be grabbed in flight.
    /// </summary>
    private bool                    m_bRandomMove           = false;
    private JEWEL_STATE             m_nState                = JEWEL_STATE.NONE;

    public Enum.GEM_KIND  nGEM_KIND
    {
        get { return m_nGemKind; }
    }

    public JEWEL_STATE nSTATE
    {
        get { return m_nState; }
        set { m_nState = value; }
    }

    public int nGEM_LEVEL
    {
        // Turns the zero-based table index into the one-based level used in sprite paths and
        // reports, so index 0 is level 1.
        get { return m_nData_IDX + 1; }
    }

    public bool bEQUIPED
    {
        get { return m_bEquiped; }
    }

    public int nEQUIPED_IDX
    {
        get { return m_nEquipedIDX; }
    }

    public float fEQUIPED_BONUS
    {
        get { return m_fGemBonus; }
    }

    private Vector3 m_vecSwordPos;
    private GemHole_Object m_obj_EquipedHole = null;
    private Vector3 screenPoint;
    private Vector3 offset;
    private float m_fScale = 0.0f;

    /// <summary>
    /// Spawns a fresh gem. An nLevel of 0 or less gives level 1, and a kind of NONE picks a random
    /// kind. The gem starts at (2.25, -3.5) and drifts to a random board point, drawn at order 1000
    /// until Invoke_Move_DestPos lowers it.
    /// </summary>
    public void Initialize( Enum.GEM_KIND nGemKind, int nLevel = 0 )
    {
        m_nState = JEWEL_STATE.NONE;
        m_fTime = 0.0f;
        m_nData_IDX = 0;
        m_bEquiped = false;
        m_obj_EquipedHole = null;

        if ( nLevel > 0 )
        {
            m_nData_IDX = nLevel - 1;
        }

        m_vecStart = new Vector3( 2.25f, -3.5f, 0.0f );
        m_spGem.transform.localPosition = m_vecStart;

        if ( nGemKind == Enum.GEM_KIND.NONE )
        {
            Set_Kind();
        }
        else
        {
            m_nGemKind = nGemKind;
        }

        Set_RandomPoint();
        Set_SortOrder( 1000 );
        Load_GemImage();

        // Ticks every 0.0165 s. Because m_fTime rises by 0.01 per tick and the drift stops once it
        // passes 0.5, the drift lasts about 51 ticks, or roughly 0.85 s.
        InvokeRepeating( "Invoke_Move_DestPos", 0.0f, 0.0165f );
        gameObject.SetActive( true );

        m_cSound_Manager.Req_Play_Sound( Enum.SOUND.JEWEL_DROP );
    }

    /// <summary>
    /// Restores a gem that already exists, such as one equipped in a hole, with no drift or drop
    /// sound. nLevel is used directly minus one, so it must be at least 1. Set_Equip then finds the
    /// hole by nEquiped_IDX and fits the gem back into it.
    /// </summary>
    public void Initialize( Enum.GEM_KIND nKind, int nLevel, bool bEquiped, int nEquiped_IDX, float fEquipedBonus )
    {
        m_nState = JEWEL_STATE.NONE;
        m_fTime = 0.0f;

        m_bEquiped = bEquiped;
        m_nGemKind = nKind;
        m_nData_IDX = nLevel - 1;
        m_nEquipedIDX = nEquiped_IDX;
        m_fGemBonus = fEquipedBonus;
        m_obj_EquipedHole = null;

        m_vecStart = new Vector3( 2.25f, -3.5f, 0.0f );
        m_spGem.transform.localPosition = m_vecStart;

        Set_SortOrder( 100 );
        Load_GemImage();
        Set_Equip();

        gameObject.SetActive( true );
    }            

    public void Req_TouchDown()
    {
        // Touches over an object tagged GUI, or any touch while a GUI page is open, are dropped so
        // that taps on menus never grab a gem.
        if ( UICamera.hoveredObject != null )
        {
            if ( UICamera.hoveredObject.gameObject.tag == "GUI" || DataManager.m_nPageGUI != Enum.PAGE_GUI.NONE )
            {
                return;
            }
        }

        // Stores the gem's screen depth and the world offset between the gem and the finger, so
        // that Req_TouchMove keeps the grab point under the finger instead of snapping the gem's
        // center to it. This reads Input.touches[0], so at least one touch must be active.
        screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, screenPoint.z));

        Req_Mouse_Down();
    }

    public void Req_TouchMove()
    {
        if ( m_bEquiped == true || m_bRandomMove == true )
        {
            return;
        }

        // Reprojects the finger at the depth stored in Req_TouchDown and adds the grab offset. z
        // is forced to 0 so the gem stays on the board plane.
        Vector3 curScreenPoint = new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, screenPoint.z);
        Vector3 curPosition    = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        curPosition.z   = 0.0f;

        // Only the top edge is clamped: a drag to y = 4.0 is held at 3.4, while the other
        // directions are not limited here.
        if ( curPosition.y > BOUND_UP_LIMIT )
        {
            curPosition.y   = BOUND_UP_LIMIT;
        }

        transform.position = curPosition;
    }

    public void Req_TouchUp()
    {
        Req_Mouse_Up();
    }

    /// <summary>
    /// Called on the gem under a dropped gem. It refuses when this gem is already at the top table
    /// row, and otherwise accepts only when the kind and index match exactly and this gem is not in
    /// a hole. On success it tells Gem_Ctrl and destroys itself, and the dropped gem then levels
    /// up.
    /// </summary>
    public bool Req_Consume_Gem( Enum.GEM_KIND nKind, int DataIdx )
    {
        if ( m_nData_IDX >= Table_Data.m_lstJEWEL_Damage.Count - 1 )
        {
            return false;
        }

        if ( m_nGemKind == nKind && m_nData_IDX == DataIdx && m_bEquiped == false )
        {
            m_cGemCtrl.Evt_Destroy_Gem( this );
            Destroy( gameObject );
            return true;
        }

        return false;
    }

    public void Req_Mouse_Down()
    {
        if ( m_bRandomMove )
        {
            return;
        }

        // Clears the shared timer so that a sword flight or later drift starts from zero.
        m_fTime = 0.0f;

        Set_SortOrder( 1000 );

        // For an equipped gem, a press does not start a drag. It looks for the hole within 0.5
        // units and asks the GUI to confirm paying that hole's removal gold. Req_Remove_GemHole is
        // passed as the callback that runs if removal goes ahead.
        if ( m_bEquiped )
        {
            Collider2D[] colliders;

            colliders = Physics2D.OverlapCircleAll( transform.localPosition, 0.5f );

            if ( colliders != null )
            {
                if ( colliders.Length > 1 )
                {
                    for ( int i=0; i<colliders.Length; i++ )
                    {
                        if ( colliders[i].gameObject.tag == "GEM_HOLE" )
                        {
                            m_obj_EquipedHole = colliders[i].gameObject.GetComponent<GemHole_Object>();
                            m_cGemGUI_Ctrl.Req_Remove_GemHole( m_obj_EquipedHole.Req_Get_RemoveGold(), Req_Remove_GemHole );
                        }
                    }
                }
            }
        }

        // Only loose gems become the selected gem for the info GUI, so pressing an equipped gem
        // leaves the selection as it was.
        if ( m_bEquiped == false )
        {
            Update_Info_GUI();
        }
    }

    public void Req_Mouse_Up()
    {
        if ( m_bEquiped || m_bRandomMove )
        {
            return;
        }

        // Lowers the gem back to normal draw order once the drag ends. Level 1 gems stay at 999
        // because of Set_SortOrder.
        Set_SortOrder( 100 );

        Collider2D[] colliders;

        // Only colliders within 0.1 units of the drop point count. The gem's own collider can be
        // among the hits, which is why two or more are required and why the GEM branch skips this.
        colliders = Physics2D.OverlapCircleAll( transform.localPosition, 0.1f );

        if ( colliders != null )
        {
            if ( colliders.Length > 1 )
            {
                for ( int i=0; i<colliders.Length; i++ )
                {
                    if ( colliders[i].gameObject.tag == "GEM_HOLE")
                    {
                        GemHole_Object cHole;

                        cHole               = colliders[i].gameObject.GetComponent<GemHole_Object>();
                        // The hole decides whether it accepts this kind and index. Its answer
                        // becomes the equipped flag, so a rejected drop leaves the gem loose where
                        // it landed.
                        m_bEquiped          = cHole.Req_Equip_Gem( m_nGemKind, m_nData_IDX );

                        if ( m_bEquiped )
                        {
                            m_nEquipedIDX       = cHole.nIDX;
                            m_fGemBonus         = cHole.Req_Get_Equiped_Bonus();

                            Set_EquipAndRelease_Color( cHole.transform.position );
                            m_cGemCtrl.Evt_Update_Gem_Bonus( false );

                            m_cEffectManager.Req_Create_Effect_POS( EffectManager.EFFECT.JEWEL_EQUIP, transform.position );
                            m_cSound_Manager.Req_Play_Sound( Enum.SOUND.JEWEL_EQUIP );
                        }
                    }
                    else if ( colliders[i].gameObject.tag == "GEM" )
                    {
                        Gem_Object cGem;

                        cGem = colliders[i].gameObject.GetComponent<Gem_Object>();

                        if ( cGem == this )
                        {
                            continue;
                        }

                        // On a successful merge the other gem is already destroyed. This one
                        // levels up and stays selected, and it returns so the final call does not
                        // clear the selection.
                        if ( cGem.Req_Consume_Gem( m_nGemKind, m_nData_IDX ) == true )
                        {
                            Combine_Gem();
                            Update_Info_GUI();

                            return;
                        }
                    }
                }
            }
        }

        // Reached when the gem was dropped on nothing that merged with it, so the selection is
        // cleared (kind NONE, index -1).
        Update_Info_GUI( true );
    }

    public void Req_Combine_Gem()
    {
        Combine_Gem();
    }

    /// <summary>
    /// Confirmation callback from the hole-removal GUI. It frees the hole, turns the sprite back to
    /// white, refreshes the gem bonus, and sends the gem on a new drift to a random point, which
    /// also blocks input until the drift finishes.
    /// </summary>
    private void Req_Remove_GemHole()
    {
        if ( m_obj_EquipedHole != null )
        {
            m_obj_EquipedHole.Req_Release_Gem();
            m_bEquiped = false;
            Set_EquipAndRelease_Color( new Vector3( 0.0f, 0.0f, 0.0f ) );
            m_cGemCtrl.Evt_Update_Gem_Bonus( false );

            m_obj_EquipedHole = null;
            Set_RandomPoint();
            InvokeRepeating( "Invoke_Move_DestPos", 0.0f, 0.0165f );
            m_cSound_Manager.Req_Play_Sound( Enum.SOUND.JEWEL_DROP );
        }          
    }

    /// <summary>
    /// Places the gem in a grid with 8 per row from the top-left corner. For example, IDX 10 gives
    /// row 1 and column 2, so x = -1.8 + 0.225 + 0.9 = -0.675 and y = 1.8 - 0.43 = 1.37.
    /// </summary>
    public void Req_Sort_Position( int IDX )
    {
        float fSizeWidth        = 0.45f;
        float fSizeHeight       = 0.43f;

        int floor               = IDX / SORTLINE_NUM;
        int line                = IDX % SORTLINE_NUM;
        float fPosX             = BOUND_LEFT + (fSizeWidth / 2) + (line*fSizeWidth);
        float fPosY             = BOUND_UP - (floor*fSizeHeight);

        transform.localPosition    = new Vector3( fPosX, fPosY, 0.0f );
    }

    /// <summary>
    /// Starts the flight to the sword. The gem is placed 1.2 to 2.2 units out on the x axis and
    /// then turned around the sword point by a random 0 to 359 degrees, so it sits on a ring around
    /// the sword.
    /// </summary>
    public void Req_MoveToSword( Vector3 vecSwordPos )
    {
        if ( DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE )
        {
            m_cSound_Manager.Req_Play_Sound( Enum.SOUND.JEWEL_CONBINE );
            m_cEffectManager.Req_Create_Effect_Transform( EffectManager.EFFECT.JEWEL_COMBINE, gameObject.transform );
        }

        m_vecSwordPos = vecSwordPos;

        float fRadius   = 0.0f;
        int nAngle      = 0;

        fRadius = UnityEngine.Random.RandomRange( 1.2f, 2.2f );
        nAngle  = UnityEngine.Random.RandomRange( 0, 360 );

        Vector3 vecStartPos     = new Vector3( fRadius, 0.0f, 0.0f );

        transform.localPosition = vecStartPos;
        transform.RotateAround( m_vecSwordPos, new Vector3( 0.0f, 0.0f, 1.0f ), nAngle );

        // One random value shifts both x and y, so the landing point moves along the diagonal by
        // up to 0.7 in each axis, not anywhere within a square.
        float Randiam   = UnityEngine.Random.RandomRange( -0.7f, 0.7f );
        float fPosX     = m_vecSwordPos.x + Randiam;
        float fPosY     = m_vecSwordPos.y + Randiam;

        m_vecSwordPos   = new Vector3( fPosX, fPosY, 0.0f );

        // The flight starts after 1.5 to 2.5 s and ticks every 0.015 to 0.025 s, so gems sent
        // together arrive at different times.
        float fTimeDelay    = UnityEngine.Random.RandomRange( 1.5f, 2.5f );
        float fTime         = UnityEngine.Random.RandomRange( 0.015f, 0.025f );

        InvokeRepeating( "Invoke_MoveToSword", fTimeDelay, fTime );
    }

    private void Set_Kind()
    {
        int nRandVal        = 0;

        // The integer overload of RandomRange excludes its maximum, so this picks 1, 2 or 3 and
        // casts it to a kind.
        nRandVal            = UnityEngine.Random.RandomRange( 1, 4 );
        m_nGemKind          = (Enum.GEM_KIND)nRandVal;
    }

    /// <summary>
    /// Loads the sprite from a folder for the kind, with the file named after the level, such as
    /// level 3 at "Image/Game/GEM/Damage/3". It then raises the unlock record, so anything that
    /// compares against that record must run before this.
    /// </summary>
    private void Load_GemImage()
    {
        switch( m_nGemKind )
        {
            case Enum.GEM_KIND.DAMAGE :
                m_spGem.sprite    = Resources.Load<Sprite>( "Image/Game/GEM/Damage/" + nGEM_LEVEL );
                break;

            case Enum.GEM_KIND.CRITICAL_DMG :
                m_spGem.sprite    = Resources.Load<Sprite>( "Image/Game/GEM/Critical_Damage/" + nGEM_LEVEL );
                break;

            case Enum.GEM_KIND.CRITICAL_RATE :
                m_spGem.sprite    = Resources.Load<Sprite>( "Image/Game/GEM/Critical_Rate/" + nGEM_LEVEL );
                break;
        }
        Update_Gem_Unlock();
    }

    private void Set_RandomPoint()
    {
        float fPosX     = 0.0f;
        float fPosY     = 0.0f;

        fPosX           = UnityEngine.Random.RandomRange( -1.5f, 1.5f );
        // Drift targets are drawn with x from -1.5 to 1.5 and y from -2.0 to 0.8, inside the board
        // bounds.
        fPosY           = UnityEngine.Random.RandomRange( -2.0f, BOUND_UP - 1.0f );

        m_vecDest       = new Vector3( fPosX, fPosY, 0.0f );
    }

    private void Set_EquipAndRelease_Color( Vector3 Pos )
    {
        // An equipped gem snaps to the hole position, draws at order 20 and turns grey. A released
        // gem only turns white again, and its position is left for the drift to change.
        if ( m_bEquiped )
        {
            Set_SortOrder( 20 );
            transform.localPosition = Pos;
            m_spGem.color = Color.grey;
        }
        else
        {
            m_spGem.color = Color.white;
        }
    }

    /// <summary>
    /// Publishes the selection to static DataManager fields and then refreshes the GUI. Release
    /// writes kind NONE and index -1 to mean nothing is selected.
    /// </summary>
    private void Update_Info_GUI( bool Release = false )
    {
        if ( Release )
        {
            DataManager.m_nGem_Sel_Kind     = Enum.GEM_KIND.NONE;
            DataManager.m_nGem_Sel_Index    = -1;
        }
        else
        {
            DataManager.m_nGem_Sel_Kind     = m_nGemKind;
            DataManager.m_nGem_Sel_Index    = m_nData_IDX;
        }

        DataManager.Update_GUI();
    }

    private void Combine_Gem()
    {
        // A gem already at the top table row does not change. Only its state is reset.
        if ( m_nData_IDX >= Table_Data.m_lstJEWEL_Damage.Count - 1 )
        {
            m_nState = JEWEL_STATE.NONE;
            return;
        }

        Set_SortOrder( 1000 );

        // Restarts a short pop animation from scale 0.2. CancelInvoke comes first so that repeated
        // merges do not stack several scale loops.
        m_fScale    = 0.2f;
        CancelInvoke( "Invoke_Scale" );
        InvokeRepeating( "Invoke_Scale", 0.0f, 0.0165f );

        // The upper bound of 100.1 lets a 100 percent rate always pass. For example, a growth rate
        // of 10 plus the 25 add-on gives 35, so a roll below 35 skips two or three levels instead
        // of one.
        float rand = UnityEngine.Random.RandomRange( 0.0f, 100.1f );
        float fRate = DataManager.Skill_Increase_Value.nGrowth_Rate + (AddOnDataManager.bJEWEL_GROWTH_RATE ? 25.0f : 0.0f);

        if ( rand < fRate )
        {
            if (AddOnDataManager.bJEWEL_GROWTH_3)
            {
                m_nData_IDX += 3;

                if (DataManager.m_nGameState == DataManager.GAME_STATE.GEM_UPGRADE)
                {
                    m_cSound_Manager.Req_Play_Sound(Enum.SOUND.JEWEL_COMBINE_DOUBLE);
                    m_cEffectManager.Req_Create_Effect_Transform(EffectManager.EFFECT.JEWEL_COMBINE_TRI, gameObject.transform);
                }
            }
            else
            {
                m_nData_IDX += 2;

                if (DataManager.m_nGameState == DataManager.GAME_STATE.GEM_UPGRADE)
                {
                    m_cSound_Manager.Req_Play_Sound(Enum.SOUND.JEWEL_COMBINE_DOUBLE);
                    m_cEffectManager.Req_Create_Effect_Transform(EffectManager.EFFECT.JEWEL_COMBINE_DOUBLE, gameObject.transform);
                }
            }

        }
        else
        {
            m_nData_IDX++;

            if ( DataManager.m_nGameState == DataManager.GAME_STATE.GEM_UPGRADE )
            {
                m_cSound_Manager.Req_Play_Sound( Enum.SOUND.JEWEL_CONBINE );
                m_cEffectManager.Req_Create_Effect_Transform( EffectManager.EFFECT.JEWEL_COMBINE, gameObject.transform );
            }
        }

        // A skip can go past the table. For example, with 20 rows and index 17, +3 gives 20, which
        // is clamped to 19.
        if ( m_nData_IDX >= Table_Data.m_lstJEWEL_Damage.Count )
        {
            m_nData_IDX = Table_Data.m_lstJEWEL_Damage.Count - 1;
        }

        if ( DataManager.m_nGameState == DataManager.GAME_STATE.GEM_UPGRADE )
        {
            switch ( m_nGemKind )
            {
                case Enum.GEM_KIND.DAMAGE :        m_cEffectManager.Req_Create_Effect( EffectManager.EFFECT.JEWEL_TABLE_RED );     break;
                case Enum.GEM_KIND.CRITICAL_DMG :  m_cEffectManager.Req_Create_Effect( EffectManager.EFFECT.JEWEL_TABLE_GREEN );   break;
                case Enum.GEM_KIND.CRITICAL_RATE : m_cEffectManager.Req_Create_Effect( EffectManager.EFFECT.JEWEL_TABLE_BLUE );    break;
            }
        }
        
        // This must run before Load_GemImage. Activate_ObjectView only shows the discovery view
        // when the new index is above the stored unlock record, and Load_GemImage raises that
        // record.
        Activate_ObjectView();
        Load_GemImage();

        // Every successful merge adds one to all three combine quest counters and to the
        // leaderboard gem count, and reports the new level.
        DataManager.Quest_List.m_arrQuestValue[(int)Enum.QUEST_VALUE.COMBINE]++;
        DataManager.Quest_List.m_arrQuestValue[(int)Enum.QUEST_VALUE.COMBINE_2]++;
        DataManager.Quest_List.m_arrQuestValue[(int)Enum.QUEST_VALUE.COMBINE_3]++;
        GooglePlayManager.instance.Req_Update_Achievement();

        DataManager.ReaderBoard.Readerboard_Gem++;
        AdbrixManager.Instance.Report_Get_Gem( nGEM_LEVEL );

        m_nState = JEWEL_STATE.NONE;
    }

    /// <summary>
    /// Level 1 gems always draw at 999, whatever order is requested. Every other level uses the
    /// given value.
    /// </summary>
    private void Set_SortOrder( int SortOrder )
    {
        if ( nGEM_LEVEL == 1 )
        {
            m_spGem.sortingOrder = 999;
        }
        else
        {
            m_spGem.sortingOrder = SortOrder;
        }
    }

    /// <summary>
    /// Used only when restoring a saved gem. It registers the gem again with the hole at its stored
    /// index and gives the hole back the saved bonus, so the hole's bonus comes from saved data
    /// rather than being taken from the hole.
    /// </summary>
    private void Set_Equip()
    {
        if ( m_bEquiped )
        {
            GemHole_Object cHole = m_cGemCtrl.Req_Get_HoleObject( m_nEquipedIDX );
            cHole.Req_Equip_Gem( m_nGemKind, m_nData_IDX );
            cHole.Req_Set_Equiped_Bonus( m_fGemBonus );

            Set_EquipAndRelease_Color( cHole.transform.position );
            m_cGemCtrl.Evt_Update_Gem_Bonus( false );
        }
    }

    /// <summary>
    /// Keeps the highest index reached for each kind. An equal or lower index leaves the record
    /// unchanged.
    /// </summary>
    private void Update_Gem_Unlock()
    {
        switch( m_nGemKind )
        {
            case Enum.GEM_KIND.DAMAGE :
                if ( m_nData_IDX > DataManager.UnLock.DamageGem_IDX )
                {
                    DataManager.UnLock.DamageGem_IDX = m_nData_IDX;
                }
                break;

            case Enum.GEM_KIND.CRITICAL_DMG :
                if ( m_nData_IDX > DataManager.UnLock.CriticalDmgGem_IDX )
                {
                    DataManager.UnLock.CriticalDmgGem_IDX = m_nData_IDX;
                }
                break;

            case Enum.GEM_KIND.CRITICAL_RATE :
                if ( m_nData_IDX > DataManager.UnLock.CriticalRateGem_IDX )
                {
                    DataManager.UnLock.CriticalRateGem_IDX = m_nData_IDX;
                }
                break;
        }
    }

    /// <summary>
    /// Shows the discovery view only the first time a kind reaches a new highest index, and only on
    /// the gem upgrade screen. It shows the level and the stat range from that kind's table row at
    /// the same index.
    /// </summary>
    private void Activate_ObjectView()
    {
        switch( m_nGemKind )
        {
            case Enum.GEM_KIND.DAMAGE :
                if ( m_nData_IDX > DataManager.UnLock.DamageGem_IDX )
                {
                    string strPath          = "Image/Game/GEM/Damage/" + nGEM_LEVEL;
                    string strName        = Language_Data.Req_Get_Language_Name( m_nData_IDX, ref Language_Data.m_lstLanguageJewel_Attack );

                    if ( DataManager.m_nGameState == DataManager.GAME_STATE.GEM_UPGRADE )
                    {
                        m_cObjectViewGUI_Ctrl.Req_Activate_Ctrl( strName, strPath, Enum.LIBRARY.JEWEL );
                        string strText      = Language_Data.Req_Get_Language_GUI( "ID_VIEW_ATTACK" );
                        m_cObjectViewGUI_Ctrl.Req_Set_JewelInfo( m_nData_IDX + 1, strText + string.Format( " + {0} ~ {1}", Table_Data.m_lstJEWEL_Damage[m_nData_IDX].nDamage_Min, Table_Data.m_lstJEWEL_Damage[m_nData_IDX].nDamage_Max ) );
                    }
                }
                break;
            
            case Enum.GEM_KIND.CRITICAL_DMG :
                if ( m_nData_IDX > DataManager.UnLock.CriticalDmgGem_IDX )
                {
                    string strPath          = "Image/Game/GEM/Critical_Damage/" + nGEM_LEVEL;
                    string strName          = Language_Data.Req_Get_Language_Name( m_nData_IDX, ref Language_Data.m_lstLanguageJewel_CriticalDmg );

                    if ( DataManager.m_nGameState == DataManager.GAME_STATE.GEM_UPGRADE )
                    {
                        m_cObjectViewGUI_Ctrl.Req_Activate_Ctrl( strName, strPath, Enum.LIBRARY.JEWEL );
                        string strText      = Language_Data.Req_Get_Language_GUI( "ID_VIEW_CRITICAL_DMG" );
                        m_cObjectViewGUI_Ctrl.Req_Set_JewelInfo( m_nData_IDX + 1, strText + string.Format( " + {0} ~ {1}", Table_Data.m_lstJEWEL_Critical_Dmg[m_nData_IDX].nCritical_Dmg_Min, Table_Data.m_lstJEWEL_Critical_Dmg[m_nData_IDX].nCritical_Dmg_Max ) );
                    }
                }
                break;

            case Enum.GEM_KIND.CRITICAL_RATE :
                if ( m_nData_IDX > DataManager.UnLock.CriticalRateGem_IDX )
                {
                    string strPath          = "Image/Game/GEM/Critical_Rate/" + nGEM_LEVEL;
                    string strName          = Language_Data.Req_Get_Language_Name( m_nData_IDX, ref Language_Data.m_lstLanguageJewel_CriticalRate );

                    if ( DataManager.m_nGameState == DataManager.GAME_STATE.GEM_UPGRADE )
                    {
                        m_cObjectViewGUI_Ctrl.Req_Activate_Ctrl( strName, strPath, Enum.LIBRARY.JEWEL );
                        string strText      = Language_Data.Req_Get_Language_GUI( "ID_VIEW_CRITICAL_RATE" );
                        m_cObjectViewGUI_Ctrl.Req_Set_JewelInfo( m_nData_IDX + 1, strText + string.Format( " + {0} ~ {1}%", Table_Data.m_lstJEWEL_Critical_Rate[m_nData_IDX].fCritical_Rate_Min, Table_Data.m_lstJEWEL_Critical_Rate[m_nData_IDX].fCritical_Rate_Max ) );
                    }
                }
                break;
        }
    }

    #region Invoke Function

    private void Invoke_Move_DestPos()
    {
        m_bRandomMove               = true;
        m_fTime                     += 0.01f;
        // Because the Lerp factor grows each tick, the gem eases in: it covers 1 percent of the
        // remaining distance on the first tick and 50 percent by the last.
        m_spGem.transform.localPosition      = Vector3.Lerp( m_spGem.transform.localPosition, m_vecDest, m_fTime );

        // When the drift ends, the gem drops to normal draw order, the timer is cleared, and the
        // input block is lifted.
        if ( m_fTime > 0.5f )
        {
            m_nState                = JEWEL_STATE.NONE;
            Set_SortOrder( 100 );

            m_fTime                 = 0.0f;
            m_bRandomMove           = false;
            CancelInvoke( "Invoke_Move_DestPos" );
        }
    }

    private void Invoke_Scale()
    {
        // The scale rises by 0.02 per tick from 0.2 until it reaches 0.4, which takes about 10
        // ticks. Only the field is reset to 0.2 afterward, so the sprite keeps its last scale.
        m_fScale                    += 0.02f;
        m_spGem.transform.localScale = new Vector3( m_fScale, m_fScale, m_fScale );

        if ( m_fScale >= 0.4f )
        {
            Set_SortOrder( 101 );
            m_fScale            = 0.2f;
            CancelInvoke( "Invoke_Scale" );
        }
    }

    private void Invoke_MoveToSword()
    {
        m_fTime         += 0.01f;
        // Moves the root transform instead of the sprite child. The growing Lerp factor, which is
        // never reset during the flight, makes the gem speed up as it closes in.
        transform.position   = Vector3.Lerp( transform.position, m_vecSwordPos, m_fTime );

        // Arrival is within 0.02 units. The gem's fever table row gives the Exp passed to
        // FeverGem_Ctrl, which is also shown as a "+N" label on the sword screen, and then the gem
        // is destroyed.
        if ( Vector3.Distance( transform.position, m_vecSwordPos ) <= 0.02f )
        {
            int nSec            = Table_Data.m_lstFeverJewel[m_nData_IDX].Exp;

            if (DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
            {
                m_cSound_Manager.Req_Play_Sound( Enum.SOUND.JEWEL_COMBINE_DOUBLE );
                m_cEffectManager.Req_Create_Effect_POS( EffectManager.EFFECT.JEWEL_COMBINE_TRI, gameObject.transform.localPosition );
                m_cEffectManager.Req_Create_GUI_Effect_POS_Label(EffectManager.GUI_EFFECT.CRITICAL, gameObject.transform.position, "+" + nSec.ToString(), false );
                SwordUpgrade_Ctrl.instance.Req_HitHammer_Effect();
            }

            FeverGem_Ctrl.instance.Req_Destriy_Jewel( nSec );
            Destroy( gameObject );
        }
    }
    #endregion
}
