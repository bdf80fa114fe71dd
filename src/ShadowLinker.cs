/*
 * Indexes the children that GameObjectUtil.IterateChildren reports, keyed by name. Each frame it
 * keeps a shadow projector, and an optional shadow camera, positioned above Bip001. On request it
 * switches the shader on eleven named body-part renderers between two shaders. The index is built
 * lazily by whichever of Start or FindBiped runs first, so other objects may look things up before
 * Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShadowLinker : MonoBehaviour 
{
    /// <summary>
    /// Maps child name to object and is filled through ChildCallBack. Two children with the same
    /// name make Add throw.
    /// </summary>
    Dictionary<string,GameObject>		m_BipedFinder;
	GameObject							m_Biped001;
	GameObject							m_ShadowProj;
	GameObject							m_ShadowCamera;
	GameObject[]						m_Material;
	
	Shader								m_WBShader;
	Shader								m_MDiffuseShader;

	int m_ChildCount;

	private void ChildCallBack( GameObject child )
	{
	    m_BipedFinder.Add( child.name,child );
		m_ChildCount ++;
	}	
	
	void Start () 
	{
		if( m_BipedFinder == null ) {
			m_BipedFinder = new Dictionary<string, GameObject>();
        	GameObjectUtil.IterateChildren( this.gameObject, new GameObjectUtil.ChildHandler(ChildCallBack), true );
		}
		
		m_Biped001    = FindBiped("Bip001");
		m_ShadowProj  = FindBiped("ShadowProj");
		m_ShadowCamera = FindBiped("ShadowCamera");
		
		// Slots 0 to 9 are used without null checks by both shader swaps. Only slot 10 may be
		// absent.
		m_Material = new GameObject[11];
		m_Material[0] = FindBiped("Arm");
		m_Material[1] = FindBiped("Back_name");
		m_Material[2] = FindBiped("Back_number");
		m_Material[3] = FindBiped("Cap");
		m_Material[4] = FindBiped("Face");
		m_Material[5] = FindBiped("L_hand");
		m_Material[6] = FindBiped("Pants");
		m_Material[7] = FindBiped("R_hand");
		m_Material[8] = FindBiped("Shose");
		m_Material[9] = FindBiped("Up_body");
		m_Material[10] = FindBiped("Bat_00");
		
		m_WBShader = Shader.Find("FullCount/Basic");
		m_MDiffuseShader = Shader.Find("Mobile/Diffuse");
			
		
	}
	
	/// <summary>
	/// Going through renderer.material gives each renderer its own material instance before the
	/// shader is replaced.
	/// </summary>
	public void ChangeDiffuseShader()
	{
		
		m_Material[0].renderer.material.shader = m_MDiffuseShader;
		m_Material[1].renderer.material.shader = m_MDiffuseShader;
		m_Material[2].renderer.material.shader = m_MDiffuseShader;
		m_Material[3].renderer.material.shader = m_MDiffuseShader;
		m_Material[4].renderer.material.shader = m_MDiffuseShader;
		m_Material[5].renderer.material.shader = m_MDiffuseShader;
		m_Material[6].renderer.material.shader = m_MDiffuseShader;
		m_Material[7].renderer.material.shader = m_MDiffuseShader;
		m_Material[8].renderer.material.shader = m_MDiffuseShader;
		m_Material[9].renderer.material.shader = m_MDiffuseShader;
		if (m_Material[10]!=null)
		m_Material[10].renderer.material.shader = m_MDiffuseShader;
		
		
	}
	
	public void ChangeWBShader()
	{
		
		m_Material[0].renderer.material.shader = m_WBShader;
		m_Material[1].renderer.material.shader = m_WBShader;
		m_Material[2].renderer.material.shader = m_WBShader;
		m_Material[3].renderer.material.shader = m_WBShader;
		m_Material[4].renderer.material.shader = m_WBShader;
		m_Material[5].renderer.material.shader = m_WBShader;
		m_Material[6].renderer.material.shader = m_WBShader;
		m_Material[7].renderer.material.shader = m_WBShader;
		m_Material[8].renderer.material.shader = m_WBShader;
		m_Material[9].renderer.material.shader = m_WBShader;
		if (m_Material[10]!=null)
		m_Material[10].renderer.material.shader = m_WBShader;
		
		
		
	}
	
	
    /// <summary>
    /// When the name is absent, TryGetValue leaves rtv null, and null is returned.
    /// </summary>
    public GameObject FindBiped( string bipedName )
	{
		if( m_BipedFinder == null ) {
			m_BipedFinder = new Dictionary<string, GameObject>();
			GameObjectUtil.IterateChildren( this.gameObject, new GameObjectUtil.ChildHandler(ChildCallBack), true );
		}	
		
		GameObject rtv = null;
		
		if( !m_BipedFinder.TryGetValue( bipedName,out rtv ) ) {

		}
		
		return rtv;
	}
	
	/// <summary>
	/// Unparents the children of each indexed object. The index is left as is, so its entries still
	/// refer to the detached objects.
	/// </summary>
	public void DetachAll()
	{
		foreach( KeyValuePair<string,GameObject> pair in m_BipedFinder ) {
			pair.Value.transform.DetachChildren();
		}		
		
	}
	
	
	/// <summary>
	/// The shadow objects follow Bip001 in X and Z only. With a shadow camera, the projector and
	/// camera sit at fixed heights of 8.6 and 11.3. Without one, the projector sits at 0.5.
	/// </summary>
	void Update () 
	{
		if( m_ShadowProj != null && m_Biped001 != null) {


				Vector3 temp = m_Biped001.transform.position;

				
				if (m_ShadowCamera != null )
				{
					temp.y = 8.6f;
					m_ShadowProj.transform.position = temp;	
					temp.y = 11.3f;
					m_ShadowCamera.transform.position = temp;	
				}
				else
				{
					temp.y = 0.5f;
					m_ShadowProj.transform.position = temp;	
				}
		}
	}
}
