/*
 * Turns this object every frame to face the target's position plus a settable offset.
 */
using UnityEngine;

public class CameraLookAt : MonoBehaviour {
    public GameObject m_Target = null;
    Vector3 m_v3Delta = Vector3.zero;

    public void SetTarget(GameObject targetObj)
    {
        m_Target = targetObj;
    }

    public void SetDeltaPos(Vector3 v3Delta )
    {
        m_v3Delta = v3Delta;
    }

	void Update () {
        if (m_Target != null)
        {

            Vector3 v3 = m_Target.transform.position;
            // The offset shifts the look point, for example to aim above a character's feet.
            v3 += m_v3Delta;
            transform.LookAt(v3);
        }
	}

    void OnDrawGizmos()
    {
    }
}
