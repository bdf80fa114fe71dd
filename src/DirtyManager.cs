/*
 * Swaps the main texture of a named ground object among three dirt levels. Initialize loads the
 * three textures named by the ground data from the stadium texture bundle, looks up the target
 * object and unloads the bundle. SetDirtyState then picks a texture by state and applies it,
 * looking the object up again if it was not found before.
 */
using UnityEngine;

public class DirtyManager : MonoBehaviour
{
    UnityEngine.Texture m_Dirty0 = null;
    UnityEngine.Texture m_Dirty1 = null;
    UnityEngine.Texture m_Dirty2 = null;

    GameObject m_ApplyObject = null;
    string m_strObject = null;

    GROUND_DIRTY_STATE m_DirtyState = GROUND_DIRTY_STATE.eGDS_NONE;


	// Use this for initialization
	public void Initialize (BCommonGround ground) 
    {
        m_Dirty0 = AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Stadium", "Texture/Stadium/" + ground.m_Dirty0) as UnityEngine.Texture;
        m_Dirty1 = AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Stadium", "Texture/Stadium/" + ground.m_Dirty1) as UnityEngine.Texture;
        m_Dirty2 = AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Stadium", "Texture/Stadium/" + ground.m_Dirty2) as UnityEngine.Texture;


        m_strObject = ground.m_DirtyObject;

        m_ApplyObject = GameObject.Find(m_strObject);
        if(m_ApplyObject == null)
        {
            Debug.LogError(" DirtyManager ApplyObject == null ");
        }

        AssetBundleManager.UnloadBundle("AssetBundle_Texture_Stadium");

	}

    public void SetDirtyState(GROUND_DIRTY_STATE dirtyState)
    {
        if (m_DirtyState == dirtyState)
        {
            return;
        }

        UnityEngine.Texture texture = null;
        // Normal, simple and complex map to the first, second and third texture; any other state
        // leaves texture null, and null is still applied.
        switch (dirtyState)
        {
            case GROUND_DIRTY_STATE.eGDS_NORMAL:
                texture = m_Dirty0;
                break;
            case GROUND_DIRTY_STATE.eGDS_SIMPLE:
                texture = m_Dirty1;
                break;
            case GROUND_DIRTY_STATE.eGDS_COMPLEX:
                texture = m_Dirty2;
                break;
        }

        if (m_ApplyObject != null)
        {
            m_ApplyObject.renderer.material.SetTexture("_MainTex", texture);
        }
        else
        {
            m_ApplyObject = GameObject.Find(m_strObject);

            if (m_ApplyObject == null)
            {
                Debug.LogError(" DirtyManager ApplyObject == null ");
            }
            else
            {
                m_ApplyObject.renderer.material.SetTexture("_MainTex", texture);
            }
        }

        // The state is recorded even when the object is still missing, so a later call with the
        // same state returns early without applying it.
        m_DirtyState = dirtyState;
    }
}
