// 게임 전체에서 쓰는 열거형 모음. Equipment_ScrollItem 의 `using Enum;` 때문에 클래스가 아닌 namespace 이다.
namespace Enum
{
	// 효과음 (Sound_Manager.Req_Play_Sound)
	public enum SOUND
	{
		BUTTON,
		ATTACK,
		HEAVY_ATTACK,
		DEFENCE,
		MAN_DAMAGE,
		MONSTER_DAMAGE,
		MONSTER_CRITICAL_DAMAGE,
		HAMMER_SUCCESS,
		HAMMER_FAIL,
		JEWEL_DROP,
		JEWEL_EQUIP,
		JEWEL_CONBINE,
		JEWEL_COMBINE_DOUBLE,
	}

	// 배경음 (Sound_Manager.Req_Play_Music)
	public enum MUSIC
	{
		TITLE,
		SWORD_UPGRADE,
		JEWEL_UPGRADE,
		SWORD_VIEW,
		HUNT,
		PVP,
	}

	// 로그 분류 (LogManager.Req_Report_Log)
	public enum LOG
	{
		ADS,
		IAP,
		PVP,
		READERBOARD,
	}

	// 보석 종류. Gem_Object.Set_Kind 가 (GEM_KIND)Random.Range(1, 4) 를 쓰므로 값이 고정이다.
	public enum GEM_KIND
	{
		NONE			= 0,
		DAMAGE			= 1,
		CRITICAL_DMG	= 2,
		CRITICAL_RATE	= 3,
	}

	// 상점 아이템. 이름이 아이콘 파일 이름이 된다 (Shop_ScrollItem.Load_Icon).
	public enum SHOP
	{
		NONE,
		AD_SKIP,
		EXP_HAMMER,
		JEWEL_SLOT_OPEN,
		JEWEL_SLOT_COPY,
		JEWEL_GROWTH_RATE,
		JEWEL_GROWTH_3,
		ABRESIVE_PACK_1,
		ABRESIVE_PACK_2,
		GOLD_PACK_1,
		GOLD_PACK_2,
		SWORD_UPGRADE,
		ABRESIVE_1,
		ABRESIVE_2,
		ABRESIVE_3,
		ABRESIVE_4,
		ABRESIVE_5,
		ABRESIVE_6,
		ABRESIVE_7,
	}

	// 테이블 종류 (Table_Loader), 파일 순서대로
	public enum TABLE_DATA
	{
		TB_SWORD,
		TB_JEWER_ATTACK,
		TB_JEWER_CRITICAL_DMG,
		TB_JEWER_CRITICAL_RATE,
		TB_MISSION,
		TB_MONSTER,
		TB_STAGE,
		TB_BOSS_STAGE,
		TB_BOSS_1,
		TB_BOSS_2,
		TB_BOSS_3,
		TB_BOSS_4,
		TB_BOSS_5,
		TB_SWORD_AUTOENCHANT_TIME,
		TB_SWORD_AUTOENCHANT_RATE,
		TB_SWORD_AUTOENCHANT_HUNT,
		TB_JEWERSKILL_NUMBER,
		TB_JEWERSKILL_RECHARGE,
		TB_JEWERSKILL_CAPACITY,
		TB_JEWERSKILL_DROP,
		TB_JEWERSKILL_COMBINE,
		TB_JEWERSKILL_GROWTH,
		TB_JEWERSKILL_ABRASIVE,
		TB_SWORD_INCREASE_ATTACK,
		TB_SWORD_INCREASE_CD,
		TB_SWORD_INCREASE_CR,
		TB_SWORD_INCREASE_STAMINA,
		TB_SWORD_INCREASE_RANGE,
		TB_SWORD_EXTRA_ATTACK,
		TB_SWORD_EXTRA_CD,
		TB_SWORD_EXTRA_CR,
		TB_SWORD_EXTRA_STAMINA,
		TB_SWORD_EXTRA_RANGE,
		TB_EQUIPMENT_HELMET,
		TB_EQUIPMENT_ARMOR,
		TB_EQUIPMENT_GLOVES,
		TB_EQUIPMENT_BOOTS,
		TB_EQUIPMENT_NECKLACE,
		TB_EQUIPMENT_EARRING,
		TB_EQUIPMENT_RING,
		TB_FEVER_JEWEL,
		TB_COUPON,
	}

