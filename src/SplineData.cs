using UnityEngine;

/// <summary>
/// Spline data of the level manager. The ball curves are built from BallDataReader's points by
/// each scene's own Spline, so there is nothing to load here.
/// </summary>
public class SplineData
{
	public SplineData()
	{
	}

	public bool Initialize()
	{
		return true;
	}
}
