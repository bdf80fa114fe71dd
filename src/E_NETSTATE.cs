/*
 * Network state values, from none at 0 through success at 3.
 */
using UnityEngine;

public enum E_NETSTATE
{
    E_NONE = 0,
    E_CREATE_ACCOUNT = 1,
    E_LOGIN = 2,
    E_SUCCESS = 3,
}
