/*
 * Holds the static state of a PVP fight: tuning constants, both fighters' level, hit points and
 * damage per action, and the reward tables. Set_PVP_PlayerInfo and Set_PVP_EnemyInfo fill in the
 * fighters before a match, Update_PVP_Damage subtracts damage as hits land, and the two reward
 * getters read the level gap after a win. All values are shared static fields, so whichever call
 * sets them last decides what later calls see.
 */
using UnityEngine;

public static class PVPDataManager {
	// 캐릭터 이동 
	public const float HEAVY_ATTACK_DIST	= 3.0f;				// 강 공격 성공 거리
	public const float ATTACK_DIST			= 3.0f;				// 공격 성공 거리
	public const float MOVE_DIST			= 1.99f;			// 이동 거리
	public const float MOVE_BOUND			= 3.0f;				// 이동 경계값	
	public const float CAMERA_BOUND			= 2.0f;				// 카메라 이동 경계값

	// 공격 대미지 비율
	public const float ATTACK_DAMAGE_RATE	= 0.10f;
	/// <summary>
	/// Fractions of the base attack used for normal, heavy and defended hits in Set_PVP_PlayerInfo.
	/// </summary>
	public const float HEAVY_DAMAGE_RATE	= 0.20f;
	public const float DEFENCE_DAMAGE_RATE	= 0.05f;

	// 시간
	public const int FIGHT_COUNTDOWN		= 5;					// 전투 화면 카운트다운
	public const int TIME_LIMIT				= 100;					// 시간 제한

	/// <summary>
	/// Gold rewards when the player's level is at or above the enemy's; they shrink as the gap
	/// widens.
	/// </summary>
	public const int LV_HIGH_GOLD_1		 = 100000;
	public const int LV_HIGH_GOLD_2		 = 70000;
	public const int LV_HIGH_GOLD_3		 = 50000;
	public const int LV_HIGH_GOLD_4		 = 30000;

	/// <summary>
	/// Gold rewards when the enemy outranks the player; they grow with the gap.
	/// </summary>
	public const int LV_LOW_GOLD_1		 = 100000;
	public const int LV_LOW_GOLD_2		 = 150000;
	public const int LV_LOW_GOLD_3		 = 200000;
	public const int LV_LOW_GOLD_4		 = 300000;

	/// <summary>
	/// Abrasive rewards when the player is at or above the enemy's level, using the same bands as
	/// gold.
	/// </summary>
	public const int LV_HIGH_ABRASIVE_1	 = 10;
	public const int LV_HIGH_ABRASIVE_2	 = 7;
	public const int LV_HIGH_ABRASIVE_3	 = 5;
	public const int LV_HIGH_ABRASIVE_4	 = 3;

	/// <summary>
	/// Abrasive rewards when the enemy outranks the player.
	/// </summary>
	public const int LV_LOW_ABRASIVE_1	 = 10;
	public const int LV_LOW_ABRASIVE_2	 = 15;
	public const int LV_LOW_ABRASIVE_3	 = 20;
	public const int LV_LOW_ABRASIVE_4	 = 30;

	// 머리 위 정보
	public static int m_nPlayer_Lv;			// 플레이어 Lv
	public static int m_nPlayerHP_MAX;		// 플레이어 Hp 최대
	public static int m_nPlayerHP;			// 플레이어 Hp 현재
	public static int m_nPlayerDamage;		// 플레이어 일반공격 대미지
	public static int m_nPlayerHeavyDamage;	// 플레이어 강공격 대미지
	public static int m_nPlayerDefenceDamage;// 플레이어 방어 대미지

	public static int m_nEnemy_Lv;			// 몬스터 Lv
	public static int m_nEnemyHP_MAX;		// 몬스터 Hp 시작
	public static int m_nEnemyHP;			// 몬스터 Hp 현재
	public static int m_nEnemyDamage;		// 몬스터 일반공격 대미지 
	public static int m_nEnemyHeavyDamage;	// 몬스터 강공 대미지 
	public static int m_nEnemyDefenceDamage;// 몬스터 방어 대미지 

