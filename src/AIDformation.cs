using UnityEngine;

/// <summary>
/// Defence formation helper of AIPlayerManager.
/// </summary>
public class AIDformation
{
	/// <summary>
	/// The pitcher backs up the catcher covering home: three metres behind him, on the far side
	/// from the mound, as the other back-up spots stand three metres off their base.
	/// </summary>
	public Vector3 CalcPitcherPosition( AIPlayer aiCatcher )
	{
		return aiCatcher.GetGameObject().transform.position + new Vector3( 0.0f, 0.0f, -3.0f );
	}
}
