/*
 * Declares two abstract bases that each report a class type number. The MonoBehaviour base also
 * requires handlers for joystick press, release and change, object reports, motion completion and
 * UI pointer events.
 */
using UnityEngine;

public abstract class ClassObject {
	public abstract int GetClassType();
}


public abstract class MonoBehaviourExtend : MonoBehaviour{

	public abstract int GetClassType();
	public abstract void RJoystickOnPress( RJoyStick stick );
	public abstract void RJoyStickOnRelease(RJoyStick stick);
	public abstract void RJoyStickOnChange(RJoyStick stick);
	public abstract void OnReport( OBJECT_REPORT_TYPE reportType, GameObject go );
	/// <summary>
	/// There are two overloads, so completion can be reported by motion type or by motion value;
	/// MotionEvent calls the PLAYER_MOTION_TYPE one.
	/// </summary>
	public abstract void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion);
	public abstract void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion);
	public abstract void OnUIEvent(GameObject go, POINTER_INFO pInfo);
}
