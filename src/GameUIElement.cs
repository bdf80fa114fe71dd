/*
 * Pairs a game UI identifier with the sprite control that displays it.
 */
using UnityEngine;

public class GameUIElement 
{
	public eGAME_UI				ID;
	public AutoSpriteControlBase control;
}