	#region PVP 상위 정보 설정
	// 플레이어 정보 설정
	public static void Set_PVP_PlayerInfo( )
	{
	    m_nPlayer_Lv 			= DataManager.Sword_Value.nLevel;
	    // Max HP is the base attack value plus the equipment's PVP HP.
	    m_nPlayerHP_MAX			= DataManager.Get_Attack_Damage(false) + DataManager.Equipment_Value.nPVP_HP;
	    m_nPlayerHP				= m_nPlayerHP_MAX;
	    // Example: with a base attack of 1000 and nPVP_Damage of 5, normal damage is (int)100 + 5
	    // = 105, heavy is 205 and defended is 55.
	    m_nPlayerDamage			= (int)(DataManager.Get_Attack_Damage(false) * ATTACK_DAMAGE_RATE) + DataManager.Equipment_Value.nPVP_Damage;
	    m_nPlayerHeavyDamage 	= (int)(DataManager.Get_Attack_Damage(false) * HEAVY_DAMAGE_RATE) + DataManager.Equipment_Value.nPVP_Damage;
	    m_nPlayerDefenceDamage 	= (int)(DataManager.Get_Attack_Damage(false) * DEFENCE_DAMAGE_RATE) + DataManager.Equipment_Value.nPVP_Damage;
	
	    #region 예외처리(스테이지 1에서 캡슐만 얻을 시)
	    // A small base attack can truncate to 0, for example (int)(5 * 0.10) = 0 with no equipment
	    // bonus, so each damage value is raised to at least 1.
	    if(m_nPlayerDamage <= 0)m_nPlayerDamage = 1;
	    if(m_nPlayerHeavyDamage <= 0)m_nPlayerHeavyDamage = 1;
	    if(m_nPlayerDefenceDamage <= 0)m_nPlayerDefenceDamage = 1;
	    #endregion
	}
	
	// 상대 정보 설정
	public static void Set_PVP_EnemyInfo( bool bBoss, int Lv, int nHP, int Damage, int HeavyDamage, int DefenceDamage )
	{
	    #region 상대가 보스일 경우
	    // Boss stats come from the table and the argument values are not used. m_nEnemy_Lv keeps
	    // whatever value it had before, and the reward getters read that value.
	    if( bBoss )
	    {
		m_nEnemyHP_MAX = 	Table_Data.m_stBoss_2.nHP;
		m_nEnemyHP = 		Table_Data.m_stBoss_2.nHP;
		m_nEnemyDamage = 	Table_Data.m_stBoss_2.nAttackDamage;
		m_nEnemyHeavyDamage = 	Table_Data.m_stBoss_2.nHeavyDamage;
		m_nEnemyDefenceDamage = Table_Data.m_stBoss_2.nDefenceDamage;
	    }
	    #endregion
	    #region 상대가 배틀일 경우
	    else
	    {
		m_nEnemy_Lv = 		Lv;
		m_nEnemyHP_MAX = 	nHP;
		m_nEnemyHP = 		m_nEnemyHP_MAX;
		m_nEnemyDamage = 	Damage;
		m_nEnemyHeavyDamage = 	HeavyDamage;
		m_nEnemyDefenceDamage = DefenceDamage;
	    }
	    #endregion
	}
	#endregion

