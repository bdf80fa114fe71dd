/*
 * Caches scene objects in an array indexed by GOBJECT_TYPE, finding each by its enum member's name
 * from HitLBase up to eGOT_MAX; missing objects are logged and left null, as are slots below
 * HitLBase.
 */
using System;
using UnityEngine;

public class UGameObjectManager
{
	#region Class Member

	GameObject[] m_GameObejctList = new GameObject[(int)GOBJECT_TYPE.eGOT_MAX];

	#endregion Class Member

	#region Constructor Destructor
	public UGameObjectManager()
	{ }

	~UGameObjectManager()
	{
		m_GameObejctList = null;
	}
	#endregion Constructor Destructor

	#region Methods

	public void Initialize()
	{
		GameObject go = null;
		for (GOBJECT_TYPE i = GOBJECT_TYPE.HitLBase; i < GOBJECT_TYPE.eGOT_MAX; ++i)
		{
			go = GameObject.Find(i.ToString());
			if (go != null)
			{
				m_GameObejctList[(int)i] = GameObject.Find(i.ToString());
			}
			else
			{
				Debug.LogError(" UGameObjectManager ERROR!! Object Can not Found!! Name : " + i.ToString());
			}
		}
	}

	public GameObject GetGameObject(GOBJECT_TYPE gotype)
	{
		return m_GameObejctList[(int)gotype];
	}

	#endregion Methods
}
