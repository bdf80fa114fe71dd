/*
 * Switches the world skybox and stadium light rays between noon, sunset and night looks, then
 * fades a _Blend shader value over time. SetDayLight finds the WORLD_SKY_BOX and LIGHT_RAY objects
 * when they are missing and loads two five-material sets through BuildWorldSkyBox. It then applies
 * one set and arms the timer. Update raises _Blend from zero toward one across m_fCrossfadeTime
 * seconds through SetBlend, and does nothing while the timer is inactive.
 */
using UnityEngine;

public class DayLightManager : MonoBehaviour {

    GameObject m_WorldSkyBox = null;
    GameObject m_StadiumLightRay = null;

    /// <summary>
    /// Holds the last state applied by SetDayLight; starting at eDLS_NONE lets the first call to
    /// any other state go through.
    /// </summary>
    DAY_LIGHT_STATE m_State = DAY_LIGHT_STATE.eDLS_NONE;
    CustomTimer m_Timer = new CustomTimer();

    public float m_fCrossfadeTime = 1.0f;

    string m_strMat1Head = "SKB0_";
    string m_strMat2Head = "SKB1_";


    Material[] m_MaterialList1 = null;
    Material[] m_MaterialList2 = null;

	// Use this for initialization
	void Start () {

        m_WorldSkyBox = GameObject.Find("WORLD_SKY_BOX");
        m_StadiumLightRay = GameObject.Find("LIGHT_RAY");

	}

    /// <summary>
    /// Takes the first two characters of the skybox's first material name to build both prefixes,
    /// so a name starting "AB" gives "AB0_" and "AB1_". It then loads materials 0 to 4 of each set
    /// from the ground's material bundle and unloads that bundle. A name shorter than two
    /// characters throws before the try block; a load failure inside it returns false.
    /// </summary>
    bool BuildWorldSkyBox(GameObject skybox)
    {
        string strMat1Name = skybox.renderer.materials[0].name;
        m_strMat1Head = strMat1Name.Substring(0, 2) + "0_";
        m_strMat2Head = strMat1Name.Substring(0, 2) + "1_";
        Debug.LogWarning(" World SkyBox Header1 : " + m_strMat1Head + ", Header2 : " + m_strMat2Head);

        // load pre material 
        m_MaterialList1 = new Material[5];
        m_MaterialList2 = new Material[5];
        try
        {
            string strPath;
            for (int i = 0; i < 5; i++)
            {
                strPath = "Material/Material" + GlobalData.g_groundFileName + "/" + m_strMat1Head + i;
                m_MaterialList1[i] = AssetBundleManager.LoadAssetBundleData("AssetBundle_Material" + GlobalData.g_groundFileName, strPath) as Material;
                strPath = "Material/Material" + GlobalData.g_groundFileName + "/" + m_strMat2Head + i;
                m_MaterialList2[i] = AssetBundleManager.LoadAssetBundleData("AssetBundle_Material" + GlobalData.g_groundFileName, strPath) as Material;
            }

            AssetBundleManager.UnloadBundle("AssetBundle_Material" + GlobalData.g_groundFileName);
            
        }
        catch (System.Exception e)
        {
            UnityEngine.Debug.LogError("BuildWorldSkyBox 3!!" + e.StackTrace);
            return false;
        }

        m_Timer.Active = false;

        return true;
    }


    void SetMaterialList1(float fBlend)
    {
        // A null entry, such as a material the bundle did not provide, leaves the skybox
        // unchanged.
        if (m_WorldSkyBox == null || System.Array.IndexOf(m_MaterialList1, null) >= 0)
        {
            return;
        }

        m_WorldSkyBox.renderer.materials = m_MaterialList1;
        for (int i = 0; i < m_WorldSkyBox.renderer.materials.Length; i++)
        {
            m_WorldSkyBox.renderer.materials[i].SetFloat("_Blend", fBlend);
        }

    }

    void SetMaterialList2(float fBlend)
    {
        if (m_WorldSkyBox == null || System.Array.IndexOf(m_MaterialList2, null) >= 0)
        {
            return;
        }

        m_WorldSkyBox.renderer.materials = m_MaterialList2;

        for (int i = 0; i < m_WorldSkyBox.renderer.materials.Length; i++)
        {
            m_WorldSkyBox.renderer.materials[i].SetFloat("_Blend", fBlend);
        }

    }

    void SetBlend(float fBlend)
    {
        if (m_WorldSkyBox == null)
        {
            return;
        }

        for (int i = 0; i < m_WorldSkyBox.renderer.sharedMaterials.Length; i++)
        {
            m_WorldSkyBox.renderer.materials[i].SetFloat("_Blend", fBlend);
        }

    }

    public void SetDayLight(DAY_LIGHT_STATE dlState)
    {
        // A call with the current state is ignored, so it does not restart the fade.
        if (dlState == m_State)
        {
            return;
        }

        // worldskybox
        if (m_WorldSkyBox == null || m_MaterialList1 == null)
        {
            m_WorldSkyBox = GameObject.Find("WORLD_SKY_BOX");
            if (m_WorldSkyBox != null)
            {
                if (!BuildWorldSkyBox(m_WorldSkyBox))
                {
                    // error
                    m_WorldSkyBox = null;
                    return;
                }
            }
            
        }

        // light ray
        if (m_StadiumLightRay == null)
        {
            m_StadiumLightRay = GameObject.Find("LIGHT_RAY");
            // Without LIGHT_RAY the call stops before any visual change or state update.
            if (m_StadiumLightRay == null)
            {
                Debug.LogError("LIGHT_RAY를 찾을수 없음^^");
                return;
            }
        }

        


        switch (dlState)
        {
            case DAY_LIGHT_STATE.eDLS_NOON:
                SetMaterialList1(0.0f);
                m_Timer.Active = false;
                m_StadiumLightRay.SetActive(false);
                Debug.LogWarning(" SetDayLight : " + dlState);
                break;
            // Sunset and night start from _Blend 0 and arm the timer so Update fades them in; noon
            // disarms it.
            case DAY_LIGHT_STATE.eDLS_SUNSET:
                SetMaterialList1(0.0f);
                m_Timer.Active = true;
                m_StadiumLightRay.SetActive(true);
                Debug.LogWarning(" SetDayLight : " + dlState);
                break;
            case DAY_LIGHT_STATE.eDLS_NIGHT:
                SetMaterialList2(0.0f);
                m_Timer.Active = true;
                m_StadiumLightRay.SetActive(true);
                Debug.LogWarning(" SetDayLight : " + dlState);
                break;
        }

        m_State = dlState;
    }
	
	// Update is called once per frame
	void Update () {

        if (!m_Timer.Active)
        {
            return;
        }

        m_Timer.Time += Time.deltaTime;
        if (m_Timer.Time <= m_fCrossfadeTime)
        {
            // With m_fCrossfadeTime 1.0 and 0.25 s elapsed, _Blend is 0.25. Once elapsed time
            // passes the crossfade time, the timer stops without a final write of exactly 1.
            float fBlend = m_Timer.Time / m_fCrossfadeTime;
            SetBlend(fBlend);
        }
        else
        {
            m_Timer.Active = false;
        }
	
	}
}
