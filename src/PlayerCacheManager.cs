using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the player, motion, item and stadium objects that the loading scene makes from their
/// bundles, so the match scenes can copy them after the bundles are unloaded. It lives on the
/// "PlayerCacheManager" object (GlobalData.GetPlayerCacheManagerObj), which stays across levels.
/// </summary>
public class PlayerCacheManager : MonoBehaviour
{
	private Dictionary<string, GameObject>	m_ObjList		= new Dictionary<string, GameObject>();

	private GameObject						m_StadiumObj	= null;

	void Awake()
	{
		DontDestroyOnLoad( this.gameObject );
	}

	/// <summary>
	/// A key already in the cache keeps its first object.
	/// </summary>
	public void AddObj( string key, GameObject obj )
	{
		if ( m_ObjList.ContainsKey( key ) )
		{
			return;
		}

		m_ObjList.Add( key, obj );
	}

	public void AddStadiumObj( GameObject obj )
	{
		m_StadiumObj = obj;
	}

	public GameObject GetStadiumObj()
	{
		return m_StadiumObj;
	}

	/// <summary>
	/// The cached object, switched on so that copies made from it are active; null if none.
	/// </summary>
	public GameObject FindObj( string key )
	{
		GameObject obj = null;
		if ( m_ObjList.TryGetValue( key, out obj ) == false || obj == null )
		{
			return null;
		}

		obj.SetActive( true );
		return obj;
	}

	/// <summary>
	/// As FindObj(key); when nothing was cached under the key (editor and full version load no
	/// bundles), the resource at path is returned instead.
	/// </summary>
	public GameObject FindObj( string key, string path )
	{
		GameObject obj = FindObj( key );
		if ( obj == null )
		{
			obj = Resources.Load( path ) as GameObject;
		}

		return obj;
	}

	public void DeactiveObj( string key )
	{
		GameObject obj = null;
		if ( m_ObjList.TryGetValue( key, out obj ) && obj != null )
		{
			obj.SetActive( false );
		}
	}

	/// <summary>
	/// Switches off every cached player and item object; the stadium is left as it is.
	/// </summary>
	public void DeactiveObjAll()
	{
		foreach ( GameObject obj in m_ObjList.Values )
		{
			if ( obj != null )
			{
				obj.SetActive( false );
			}
		}
	}

	/// <summary>
	/// Destroys every cached object, the stadium too, when their bundles are unloaded.
	/// </summary>
	public void ClearAll()
	{
		foreach ( GameObject obj in m_ObjList.Values )
		{
			if ( obj != null )
			{
				Destroy( obj );
			}
		}
		m_ObjList.Clear();

		if ( m_StadiumObj != null )
		{
			Destroy( m_StadiumObj );
			m_StadiumObj = null;
		}
	}
}
