// Stands in for the UI kit the scenes are built with: the pointer record and the delegate types its controls hand to scripts.
using UnityEngine;

/// <summary>
/// What a control hands its input delegates: the kind of pointer event. A tap by the start program
/// (UIKitHost.Click) sends PRESS, then TAP.
/// </summary>
public struct POINTER_INFO
{
	public enum INPUT_EVENT
	{
		NO_CHANGE,
		PRESS,
		RELEASE,
		TAP,
		MOVE,
		MOVE_OFF,
		RELEASE_OFF,
		DRAG
	}

	public INPUT_EVENT evt;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);
