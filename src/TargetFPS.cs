using UnityEngine;
using System.Threading;

public class TargetFPS : MonoBehaviour 
{
	private int m_MillisecondsToWait;
	public float m_GoalFPS = 30.0f;
	
	/// <summary>
	/// Adjusts the sleep by 1 ms per frame toward the goal frame time, clamped to between 0 and one
	/// full frame: at 30 FPS, 0 to 33 ms.
	/// </summary>
	void Update()
	{
		float TargetTime = 1.0f/m_GoalFPS;
		float actualTimeWaited = Time.deltaTime;
		// Positive means the last frame finished sooner than 1/m_GoalFPS.
		float actualTimeOffset = TargetTime - actualTimeWaited;
	
		if ( actualTimeOffset > 0.0f )
		{
			//the frame was too fast, so we need to wait longer the next frame
			m_MillisecondsToWait++;
		}
		else
		{
			//the frame took too long, so we need to wait less the next frame
			m_MillisecondsToWait--;
		}
	
		Thread.Sleep( Mathf.Clamp(m_MillisecondsToWait, 0, (int)(1.0f/m_GoalFPS*1000.0f)) );
	}
}