	// 플레이어
	public static void Update_PVP_Damage( Enum.MAN_KIND nManKind , Enum.ACTION nAction )
	{
	    // nManKind names who takes the hit and nAction is the attacker's move. PLAYER loses the
	    // enemy's damage for that action and ENEMY loses the player's. HP is not clamped and can
	    // go below zero.
	    switch( nManKind )
	    {
		case Enum.MAN_KIND.PLAYER:
		{
		    switch( nAction )
		    {
			case Enum.ACTION.ACT_HEAVY_ATTACK: // 강 공격 대미지
			{
			    m_nPlayerHP -= m_nEnemyHeavyDamage;
			}break;
		    
			case Enum.ACTION.ACT_ATTACK: // 공격 대미지
			{
			    m_nPlayerHP -= m_nEnemyDamage;
			}break;
		
			case Enum.ACTION.ACT_DEFENSE: // 방어 대미지
			{
			    m_nPlayerHP -= m_nEnemyDefenceDamage;
			}break;
		    }
		}
		break;
	
		case Enum.MAN_KIND.ENEMY:
		{
		    switch( nAction )
		    {
			case Enum.ACTION.ACT_HEAVY_ATTACK: // 강 공격 대미지
			    m_nEnemyHP -= m_nPlayerHeavyDamage; break;
		    
			case Enum.ACTION.ACT_ATTACK: // 공격 대미지
			    m_nEnemyHP -= m_nPlayerDamage; break;
		
			case Enum.ACTION.ACT_DEFENSE: // 방어 대미지
			    m_nEnemyHP -= m_nPlayerDefenceDamage; break;
		    }
		} break;
	    }
	}

	#region 승리 시 보상 산출 (골드 포인트) 
	public static int Get_PVP_Gold_Point()
	{
		// Example: player 30 and enemy 22 give a gap of 8, so the reward is 70000. A player more
		// than 80 levels above the enemy falls through to 0.
		if( m_nPlayer_Lv >= m_nEnemy_Lv)
		{
			if( (m_nPlayer_Lv - m_nEnemy_Lv) <= 5)
				return LV_HIGH_GOLD_1;
			
			if( (m_nPlayer_Lv - m_nEnemy_Lv) <= 10)
				return LV_HIGH_GOLD_2;
			
			if( (m_nPlayer_Lv - m_nEnemy_Lv) <= 20)
				return LV_HIGH_GOLD_3;
			
			if( (m_nPlayer_Lv - m_nEnemy_Lv) <= 80)										
				return LV_HIGH_GOLD_4;									
		}
		else 
		{
			// Enemy higher: player 20 and enemy 35 give a gap of 15, so the reward is 200000. Any
			// gap over 20 gives 300000.
			if( (m_nEnemy_Lv - m_nPlayer_Lv) <= 5)
				return LV_LOW_GOLD_1;
			
			if( (m_nEnemy_Lv - m_nPlayer_Lv) <= 10)
				return LV_LOW_GOLD_2;
			
			if( (m_nEnemy_Lv - m_nPlayer_Lv) <= 20)
				return LV_LOW_GOLD_3;
							
			return LV_LOW_GOLD_4;									
		}
		
		return 0;
	}
	#endregion

	#region 승리 시 보상 산출 (연마제)
	public static int Get_PVP_Avrasive_Point()
	{
		// Same bands as Get_PVP_Gold_Point: a gap of 8 in the player's favour gives 7, a gap above
		// 80 gives 0, and an enemy 25 levels higher gives 30.
		if( m_nPlayer_Lv >= m_nEnemy_Lv)
		{
			if( ( m_nPlayer_Lv - m_nEnemy_Lv) <= 5)
				return LV_HIGH_ABRASIVE_1;
			
			if( (m_nPlayer_Lv - m_nEnemy_Lv) <= 10)
				return LV_HIGH_ABRASIVE_2;
			
			if( (m_nPlayer_Lv - m_nEnemy_Lv) <= 20)
				return LV_HIGH_ABRASIVE_3;
			
			if( (m_nPlayer_Lv - m_nEnemy_Lv) <= 80)										
				return LV_HIGH_ABRASIVE_4;									
		}
		else 
		{
			if( (m_nEnemy_Lv - m_nPlayer_Lv) <= 5)
				return LV_LOW_ABRASIVE_1;
			
			if( (m_nEnemy_Lv - m_nPlayer_Lv) <= 10)
				return LV_LOW_ABRASIVE_2;
			
			if( (m_nEnemy_Lv - m_nPlayer_Lv) <= 20)
				return LV_LOW_ABRASIVE_3;
								
			return LV_LOW_ABRASIVE_4;									
		}
		
		return 0;		
	}
	#endregion

}
