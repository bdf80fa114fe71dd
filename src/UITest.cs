/*
 * A debugging MonoBehaviour. At start it logs processor type and render target count. Each frame
 * it polls keys: S saves the UI under UIRoot, L loads it, F4 enables a button, F5 recolors one,
 * and 1 logs a button's world position. The position helpers project a button to screen space
 * through its render camera, then back to world space through the main camera.
 */
using UnityEngine;


public class UITest : 	MonoBehaviour
{
	public  GameObject  UIRoot;
	UIAdjustTool	uiAdjustTool;
	
	
	
	void Start ()
	{
		// Created in Start, so Update's S and L keys depend on Start having run.
		uiAdjustTool = new UIAdjustTool();
		
		int renderCount = SystemInfo.supportedRenderTargetCount;
		
		Debug.Log("processorType :" +SystemInfo.processorType);
		
		
		Debug.Log(" supportedRenderTargetCount : " + renderCount );
	}
	
	private void SaveUIMatrix()
	{
	}
	
	private void LogUIPosition()
	{
		UIButton bt  = GameObject.Find( "SNKButton").GetComponent<UIButton>();
		
		Vector3 rPA = bt.renderCamera.WorldToScreenPoint( bt.transform.position );
		
		// Needs a scene object named "Main Camera" carrying a camera component.
		Camera cam = GameObject.Find("Main Camera").camera;
		
		
		Vector3 cPA = cam.transform.position;
		// ScreenToWorldPoint takes z as distance from the camera; a camera at z = -10 facing +z
		// gives depth 10, which is the z = 0 plane.
		rPA.z = -cPA.z; 
		
		
		Vector3 tPE = cam.ScreenToWorldPoint(rPA);
		
		Debug.Log( " WorldPos :" + tPE.x.ToString() + ", " + tPE.y.ToString() + ", " + tPE.z.ToString() );
		
	}
	
	private void LogUIPosition2()
	{
		UIButton bt  = GameObject.Find( "2FBButton").GetComponent<UIButton>();
		
		Vector3 rPA = bt.renderCamera.WorldToScreenPoint( bt.transform.position );
		
		Camera cam = GameObject.Find("Main Camera").camera;
		
		
		Vector3 cPA = cam.transform.position;
		// Uses the camera z unnegated, so a camera at z = -10 gives a depth of -10.
		rPA.z =  cPA.z; 
		
		
		Vector3 tPE = cam.ScreenToWorldPoint(rPA);
		
		Debug.Log( " WorldPos :" + tPE.x.ToString() + ", " + tPE.y.ToString() + ", " + tPE.z.ToString() );
		
	}
	
	
	private void LogUIPositionString(string controlName )
	{
		UIButton bt  = GameObject.Find( controlName ).GetComponent<UIButton>();
		
		Vector3 rPA = bt.renderCamera.WorldToScreenPoint( bt.transform.position );
		
		Camera cam = GameObject.Find("Main Camera").camera;
		
		
		Vector3 cPA = cam.transform.position;
		rPA.z = -cPA.z; 
		
		
		Vector3 tPE = cam.ScreenToWorldPoint(rPA);
		
		Debug.Log( " WorldPos :" + tPE.x.ToString() + ", " + tPE.y.ToString() + ", " + tPE.z.ToString() );
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if ( Input.GetKeyUp( KeyCode.S) ) // Save
		{
			
			uiAdjustTool.SaveUIInfo( UIRoot );
			
		}
		
		if ( Input.GetKeyUp( KeyCode.L ))// Load
		{
			
			uiAdjustTool.LoadUIInfo();
			
		}
		if ( Input.GetKeyUp( KeyCode.F4 ))
		{
			GameObject.Find("Button").GetComponent<UIButton>().controlIsEnabled = true;
		}
		if ( Input.GetKeyUp( KeyCode.F5 ))
		{
			// Sets an opaque dark blue: red and green 0, blue 0.4, alpha 1.
			GameObject.Find("CButton").GetComponent<UIButton>().renderer.material.color = new Color(0,0,0.4f,1f);
		}
		if ( Input.GetKeyUp( KeyCode.Alpha1))
		{
			LogUIPosition2();
		}
		
	}
}
