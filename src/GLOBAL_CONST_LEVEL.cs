/*
 * Difficulty levels normal 0 and hard 1; eGCL_MAX, 2, counts them.
 */
using UnityEngine;

public enum GLOBAL_CONST_LEVEL
{
    eGCL_NORMAL = 0,
    eGCL_HARD,
    eGCL_MAX
};
