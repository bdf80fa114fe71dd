/*
 * Mail attachment kinds: item at 0, then money 1, card 2.
 */
using UnityEngine;

public enum E_MAIL_ITEM_TYPE
{
    E_ITEM = 0,
    E_MONEY,
    E_CARD,
}