	// 착용 아이템. PURCHASE 는 구매 줄, 나머지 이름은 아이콘 파일 이름이 된다 (Equipment_ScrollItem.Load_Icon).
	public enum EQUIPMENT_ITEM
	{
		PURCHASE,
		HELMET,
		ARMOR,
		GLOVES,
		BOOTS,
		NECKLACE,
		EARRING,
		RING,
	}

	// 검 강화 / 스킬 강화 줄. 이름이 아이콘 파일 이름이 된다 (IncreaseSkill_ScrollItem.Load_IconImage).
	public enum INCREASE_ITEM
	{
		DOUBLE_GOLD,
		DOUBLE_EXP,
		DAMAGE,
		CRITICAL_DMG,
		CRITICAL_RATE,
		STAMINA,
		RANGE,
		EXTRA_DAMAGE,
		EXTRA_CRITICAL_DMG,
		EXTRA_CRITICAL_RATE,
		EXTRA_STAMINA,
		EXTRA_RANGE,
		GET_ABRASIVE,
		SWORD_AUTO_FORGE,
		SWORD_AUTO_HUNT,
		JEWEL_AUTO_DROP,
		JEWEL_AUTO_COMBINE,
		ABRASIVE_AUTO_GET,
		SWORD_FORGE_RATE,
		JEWEL_DROP_NUMBER_MAX,
		JEWEL_RECHARGE_TIME,
		JEWEL_CAPACITY_MAX,
		JEWEL_GROWTH_RATE,
		JEWEL_HOLE_CNT,
		HUNT_ATTACK_2,
	}

	// 가격 재화
	public enum POINT
	{
		GOLD,
		ABRASIVE,
	}

	// 메인 화면 위에 열린 페이지. NONE 은 열린 페이지 없음.
	public enum PAGE_GUI
	{
		NONE,
		QUEST,
		STAGE,
		SWORD_INCREASE,
		SKILL_INCREASE,
		EQUIPMENT,
		SHOP,
		SETUP,
		LIBRARY,
	}

	// 스테이지 선택 창 종류
	public enum HUNT_STAGE
	{
		NONE,
		HUNT,
		BOSS,
	}

	// 도감 / 오브젝트 보기 종류
	public enum LIBRARY
	{
		SWORD,
		JEWEL,
		MONSTER,
	}

	// PVP 편
	public enum MAN_KIND
	{
		PLAYER,
		ENEMY,
	}

	// PVP 행동
	public enum ACTION
	{
		NONE,
		ACT_MOVE_FORWARD,
		ACT_MOVE_BACKWARD,
		ACT_ATTACK,
		ACT_HEAVY_ATTACK,
		ACT_DEFENSE,
		ACT_DELAY,
		ACT_VICTORY,
		ACT_DEFEAT,
	}

	// PVP 메시지 종류 (GooglePlayManager.SendToMessage)
	public enum PACKETKIND
	{
		ACTION,
	}

	// 망치질 종류 (SwordUpgrade_Ctrl.Sword_Upgrade)
	public enum SWORD_UPGRADE
	{
		NORMAL,
		EXP_BUF,
		AUTO,
	}

	// 퀘스트 진행값 인덱스 = 퀘스트 테이블(3.TB_Mission) 줄 번호.
	// COMBINE, COMBINE_2, COMBINE_3 은 보석 결합 퀘스트다.
	public enum QUEST_VALUE
	{
		FORGE		= 0,
		FORGE_2		= 1,
		FORGE_3		= 2,
		COMBINE		= 3,
		COMBINE_2	= 4,
		COMBINE_3	= 5,
		HUNT		= 6,
		HUNT_2		= 7,
		HUNT_3		= 8,
	}
}
