using UnityEngine;

public class BillBoard : MonoBehaviour {
	//빌보드 시킬 카메라
    public Camera m_Camera;    
	
	//빌보드 시킬 카메라를 설정해주는 함수
	public void SetCamera( Camera cam )
	{
		m_Camera = cam;
	}
	
	//빌보드 시키는 함수(Update)
    void Update()
    {
		//카메라가 세팅 되어있을 때만 빌보딩시킨다.
		if( m_Camera != null )
		{	
			//빌보딩 시키는 함수
			transform.LookAt( transform.position + m_Camera.transform.rotation * Vector3.forward,
							m_Camera.transform.rotation * Vector3.up );			
		}
	}
}
