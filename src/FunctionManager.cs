using UnityEngine;

[System.Serializable]
public class BendingSegment 
{
	/// <summary>
	/// The bend is applied along the chain of transforms from this one to lastTransform.
	/// </summary>
	public Transform firstTransform;			// First  transform in the chain
	public Transform	lastTransform;				// Last	  transform in the chain

	public float bendingMultiplier = 0.6f;	// Specify how much the transforms among this chain should bend

	// Last look directions
	internal float	angleH;
	internal float	angleV;
	
	// Last up direction
	internal Vector3 dirUp;
	
	// Reference directions
	internal Vector3 referenceLookDir;
	internal Vector3 referenceUpDir;
	
	
	// The cached number of elements in the chain
	internal int chainLength;
	
	// The original rotations before bending
	internal Quaternion[] origRotations;

	public float maxAngleDifference	= 30.0f;	// Determine how smoothly all transforms will be quaternion.Sleped to be parallel to the reference object
	public float maxBendingAngle	= 80.0f;	// Determine the maximum angle that the transforms can turn from their original directions
	public float responsiveness		= 5.0f;	// How quick should the transforms be aligned to the reference object?
	
	
	// The threshold at which we will start applying bending.
	public float thresholdAngleDifference;
}

[System.Serializable]
public class NonAffectedJoints
{
	/// <summary>
	/// effect has no range enforced here.
	/// </summary>
	public Transform	joint;
	public float		effect;
}
