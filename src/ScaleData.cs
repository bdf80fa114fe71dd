/*
 * Plain holder for a game object, its parent, a scale (default 1,1,1) and a position. The setters
 * only store values, and none of this code touches a Transform.
 */
using UnityEngine;

// 원래의 기본 클래스
public class ScaleData
{	
	public 	GameObject		m_GameObject = null;
	public 	GameObject		m_ParentObject = null;
	public	Vector3			m_Scale = new Vector3(1f,1f,1f);
	public	Vector3			m_Position = Vector3.zero;
	
	public	void		SetLocalScale(Vector3 scale)
	{
		m_Scale = scale;
	}
	
	public	Vector3		GetLocalScale()	{return m_Scale;}
	
	public	void		SetLocalPosition(Vector3 pos)
	{
		m_Position = pos;
	}
	
	public 		Vector3		GetLocalPosition()	{return m_Position;}
	
	public 		void 		SetGameObject(GameObject	go)
	{
		m_GameObject = go;
	}
	
	public		GameObject	GetGameObject()		{return m_GameObject;}
	
	public 		void 		SetParent(GameObject go)
	{
		m_ParentObject = go;
	}
	
	public		GameObject	GetParent()			{return m_ParentObject;}	
}
