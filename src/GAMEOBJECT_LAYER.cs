/*
 * Unity layer indices 0 to 20; 0, 1, 2 and 4 match Unity's built-in layers.
 */
using UnityEngine;

public enum GAMEOBJECT_LAYER
{
	eGOL_DEFAULT				= 0,
	eGOL_TRANSPARENT_FX = 1,
	eGOL_IGNORE_RAYCAST = 2,
	/// <summary>
	/// Layers 3, 5, 6 and 7 keep their numbers so later values line up.
	/// </summary>
	eGOL_NUMBER3				    = 3,
	eGOL_WATER = 4,
	eGOL_NUMBER5              = 5,
	eGOL_NUMBER6              = 6,
	eGOL_NUMBER7              = 7,
	eGOL_3D	        			    = 8,
	eGOL_UI_1         			= 9,
	eGOL_FLOOR					    = 10,
	eGOL_SHADOW					= 11,
	eGOL_INV_COLLISION			= 12,
	eGOL_VIS_COLLISION = 13,
	eGOL_VIS_COLLISION_GROUND = 14,
    eGOL_UI_2 = 15,
    eGOL_UI_3 = 16,
    eGOL_UI_4 = 17,
    eGOL_UI_5 = 18,
    eGOL_UI_HIDE = 19,
    eGOL_DYN_OBJECT = 20,
}
