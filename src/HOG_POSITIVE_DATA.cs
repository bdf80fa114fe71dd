/*
 * Bundles a HOG_POSITIVE_TYPE with three float values, one of them a hit force, and its
 * constructor sets all four fields at once.
 */
using UnityEngine;

public struct HOG_POSITIVE_DATA
{
    public HOG_POSITIVE_TYPE type;
    public float fLHValue;
    public float fLRValue;
    public float fHitForce;

    public HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE pType, float pfLHValue, float pfLRValue, float pfHitForce)
    {
        type = pType;
        fLHValue = pfLHValue;
        fLRValue = pfLRValue;
        fHitForce = pfHitForce;
    }
}
