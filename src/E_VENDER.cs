/*
 * Declared without public, so internal; vendors 0 to 4, eV_MAX five.
 */
using UnityEngine;

enum E_VENDER
{
    eV_GOOGLE = 0,
    eV_SKT,
    eV_KT,
    eV_LG,
    eV_APPLE,
    eV_MAX,       
}
