/*
 * Item kinds: inventory, equipped and emblem, numbered 0 to 2.
 */
using UnityEngine;

public enum E_ITEM
{
    E_INVEN_ITEM = 0,
    E_EQUIP_ITEM = 1,
    E_EMBLEM_ITEM = 2,
}
