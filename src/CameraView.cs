/*
 * Checks whether this object's position appears on screen as seen from the LOD camera.
 */
using UnityEngine;

public class CameraView : MonoBehaviour {

	bool	CheckInView()
	{
		Camera cam = GlobalData.g_LODObject.camera;

		Vector3 v3_Pos = gameObject.transform.position;

		Vector3 vp =  cam.transform.InverseTransformPoint(v3_Pos); 

		Vector3 v3_ScreenPos = cam.WorldToScreenPoint( v3_Pos );

		// The point must fall strictly inside the screen rectangle and lie in front of the camera,
		// with positive camera-local z.
		if ( v3_ScreenPos.x > 0.0f && v3_ScreenPos.x < Screen.width &&
		     v3_ScreenPos.y > 0.0f && v3_ScreenPos.y < Screen.height &&
			 vp.z > 0.0f ) {
			return true;
		}

		return false;
	}

	// Update is called once per frame
	void Update () {
	}
}
