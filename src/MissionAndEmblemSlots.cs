/*
 * Bookkeeping for the rows that MissionSceneUI puts into its mission and emblem scroll lists. Each
 * slot keeps the instantiated row object and the child objects that get compared with the last
 * clicked control, so a click can be traced back to a mission ID or an emblem entry.
 */
using UnityEngine;


public class MissioinSlot
{
	public uint		m_MissioinID		= 0;
	
	public GameObject	m_ListContainer		= null;
	public GameObject	m_ClickEvent		= null;
	
	public GameObject	m_Select			= null;
	
	
	public void Destroy()
	{
		MonoBehaviour.Destroy( m_ListContainer );
	}
	
	/// <summary>
	/// Returns true only when a click area was assigned and it is the very object passed in.
	/// </summary>
	public bool CheckClick( GameObject go )
	{
		if ( m_ClickEvent == null )
			return false;
		
		if ( go == m_ClickEvent )
			return true;
		
		return false;
	}
	
	public void SetActive_Select( bool bActive )
	{
		if ( m_Select != null )
		{
			m_Select.SetActive( bActive );
		}
	}
}

public class EmblemInfo
{
	public uint 	m_EmblemID					= 0;
	public uint		m_CurrentCount				= 0;

}

public class EmblemSlot
{
	public GameObject 		m_ListContainer 			= null;
	
	/// <summary>
	/// Six cells per row, matched by index with m_EmblemInfo. A cell left null never matches a
	/// click.
	/// </summary>
	public GameObject[]		m_Icon 						= new GameObject[6];
	
	public EmblemInfo[]		m_EmblemInfo 				= new EmblemInfo[6];
	
	public void Destroy()
	{
		MonoBehaviour.Destroy( m_ListContainer );
		
		for( int ii = 0; ii < 6; ii++ )
		{
			MonoBehaviour.Destroy( m_Icon[ii] );
		}
	}
	
	public EmblemInfo CheckClick_Icon( GameObject go )
	{
		for( int ii = 0; ii < 6; ii++ )
		{
			if ( go == m_Icon[ii] )
			{
				return m_EmblemInfo[ii];
			}
		}
		
		return null;
	}
}
