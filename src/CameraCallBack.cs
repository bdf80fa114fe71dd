/*
 * Has the parent's ShadowLinker switch to ChangeWBShader just before this camera renders and back
 * to ChangeDiffuseShader right after.
 */
using UnityEngine;

public class CameraCallBack : MonoBehaviour {
	
	private ShadowLinker m_ShadowLinker = null;
	
	// Use this for initialization
	void Start () {
        m_ShadowLinker = transform.parent.GetComponent<ShadowLinker>();
    }
	
	private void OnPreRender()
    {
        m_ShadowLinker.ChangeWBShader();
    }

    private void OnPostRender()
    {
        m_ShadowLinker.ChangeDiffuseShader();
    }
}
