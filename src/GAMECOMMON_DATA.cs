/*
 * Keys for shared game values such as starting money and cash, first-day rewards, play experience,
 * stamina counts, inventory limits, enchant experience and mix settings. Every key is numbered
 * explicitly, and the numbers run from 0 to 55 with no gap, so eGCOM_MAX comes out as 56, the key
 * count. A new key needs the next free number to keep that count right.
 */
using UnityEngine;

public enum GAMECOMMON_DATA
{
    // 초기 유저 팀 보급 GameMoney
    eGCOM_DEFAULT_USER_GAMEMONEY    = 0,
    
    // 초기 유저 팀 보급 Cash
    eGCOM_DEFAULT_USER_CASH         = 1,

    // 최초 Play 1일 종료 보상 
    eGCOM_FRIENDLY_REWARD_END_BASE  = 2,
    /// <summary>
    /// Win and lose rewards follow the base reward at 3 and 4.
    /// </summary>
    eGCOM_FRIENDLY_REWARD_END_WIN   = 3,
    eGCOM_FRIENDLY_REWARD_END_LOSE  = 4,

    // 게임리워드
    eGCOM_EXP_GAMEPLAY_PA           = 5,
    eGCOM_EXP_GAMEPLAY_INNING       = 6,
    eGCOM_EXP_GAMEPLAY_WINBONUS     = 7,

    // 컨디션 회복 횟수
    eGCOM_STAMINA_RECOVERY_BATTER   = 8,
    eGCOM_STAMINA_RECOVERY_PITCHER  = 9,

    // 타자 컨디션 소모 횟수
    eGCOM_STAMINA_MINUS_BATTER      = 10,

    // 팀관리 인벤토리 수량 limit
    eGCOM_TEAMMANAGE_INVENTORY_PITCHER_DEFAULT  = 11,
    eGCOM_TEAMMANAGE_INVENTORY_HITTER_DEFAULT   = 12,
    /// <summary>
    /// Defaults and maxima interleave: pitcher and hitter defaults at 11 and 12, their maxima at 13
    /// and 14; uniform, item and coupon defaults at 15 to 17, their maxima at 18 to 20.
    /// </summary>
    eGCOM_TEAMMANAGE_INVENTORY_PITCHER_MAX      = 13,
    eGCOM_TEAMMANAGE_INVENTORY_HITTER_MAX       = 14,
    eGCOM_TEAMMANAGE_INVENTORY_UNIFORM_DEFAULT  = 15,
    eGCOM_TEAMMANAGE_INVENTORY_ITEM_DEFAULT     = 16,
    eGCOM_TEAMMANAGE_INVENTORY_COUPON_DEFAULT   = 17,
    eGCOM_TEAMMANAGE_INVENTORY_UNIFORM_MAX      = 18,
    eGCOM_TEAMMANAGE_INVENTORY_ITEM_MAX         = 19,
    eGCOM_TEAMMANAGE_INVENTORY_COUPON_MAX       = 20,

    // 개인인챈트 경험치 증가량
    eGCOM_ENCHANT_PLAYERGRADE1_CHANGEEXP        = 21,
    /// <summary>
    /// Grade n sits at 20 + n, so grade 10 is 30.
    /// </summary>
    eGCOM_ENCHANT_PLAYERGRADE2_CHANGEEXP        = 22,
    eGCOM_ENCHANT_PLAYERGRADE3_CHANGEEXP        = 23,
    eGCOM_ENCHANT_PLAYERGRADE4_CHANGEEXP        = 24,
    eGCOM_ENCHANT_PLAYERGRADE5_CHANGEEXP        = 25,
    eGCOM_ENCHANT_PLAYERGRADE6_CHANGEEXP        = 26,
    eGCOM_ENCHANT_PLAYERGRADE7_CHANGEEXP        = 27,
    eGCOM_ENCHANT_PLAYERGRADE8_CHANGEEXP        = 28,
    eGCOM_ENCHANT_PLAYERGRADE9_CHANGEEXP        = 29,
    eGCOM_ENCHANT_PLAYERGRADE10_CHANGEEXP       = 30,

    // 개인인챈트 스킬
    eGCOM_ENCHANT_PLAYERKIND2_MASTERCOUNT       = 31,
    eGCOM_ENCHANT_PLAYERKIND3_MASTERCOUNT       = 32,
    eGCOM_ENCHANT_PLAYERKIND4_MASTERCOUNT       = 33,
    eGCOM_ENCHANT_PLAYERKIND5_MASTERCOUNT       = 34,
    eGCOM_ENCHANT_PLAYERKIND6_MASTERCOUNT       = 35,

    // 개인인챈트 Max Exp
    eGCOM_ENCHANT_PLAYERKIND2_MAXEXP            = 36,
    /// <summary>
    /// The max experience for kind 7 is kept apart, at 55.
    /// </summary>
    eGCOM_ENCHANT_PLAYERKIND3_MAXEXP            = 37,
    eGCOM_ENCHANT_PLAYERKIND4_MAXEXP            = 38,
    eGCOM_ENCHANT_PLAYERKIND5_MAXEXP            = 39,
    eGCOM_ENCHANT_PLAYERKIND6_MAXEXP            = 40,

    // 개인인챈트 Mix
    eGCOM_MIX_MONEY                             = 41,
    eGCOM_MIX_STAR                              = 42,
    /// <summary>
    /// Kind n sits at 42 + n, from kind 1 at 43 to kind 6 at 48.
    /// </summary>
    eGCOM_MIX_PLAYERKIND1_VALUE                 = 43,
    eGCOM_MIX_PLAYERKIND2_VALUE                 = 44,
    eGCOM_MIX_PLAYERKIND3_VALUE                 = 45,
    eGCOM_MIX_PLAYERKIND4_VALUE                 = 46,
    eGCOM_MIX_PLAYERKIND5_VALUE                 = 47,
    eGCOM_MIX_PLAYERKIND6_VALUE                 = 48,
    eGCOM_MIX_STAR_BASIC                        = 49,
    eGCOM_MIX_STAR_REGULAR                      = 50,
    eGCOM_MIX_STAR_STAR                         = 51,
    eGCOM_MIX_STAR_GOLDEN                       = 52,
    eGCOM_MIX_STAR_LEGEND                       = 53,

    // 개인인챈트 스킬
    eGCOM_ENCHANT_PLAYERKIND7_MASTERCOUNT       = 54,

    // 개인인챈트 Max Exp
    eGCOM_ENCHANT_PLAYERKIND7_MAXEXP            = 55,

    /// <summary>
    /// Implicitly 56, one past the kind 7 key at 55.
    /// </summary>
    eGCOM_MAX
}
