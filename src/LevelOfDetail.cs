/*
 * Keeps one of several GameObjects active as the current detail level and reports whether that
 * level's skinned mesh is visible. Start caches renderers, hides all objects and shows level 0.
 * ProcessLOD later swaps the shown object, ResetLOD reapplies the flags for the stored level, and
 * SetEnable gates switching.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Misc/LevelOfDetail")]
public class LevelOfDetail : MonoBehaviour
{
    enum LOD_LEVEL
    {
        LOD0 = 0,
        LOD1 = 1,
        LOD2 = 2,
    }

    public GameObject[] LOD_OBJECT;
    public SkinnedMeshRenderer[] LOD_SKIND;

    LOD_LEVEL LOD = LOD_LEVEL.LOD0;

    bool m_bEnable = true;

    // Use this for initialization
    void Start()
    {
        // Rebuilds the cache from LOD_OBJECT, replacing any renderers assigned to LOD_SKIND
        // beforehand.
        LOD_SKIND = new SkinnedMeshRenderer[LOD_OBJECT.Length];
        for(int i = 0; i < LOD_OBJECT.Length; i++)
        {
            LOD_SKIND[i] = (SkinnedMeshRenderer)LOD_OBJECT[i].GetComponent(typeof(SkinnedMeshRenderer));
            LOD_OBJECT[i].SetActive(false);
        } 

		LOD_OBJECT[(int)LOD].SetActive(true);
    }

    public void SetEnable(bool bEnable) { m_bEnable = bEnable; }
    public bool GetEnable() { return m_bEnable; }

    public bool IsVisible()
    {
        // Builds the cache on demand if called before Start, without changing active flags.
        if (LOD_SKIND == null)
        {
            LOD_SKIND = new SkinnedMeshRenderer[LOD_OBJECT.Length];
            for (int i = 0; i < LOD_OBJECT.Length; i++)
            {
                LOD_SKIND[i] = (SkinnedMeshRenderer)LOD_OBJECT[i].GetComponent(typeof(SkinnedMeshRenderer));
            } 
        }

        int iIndex = (int)LOD;
        // A level with no cached renderer counts as not visible.
        if (iIndex >= LOD_SKIND.Length)
            return false;

        return LOD_SKIND[(int)LOD].isVisible;
    }

    public void ResetLOD()
    {
        // Every case touches indices 0 to 2, so this expects at least three objects.
        switch (LOD)
        {
            case LOD_LEVEL.LOD0:
                LOD_OBJECT[0].SetActive(true);
                LOD_OBJECT[1].SetActive(false);
                LOD_OBJECT[2].SetActive(false);

                break;

            case LOD_LEVEL.LOD1:
                LOD_OBJECT[0].SetActive(false);
                LOD_OBJECT[1].SetActive(true);
                LOD_OBJECT[2].SetActive(false);

                break;

            case LOD_LEVEL.LOD2:
                LOD_OBJECT[0].SetActive(false);
                LOD_OBJECT[1].SetActive(false);
                LOD_OBJECT[2].SetActive(true);

                break;
        }
    }
    public void ProcessLOD(int iLOD)
    {
        if (!m_bEnable)
            return;

        if (LOD_OBJECT.Length == 1 || LOD_OBJECT.Length == 0)
            return;

        if (GlobalData.g_LODObject == null)
        {
            return;
        }

        // Unchanged or out-of-range levels are ignored: with three objects at level 1,
        // ProcessLOD(2) hides object 1 and shows object 2, while ProcessLOD(3) does nothing.
        if (iLOD == (int)LOD || iLOD < 0 || iLOD >= LOD_OBJECT.Length)
            return;

        LOD_OBJECT[(int)LOD].SetActive(false);
        LOD = (LOD_LEVEL)iLOD;
        LOD_OBJECT[(int)LOD].SetActive(true);
    }
}
