/*
 * Declares a class with an empty constructor and empty Start and Update methods.
 */
using UnityEngine;

public class GamePlayerRecordData
{
	
	public GamePlayerRecordData()
	{
		
	}
	
	void	Start()
	{

	}
	
	void Update()
	{

	}
	

}
