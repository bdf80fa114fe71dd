/*
 * A component that mirrors a ball record's fields so they appear in the Unity inspector. SetData
 * copies each field, but the point arrays are shared by reference, so editing their entries here
 * also changes the source record.
 */
using UnityEngine;

public class BallDataED : MonoBehaviour
{
	public int			ID;
	
	public string		dataname;
	public int			count;
	public Vector3[]	SPMax;
	public Vector3[]	SPMin;
	
	public float		fInTime;
	public float		fOutTime;
	
	public float		fMinSpeed;
	public float		fMaxSpeed;
	
	public float		fThrowViewThrowRatio;
	public float		fHitViewThrowRatio;
	
	~BallDataED()
	{
	}

	public void SetData( BALLDATA data )
	{
		ID				= data.ID;
		dataname		= data.dataname;
		count			= data.count;
		SPMax			= data.SPMax;
		SPMin			= data.SPMin;
		
		fInTime			= data.fInTime;
		fOutTime		= data.fOutTime;
		
		fMinSpeed		= data.fMinSpeed;
		fMaxSpeed		= data.fMaxSpeed;
		
		fThrowViewThrowRatio = data.fThrowViewThrowRatio;
		fHitViewThrowRatio = data.fHitViewThrowRatio;
	}
	
}
