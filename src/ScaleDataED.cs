/*
 * Component copy of ScaleData for editing in the editor. It adds the m_bScaleChange flag and logs
 * each scale it is given. Start and OnDrawGizmos are empty.
 */
using UnityEngine;

//에디터 모드에서 수정하는용.
public class ScaleDataED: MonoBehaviour
{	
	public 	GameObject		m_ParentObject = null;
	public	Vector3			m_Scale = new Vector3(1f,1f,1f);
	public	Vector3			m_Position = Vector3.zero;
	
	/// <summary>
	/// Defaults to true; the setter and getter only store and return this flag.
	/// </summary>
	public 	bool		m_bScaleChange = true;	// 스케일을 따라가느냐?? 마느냐??
	
	public	void		SetLocalScale(Vector3 scale)
	{
		// Logs every scale set, including repeats of the same value.
		Debug.Log(" Set Local Scale " + scale);
		m_Scale = scale;
	}
	
	public	Vector3		GetLocalScale()	{return m_Scale;}
	
	public	void		SetLocalPosition(Vector3 pos)
	{
		m_Position = pos;
	}
	
	public 		Vector3		GetLocalPosition()	{return m_Position;}
	
	
	public 		void 		SetParentObject(GameObject go)
	{
		m_ParentObject = go; 
	}
	
	public		GameObject	GetParentObject()
	{
		return 	m_ParentObject;
	}	
	
	public 		void		SetScaleChange(bool		bChange)
	{
		m_bScaleChange = bChange;
	}
	
	public		bool		GetScaleChange()		{return m_bScaleChange;}
	
	void Start()
	{
	}
	
	void OnDrawGizmos()
	{
	}
}
