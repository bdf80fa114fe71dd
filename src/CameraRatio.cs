/*
 * Gives the camera the left or right 400 by 480 pixel viewport.
 */
using UnityEngine;


public class CameraRatio : MonoBehaviour {
	public bool		bleft;
	
	// Use this for initialization
	void Start () {
		if(bleft) {
			camera.pixelRect = new Rect(0,0,400,480);
		} else {
			camera.pixelRect = new Rect(400,0,400,480);
		}
	}
}
