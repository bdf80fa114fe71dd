/*
 * Indexes every descendant of a character object by name so bones, skinned meshes, shadow objects
 * and name labels can be looked up, attached and detached. Initialize walks the hierarchy once
 * through CHCallBack, which fills the name map and the list of LevelOfDetail components. It then
 * caches the objects it uses often and applies the stored shadow option. Each frame, Update asks
 * the registered LOD components whether any of them is visible. Only then does it pick an LOD
 * level from the character's on-screen height and point the label billboards at the LOD camera.
 * LateUpdate skips the same frames; otherwise it moves the shadow objects under the footsteps bone
 * and runs the scale data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class BipedLinker : MonoBehaviour
{
	/// <summary>
	/// Name-to-object map filled by CHCallBack. FindBiped rebuilds it on demand when it is null,
	/// and AttachGameObject and DettachObject keep it in step with parenting changes made at
	/// runtime.
	/// </summary>
	private Dictionary<string, GameObject> m_BipedFinder=null;
	private ScaleDataManager               m_ScaleData ;
	private GameObject                     m_Biped001 = null;
	private GameObject                     m_BipedFootStep=null;
	private GameObject					   m_SHProjector = null;
	private GameObject					   m_NSShadow = null;
	/// <summary>
	/// Skinned mesh objects indexed by TEXTURE_MESH value, from eTM_START up to eTM_MAX. A slot
	/// whose mesh name is not found stays null and is skipped by the texture and shader methods.
	/// </summary>
	private GameObject[]				   m_SkinMeshList    = null;
	
	private SpriteText					   m_NameCard=null;
	private BillBoard					   m_NameCardBoard = null;

	private SpriteText					   m_AttrCard=null;
	private BillBoard					   m_AttrCardBoard = null;


	private Material					   m_ShadowMaterial = null;
	private int 						   m_ChildCount = -1;

	private SHADOW_OPTION 				   m_ShadowOption = SHADOW_OPTION.eSHO_NONE;

	/// <summary>
	/// LOD thresholds, as the fraction of screen height covered by a 1.8-unit column standing at
	/// the character's position.
	/// </summary>
	private const float					   cf_DistanceLOD1 = 0.1f;
	private const float					   cf_DistanceLOD2 = 0.04f;
	/// <summary>
	/// Filled alongside m_BipedFinder; these components decide visibility and receive the chosen
	/// LOD level.
	/// </summary>
	private List<LevelOfDetail>			   m_LodManagerList = null;
	private LOD_LEVEL                      m_LODLevel = LOD_LEVEL.LOD0;

	private bool						   m_bFullLOD = false;
	private bool 						   m_bCulling = true;
	/// <summary>
	/// Visibility result from this frame's Update, read by LateUpdate so both skip work on the same
	/// frames.
	/// </summary>
	private bool						   m_bPrevView = true;


	private enum LOD_LEVEL
	{
		LOD0 = 0 ,
		LOD1 = 1 ,
		LOD2 = 2 ,
	}


	/// <summary>
	/// Called once for each descendant during a traversal. Dictionary.Add throws on a repeated
	/// name, so with a duplicate the first object keeps the name. The error is logged with the
	/// owning player's role and name, and that child's LevelOfDetail is not registered, but the
	/// child count still goes up.
	/// </summary>
	void CHCallBack(GameObject child)
	{
		try {
			m_BipedFinder.Add(child.name,child);
			LevelOfDetail lodManager = child.GetComponent<LevelOfDetail>();
			if ( lodManager != null ) {
				m_LodManagerList.Add( lodManager );
			}
		} catch ( Exception e) {
			LinkData linkData = gameObject.GetComponent<LinkData>();
			AIPlayer aiPlayer = linkData.GetAIPlayer();

				Debug.LogError(" CHCallBack : " + child.name + 
							   ", Player = " + aiPlayer.GetAIRole() + 
							   ", Name = " + aiPlayer.GetCardBaseInfo().GetName() + 
							   ", Exception : " + e.Message );
		} 

		++m_ChildCount;
	}

	// Use this for initialization
	void Start () {
		Initialize();
	}

	void ClearData()
	{
		if(null!=m_BipedFinder) 
		{
			m_BipedFinder.Clear();
		}

		if ( null != m_LodManagerList ) {
			m_LodManagerList.Clear();
		}

	}

	// for pooler 
	public void Clear()
	{
		ClearData();
	}


	public void Initialize()
	{
		// Drops the old entries before rebuilding, so a re-initialized object picks up children
		// added or removed since the last traversal.
		ClearData();
		m_BipedFinder = null;
		m_SkinMeshList= null;
		m_LodManagerList = null;

		m_LodManagerList = new List<LevelOfDetail>();
		m_BipedFinder = new Dictionary<string, GameObject>();
		GameObjectUtil.IterateChildren(this.gameObject, CHCallBack, true);

		if(null==m_ScaleData) 
		{
			m_ScaleData = new ScaleDataManager();
			m_ScaleData.SetBipedLinker(this);
		}

		// skin mesh list initialize!!
		m_SkinMeshList = new GameObject[(int)TEXTURE_MESH.eTM_MAX];
		// MotionUtil.GetMeshName gives the child name to look up for each slot.
		for(TEXTURE_MESH i = TEXTURE_MESH.eTM_START ; i < TEXTURE_MESH.eTM_MAX; ++i)
		{
			m_SkinMeshList[(int)i] = FindBiped(MotionUtil.GetMeshName(i));
		}

		// These cached lookups run only while the field is null, so a repeated Initialize keeps
		// the objects found the first time.
		if(null==m_Biped001) 
		{
			m_Biped001 = FindBiped("Bip001");
		}

		if(null==m_SHProjector)
		{
			m_SHProjector = FindBiped("SHProjector");
		}

		if(null==m_BipedFootStep)
		{
			m_BipedFootStep = FindBiped("Bip001 Footsteps");
		}

		if(null==m_NSShadow)
		{
			m_NSShadow = FindBiped("NSShadow");
		}

		if(null==m_NameCard)
		{
			GameObject tempObj = FindBiped("NameCard");
			if(tempObj!=null)
			{
				m_NameCard = tempObj.GetComponent<SpriteText>();
				m_NameCardBoard = tempObj.GetComponent<BillBoard>();
			}
		}

		if(null==m_AttrCard)
		{
			GameObject tempObj = FindBiped("AnimName");
			if(tempObj!=null)
			{
				m_AttrCard = tempObj.GetComponent<SpriteText>();
				m_AttrCardBoard = tempObj.GetComponent<BillBoard>();
			}
		}

		MonoBehaviourExtend entry = GlobalData.GetGameManager();
		// With this manager class type and global shadows off, the projector is hidden; the
		// ApplyShadowOption call below still reactivates it when the stored option is a projection
		// mode.
		if ( entry != null && entry.GetClassType() == 6 && !GlobalData.g_bUseShadow && m_SHProjector != null ) {
			m_SHProjector.SetActive(false);
		}

		ApplyShadowOption(m_ShadowOption);
		ResetShader();
	}


	/// <summary>
	/// Enabling culling sets updateWhenOffscreen to true on every skinned mesh renderer below this
	/// object; disabling sets it to false.
	/// </summary>
	void CullingCallBack(GameObject child) 
	{
		SkinnedMeshRenderer smr = child.GetComponent<SkinnedMeshRenderer>();
		if ( smr != null ) {
			smr.updateWhenOffscreen = m_bCulling ;
		}

	}

	public bool GetCulling()
	{
		return m_bCulling;
	}
	
	public void EnableCulling()
	{
		// Returns early when already in this state, so the hierarchy is not walked again.
		if ( m_bCulling ) {
			return;
		}

		m_bCulling = true;
		GameObjectUtil.IterateChildren(this.gameObject, CullingCallBack, true);
	}
	
	public void DisableCulling()
	{
		if ( !m_bCulling ) {
			return;
		}

		m_bCulling = false;
		GameObjectUtil.IterateChildren(this.gameObject, CullingCallBack, true);
	}


	/// <summary>
	/// Recomputes the bounds of each mesh collider's shared mesh, so any other collider using the
	/// same mesh sees the new bounds too.
	/// </summary>
	void CalcBoundCallBack(GameObject child) 
	{
		MeshCollider mesh = child.GetComponent<MeshCollider>();
		if ( mesh != null ) {
			mesh.sharedMesh.RecalculateBounds();
		}
	}

	public void RecalcBoundBox()
	{
		GameObjectUtil.IterateChildren(this.gameObject, CalcBoundCallBack, true);
	}


	/// <summary>
	/// Stores the option even when it matches no case, so a later Initialize reapplies it. NONE
	/// hides both shadow objects and NORMAL shows only the simple shadow. Both projection modes
	/// fall through to the same branch, which shows only the projector. Shadow objects that were
	/// not found are skipped.
	/// </summary>
	public void ApplyShadowOption(SHADOW_OPTION shadowOption)
	{
		m_ShadowOption = shadowOption;

		switch ( shadowOption ) {
		case SHADOW_OPTION.eSHO_NONE :
			if ( m_SHProjector == null ) {
				Debug.LogError("BipedLinker ApplyShadowOption, m_SHProjector == null!!!");
			}

			if ( null != m_NSShadow ) {
				m_NSShadow.SetActive(false);
			}	

			if ( null != m_SHProjector ) {
				m_SHProjector.SetActive(false);
			}

		break;
		case SHADOW_OPTION.eSHO_NORMAL :
			if ( null != m_SHProjector ) {
				m_SHProjector.SetActive(false);
			}
			if ( null != m_NSShadow ) {
				m_NSShadow.SetActive(true);
			}
		break;

		case SHADOW_OPTION.eSHO_PROJECTION :
			
		case SHADOW_OPTION.eSHO_RT_PROJECTION :
			if ( null != m_NSShadow ) {
				m_NSShadow.SetActive(false);
			}
			if ( null != m_SHProjector ) {
				m_SHProjector.SetActive(true);
			}
		break;
		default:

		break;
		}
	}

	/// <summary>
	/// Creates the LOD list and the name map lazily, walking the hierarchy if the map was never
	/// built. Returns null for an unknown name.
	/// </summary>
	public GameObject FindBiped(string bipedName)
	{
		if ( null == m_LodManagerList ) {
			m_LodManagerList = new List<LevelOfDetail>();
		}
	
		if ( null == m_BipedFinder) {
			m_BipedFinder = new Dictionary<string, GameObject>();
			GameObjectUtil.IterateChildren(this.gameObject, CHCallBack, true);
		}

		GameObject retObj = null;
		m_BipedFinder.TryGetValue(bipedName,out retObj);

		return retObj;
	}

	public void DettachAll()
	{
	 	// Only unparents the children of each registered object. The map keeps its entries, so
	 	// FindBiped still returns the detached objects.
	 	foreach( KeyValuePair<string,GameObject> entry in m_BipedFinder )
		{
			entry.Value.transform.DetachChildren();
		}
	}

	/// <summary>
	/// Refuses an object whose name is already registered. attachObjectName must name a registered
	/// object. obj is snapped onto it with zero offset, no rotation and unit local scale, then
	/// registered under its own name so it can be found and detached later.
	/// </summary>
	public void AttachGameObject( string attachObjectName, GameObject obj )
	{
		if ( FindBiped(obj.name) != null ) {
			Debug.LogWarning("Already Attached.... Name : " + obj.name);
			return;
		}

		GameObject attachObject = FindBiped(attachObjectName);

		obj.transform.parent = attachObject.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localRotation = Quaternion.identity;
		obj.transform.localScale = Vector3.one;
		
		m_BipedFinder.Add(obj.name, obj);
	}

	/// <summary>
	/// Unparents the object and removes its name from the map, so AttachGameObject accepts that
	/// name again later. Returns null with a warning when the name is unknown.
	/// </summary>
	public GameObject DettachObject(string objectName)
	{
		GameObject retObj = FindBiped(objectName);
		if ( retObj == null ) {
			Debug.LogWarning("BLinker DettachObject Can't Find Object : " + objectName );
			return null;
		}

		retObj.transform.parent = null;

		m_BipedFinder.Remove(objectName);

		return retObj;
	}

	

	/// <summary>
	/// Creates the scale manager on first use, so scale data can be loaded before Initialize has
	/// run.
	/// </summary>
	public void LoadScaleData(uint UID)
	{
		if(null==m_ScaleData)
		{
			m_ScaleData = new ScaleDataManager();
			m_ScaleData.SetBipedLinker(this);
		}

		m_ScaleData.LoadScaleData(UID);
	}

	
	/// <summary>
	/// Requires m_ScaleData to exist, created by Initialize or LoadScaleData.
	/// </summary>
	public void ActiveScaleData()
	{ 
		m_ScaleData.ActiveUpdate(); 
	}
	
	public void DeActiveScaleData() 
	{ 
		m_ScaleData.DeActiveUpdate(); 
	}

	
	/// <summary>
	/// Loads one texture per mesh slot from Resources at m_Folder followed by the slot's file name;
	/// for example, folder "Char/" and name "body" give "Char/body". A missing texture is logged
	/// and still passed to SetTexture, as null.
	/// </summary>
	public void ChangeTexture(TEXTURE_DATA tData)
	{
		string fullResName = null;
		Texture temp = null;
		
		for(TEXTURE_MESH i = TEXTURE_MESH.eTM_START ; i < TEXTURE_MESH.eTM_MAX; ++i)
		{
			fullResName = tData.m_Folder + tData.m_TextureName[(int)i];

			
			temp = Resources.Load(fullResName ) as Texture;

			if ( temp == null ) {
				Debug.LogError(" Texture Not Exist!! : " + tData.m_TextureName[(int)i] );
			}

			// material 처리.!!
			if ( m_SkinMeshList[(int)i] != null ) {
				SkinnedMeshRenderer renderer = m_SkinMeshList[(int)i].GetComponent<SkinnedMeshRenderer>();						
				renderer.material.SetTexture("_MainTex", temp);
			}
		}
	}

	/// <summary>
	/// Every non-null skinned mesh slot gets the same shader, looked up once per slot.
	/// </summary>
	public void ShaderChange(string ShaderName)
	{
		for(TEXTURE_MESH i = TEXTURE_MESH.eTM_START ; i < TEXTURE_MESH.eTM_MAX; ++i)
		{
			if ( m_SkinMeshList[(int)i] != null ) {
				SkinnedMeshRenderer renderer = m_SkinMeshList[(int)i].GetComponent<SkinnedMeshRenderer>();
				
				Material material = renderer.material;
				Shader shader = Shader.Find(ShaderName);
				material.shader = shader;
			}
		}
	}

	

	/// <summary>
	/// Reassigns each material's shader by its own name. renderer.material returns a per-renderer
	/// copy, so only this character's meshes are touched.
	/// </summary>
	void ResetShader()
	{
		for(TEXTURE_MESH i = TEXTURE_MESH.eTM_START ; i < TEXTURE_MESH.eTM_MAX; ++i)
		{
			if ( m_SkinMeshList[(int)i] != null ) {
				SkinnedMeshRenderer renderer = m_SkinMeshList[(int)i].GetComponent<SkinnedMeshRenderer>();
				
				Material material = renderer.material;
				material.shader = Shader.Find(material.shader.name);
				
			}
		}
	}

	/// <summary>
	/// Moves the child to layer 11 and replaces all of its materials with new copies of
	/// m_ShadowMaterial, keeping the same material count. A child without a renderer only changes
	/// layer.
	/// </summary>
	void ShadowMaterialCallback(GameObject child)
	{
		child.layer = 11;

		if ( child.renderer == null) {
			return ;
		}
		
		Material[] newMaterial = new Material[child.renderer.materials.Length];

		for ( int i = 0 ; i < newMaterial.Length ; i ++ ) {
			newMaterial[i] = new Material(m_ShadowMaterial);
		}

		child.renderer.sharedMaterials = newMaterial;
	}

	public void ApplyShadowMaterial()
	{
	}

	/// <summary>
	/// Projects a ground point and a point 1.8 units above it at the object's x and z. It clamps
	/// the bottom to the screen's lower edge and the top to its upper edge, then returns the pixel
	/// height between them; for example, bottom at -20 and top at 300 give 300.
	/// </summary>
	float PosToScreenY( Camera LODCamera , Vector3 Pos )
	{
		Vector3 v3_Bottom = LODCamera.WorldToScreenPoint(new Vector3(Pos.x , 0.0f, Pos.z));  
		Vector3 v3_Top =  LODCamera.WorldToScreenPoint(new Vector3(Pos.x , 1.8f , Pos.z ));  

		if(0.0f>v3_Bottom.y) v3_Bottom.y = 0.0f;
		if(Screen.height<v3_Top.y) v3_Top.y = Screen.height;

		return ( v3_Top.y - v3_Bottom.y );
	}

	
	
	/// <summary>
	/// Sends the current level, as 0, 1 or 2, to every registered LevelOfDetail.
	/// </summary>
	void ProcessLOD()
	{
		for ( int i = 0 ; i < m_LodManagerList.Count ; i ++ ) {
			m_LodManagerList[i].ProcessLOD((int)m_LODLevel);
		}	
	}


	public void SetFullLevelLOD(bool bForce)
	{
		m_bFullLOD = bForce;
	}

	/// <summary>
	/// True as soon as any registered LOD reports visible; with no LevelOfDetail children it is
	/// always false.
	/// </summary>
	bool	CheckIsVisible()
	{
		for ( int i = 0 ; i < m_LodManagerList.Count ; i ++ ) {
			if ( m_LodManagerList[i].IsVisible() ) {
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Example on a 720-pixel screen: 50 pixels is 0.069 of the height, which falls between 0.04
	/// and 0.1, so the result is LOD1. Below 28.8 pixels gives LOD2, and 72 pixels or more gives
	/// LOD0. Full LOD forces LOD0 and pushes it every frame; otherwise a level is pushed only when
	/// it changes.
	/// </summary>
	void	UpdateLOD()
	{
		float fPixel = PosToScreenY(GlobalData.g_LODObject.camera , gameObject.transform.position);
		float fScreenPercentage = fPixel / Screen.height;

		LOD_LEVEL	newLODLevel;

		if ( fScreenPercentage < cf_DistanceLOD2 ) {
			newLODLevel = LOD_LEVEL.LOD2;
		} else if ( fScreenPercentage >= cf_DistanceLOD2 && fScreenPercentage < cf_DistanceLOD1 ) {
			newLODLevel = LOD_LEVEL.LOD1;
		} else {
			newLODLevel = LOD_LEVEL.LOD0;
		}
		
		if ( m_bFullLOD ) {
			m_LODLevel = LOD_LEVEL.LOD0;
			ProcessLOD();
		} else {
			if ( m_LODLevel != newLODLevel ) {
				m_LODLevel = newLODLevel;
				ProcessLOD();
			}
		}


	}

	/// <summary>
	/// Needs a LinkData component on this object. For a player whose role is eAPR_NONE the label
	/// text is emptied. The active state is written only when it differs.
	/// </summary>
	public void  ActiveNameCard(bool bActive)
	{
		if ( m_NameCard != null ) {
			LinkData linkData = gameObject.GetComponent<LinkData>();
			AIPlayer player = linkData.GetAIPlayer();
			
			if ( player != null ) {
				AIPLAYER_ROLE aiPlayerRole = player.GetAIRole();
				if ( aiPlayerRole == AIPLAYER_ROLE.eAPR_NONE ) {
					m_NameCard.Text=string.Empty;
				}
			}


			if ( m_NameCard.gameObject.activeSelf != bActive ) {
				m_NameCard.gameObject.SetActive(bActive);
			}
		}		
	}

	public void ActiveAttrCard(bool bActive)
	{
		if ( m_AttrCard != null ) {
			if ( m_AttrCard.gameObject.activeSelf != bActive ) {
				m_AttrCard.gameObject.SetActive(bActive);
			}
		}		
	}


	public void  SetAttrText(string strAttr)
	{
		if ( m_AttrCard != null ) {
			m_AttrCard.Text = strAttr;
		}
	}

	public void	 SetNameText(string strName,Color nameColor)
	{
		if ( m_NameCard != null ) {
						
			m_NameCard.Text = strName;
			m_NameCard.Color = nameColor;
		}
	}

	public SpriteText GetNameCard()
	{
		return m_NameCard;
	}

	public SpriteText GetAttrCard()
	{
		return m_AttrCard;
	}

	/// <summary>
	/// Only LOD objects whose GetEnable is true are toggled, and each one switched on has its LOD
	/// reset.
	/// </summary>
	void ProcessLODActive( bool bActive )
	{
		foreach( LevelOfDetail lod in m_LodManagerList ) {
			if ( lod.GetEnable() ) {
				lod.gameObject.SetActive( bActive );
				if ( bActive ) {
					lod.ResetLOD();
				}
			}
		}
	}
		// Update is called once per frame
	void Update () {
		

		// When nothing is visible Update stops here, skipping LOD selection and the billboard
		// camera updates.
		m_bPrevView = CheckIsVisible();
		if ( !m_bPrevView ) {
			return;
		}

		UpdateLOD();

		// Initialize takes the billboard from the same object as the label, so it is used here
		// whenever the label exists.
		if(null!=m_NameCard) 
		{
			m_NameCardBoard.SetCamera(GlobalData.g_LODObject.camera);
		}

		if ( null != m_AttrCard ) {
			m_AttrCardBoard.SetCamera(GlobalData.g_LODObject.camera);
		}

	}



	void LateUpdate()
	{
		if ( !m_bPrevView ) {
			return;
		}

		// The projector follows the footsteps bone on x and z but keeps its own height.
		if ( m_SHProjector != null && GlobalData.g_bUseShadow  ) {
			Vector3 v3Footstep = m_BipedFootStep.transform.position;
			Vector3 v3Project  = m_SHProjector.transform.position;
							
			m_SHProjector.transform.position = new Vector3(v3Footstep.x, v3Project.y, v3Footstep.z);
		}

		if ( m_ScaleData != null ) {
			m_ScaleData.LateUpdate();
		}


		// The simple shadow is placed just above ground, at y 0.01, under the footsteps bone, and
		// only while it is active.
		if ( m_NSShadow != null ) {
			if ( m_NSShadow.activeSelf ) {
				Vector3 v3Footstep = m_BipedFootStep.transform.position;
				m_NSShadow.transform.position = new Vector3(v3Footstep.x, 0.01f , v3Footstep.z);
			}
		}
	}
}
