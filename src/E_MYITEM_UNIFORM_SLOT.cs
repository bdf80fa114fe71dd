/*
 * Home and away uniform slots; E_UNIFORM_MAX equals 2, the slot count.
 */
using UnityEngine;

public enum E_MYITEM_UNIFORM_SLOT
{
    E_UNIFORM_HOME = 0,
    E_UNIFORM_AWAY = 1,
    E_UNIFORM_MAX = 2,
}
