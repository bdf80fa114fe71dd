/*
 * Abstract contract for an AI: enter and leave hooks, per-frame updates, a completion check,
 * motion-finished events and gizmo drawing.
 */
using UnityEngine;

public abstract class GameAI 
{
	public abstract int GetAIType();
	public abstract int		EnterAI();
	public abstract int		LeaveAI();
	
	public abstract bool	Update();
	public abstract void 	UpdateWithMotion();
	public abstract bool	isComplete();
	
	// Event Receiver
	public abstract void 	OnMotionCompelete ( PLAYER_MOTION_TYPE motion );
	public abstract void	OnDrawGizmos();
	
	~GameAI()
	{
	}
}
