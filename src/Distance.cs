/*
 * During gizmo drawing, when both objects are assigned, logs the straight-line distance between
 * their positions.
 */
using UnityEngine;

public class Distance : MonoBehaviour {
    
    public GameObject m_StartObject;
    public GameObject m_TargetObject;

	void OnDrawGizmos()
    {
        if (m_TargetObject != null && m_StartObject != null)
        {
            float fDist = Vector3.Distance(m_StartObject.transform.position, m_TargetObject.transform.position);

            string strLog = " fDist : " + fDist;

            Debug.Log(strLog);
        }
    }
}
