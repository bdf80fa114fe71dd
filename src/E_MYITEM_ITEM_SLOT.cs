/*
 * Holds one constant, E_ITEM_MAX, whose value is four.
 */
using UnityEngine;

public enum E_MYITEM_ITEM_SLOT
{
    E_ITEM_MAX = 4,
}
