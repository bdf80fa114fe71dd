/*
 * Server-side game scenes numbered 0 to 8, with eGS_MAX at 9 giving their count.
 */
using UnityEngine;

public enum E_SERVER_GAME_SCENE
{
    eGS_GLOBAL = 0,
    eGS_SHOP = 1,
    eGS_MYITEM = 2,
    eGS_MYCARD = 3,
    eGS_GAME = 4,
    eGS_HOMERUN = 5,
    eGS_MAIL = 6,
    eGS_RANKING = 7,
    eGS_BATTLE = 8,
    eGS_MAX = 9,       
}
