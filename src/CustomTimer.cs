/*
 * Timer state object for use as a ClassObject, with a settable elapsed time and an attached
 * GameObject.
 */
using UnityEngine;

public class CustomTimer : ClassObject {

    protected bool bActive = false;

    protected float fTime= 0.0f;

    [HideInInspector]
    public GameObject m_GameObject = null;

    public CustomTimer()
    {
    }

    ~CustomTimer()
    {
    }

    /// <summary>
    /// Fixed type id for this class.
    /// </summary>
    override public int GetClassType()
    {
        return 10000;
    }

    public bool Active {
        get { return bActive; }
        // Setting Active, either way, restarts Time at zero. This class never advances Time
        // itself; callers do.
        set { bActive = value; Time = 0.0f; }
    }

    public void SetGameObject(GameObject go)
    {
        m_GameObject = go;
    }

    public GameObject GetGameObject()
    {
        return m_GameObject;
    }

    public float Time
    {
        set { fTime = value; }
        get { return fTime; }
    }
}
