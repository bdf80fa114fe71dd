/*
 * Rebinds skinned equipment meshes onto one shared character skeleton so that parts from separate
 * prefabs animate with it. Start instantiates the LOD base character, makes seventeen part slots
 * indexed by the ITEM_EQUIP value, points the camera at the Bip001 bone and registers the camera
 * as the LOD reference. Each equip method instantiates a prefab temporarily and rebuilds every
 * SkinnedMeshRenderer or LevelOfDetail in it as a child of the base, with bones looked up by name.
 * It stores the results as one PartsObject in the slot and destroys the temporary instance. The
 * GUI drives the convert, LOD build and play paths.
 */
using UnityEngine;
using System;

public class SkinMeshTool : MonoBehaviourExtend
{
	GameObject m_CharBase;
	/// <summary>
	/// One slot per equipment kind, indexed by the ITEM_EQUIP value cast to int, so every value
	/// used must be below 17. An empty slot is null.
	/// </summary>
	PartsObject[] m_Parts;
	
	public Transform m_ConvertPrefabs;
	public Transform m_BuildPrefabs;
	
	public GameObject m_MainCamera;
	
	// Use this for initialization
	void Start ()
	{
		m_CharBase = Instantiate(Resources.Load("Player/PlayerCommon_LOD")) as GameObject;
		m_Parts = new PartsObject[17];
		
		BipedLinker linker = m_CharBase.GetComponent<BipedLinker>();
		
		m_MainCamera = GameObject.Find("Main Camera");
		m_MainCamera.GetComponent<CameraLookAt>().m_Target = linker.FindBiped("Bip001");
		
		GlobalData.SetLODObject(m_MainCamera);
	}
	
	
	#region GAMEINPUT
	public override int GetClassType()
	{
		return 10;
	}
	public override void RJoystickOnPress(RJoyStick stick)
	{
		
	}
	
	public override void RJoyStickOnRelease(RJoyStick stick)
	{
		
	}
	
	public override void RJoyStickOnChange(RJoyStick stick)
	{
		
	}
	#endregion
	
	public override void OnReport (OBJECT_REPORT_TYPE reportType, GameObject go)
	{
		
	}
	
	public override void OnUIEvent (GameObject go, POINTER_INFO pInfo)
	{
		
	}
		
	/// <summary>
	/// Depth-first search that checks the node itself before its children, so the first match in
	/// child order wins. Returns null when no node in the subtree has the name.
	/// </summary>
	private Transform FindChildByName(string ThisName, Transform ThisGObj)
	{
	    Transform ChildGObj;
	 
	    if(ThisGObj.name == ThisName)
	        return ThisGObj.transform; 

	    foreach(Transform child in ThisGObj)
	    {
	        ChildGObj = FindChildByName(ThisName, child);
	        if(ChildGObj != null)
	            return ChildGObj;
	    }
	 
	    return null;
	}
	
	
	/// <summary>
	/// The new renderer reuses the source mesh and materials, but its bones are the base's own
	/// transforms with the same names, so the part follows the base skeleton's animation. A bone
	/// name missing from the base leaves a null entry in the bones array.
	/// </summary>
	private GameObject ProcessBonedObject(Transform baseTransform, SkinnedMeshRenderer ThisRenderer)
    {
		GameObject newObject = new GameObject(ThisRenderer.sharedMesh.name);
		
		newObject.transform.parent = baseTransform;
		newObject.layer = 8;
		
		Debug.LogWarning(" ObjectName : " + ThisRenderer.sharedMesh.name );
		
		SkinnedMeshRenderer newRend = newObject.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
	    Transform[]	newBones = new Transform[ThisRenderer.bones.Length];
        for (int i = 0; i < ThisRenderer.bones.Length; i++)
            newBones[i] = FindChildByName(ThisRenderer.bones[i].name, baseTransform);
	    
		newRend.bones = newBones;
	    newRend.sharedMesh = ThisRenderer.sharedMesh;
	    newRend.materials = ThisRenderer.materials;
       
		return newObject;
    }
	
	/// <summary>
	/// Fills the slot without clearing it first; ChangeEquip is the variant that detaches the old
	/// part. The prefab instance is destroyed at the end because only its mesh and materials are
	/// kept, referenced from the new children.
	/// </summary>
	private void AttachEquip(ITEM_EQUIP iEquip, string resource)
	{
		GameObject prefab = Instantiate(Resources.Load(resource)) as GameObject;
		SkinnedMeshRenderer[] renderers = prefab.GetComponentsInChildren<SkinnedMeshRenderer>();
		
		// creating the parts object
		PartsObject pObj = new PartsObject();
		pObj.Initilaize(renderers.Length);
		
		int index = 0;
		GameObject child = null;
		foreach( SkinnedMeshRenderer renderer in renderers ) 
		{
			child = ProcessBonedObject(m_CharBase.transform, renderer);	
			pObj.SetObject(index, child);
			index ++;
		}
		
		m_Parts[(int)iEquip] = pObj;
		
		Destroy(prefab);
	}
	
	/// <summary>
	/// Detaches first, so a filled slot has its old PartsObject destroyed and nulled before the
	/// replacement is built. An empty slot is simply filled.
	/// </summary>
	private void ChangeEquip(ITEM_EQUIP iEquip, string resource)
	{
		DettachEquip(iEquip);
		
		GameObject prefab = Instantiate(Resources.Load(resource)) as GameObject;
		SkinnedMeshRenderer[] renderers = prefab.GetComponentsInChildren<SkinnedMeshRenderer>();
		
		// creating the parts object
		PartsObject pObj = new PartsObject();
		pObj.Initilaize(renderers.Length);
		
		// array index
		int index = 0;
		GameObject child = null;
		
		foreach( SkinnedMeshRenderer renderer in renderers ) 
		{
			child = ProcessBonedObject(m_CharBase.transform, renderer);	
			pObj.SetObject(index, child);
			index ++;
		}
		
		m_Parts[(int)iEquip] = pObj;
		
		Destroy(prefab);
	}
	
	/// <summary>
	/// Same steps as the string overload, but takes an assigned prefab transform instead of a
	/// Resources path.
	/// </summary>
	private void ChangeEquip(ITEM_EQUIP iEquip, Transform prefab)
	{
		DettachEquip(iEquip);
		
		GameObject obj = (Instantiate(prefab) as Transform).gameObject;
		SkinnedMeshRenderer[] renderers = obj.GetComponentsInChildren<SkinnedMeshRenderer>();
		
		// 建新的物件來裝模型
		PartsObject pObj = new PartsObject();
		pObj.Initilaize(renderers.Length);
		 
		// array index
		int index = 0;
		GameObject child = null;
		
		// 多種 material 的物件或多段式的部件，需要多個 SkinnedMeshRenderer
		foreach( SkinnedMeshRenderer renderer in renderers ) 
		{
			// 產生有動態骨架的子物件
			child = ProcessBonedObject(m_CharBase.transform, renderer);	
			
			// 把子物件加到身體物件中
			pObj.SetObject(index, child);
			
			// 設定陣列 index
			index ++;
		}
		
		// 寫入零件陣列中
		m_Parts[(int)iEquip] = pObj;
		
		// 産物(物件實體)不再被需要，全都放到 pObj 裡了，把它銷毀吧！
		Destroy(obj);
	}
	
	/// <summary>
	/// Differs from ProcessBonedObject only in where it looks. It searches for bones under
	/// boneTransform but parents the new object under baseTransform, so a LOD level can sit under
	/// its own holder object and still bind to the character's skeleton.
	/// </summary>
	private GameObject ProcessBonedLODObject(Transform boneTransform, Transform baseTransform, SkinnedMeshRenderer ThisRenderer)
    {
		GameObject newObject = new GameObject(ThisRenderer.sharedMesh.name);
		
		newObject.transform.parent = baseTransform;
		newObject.layer = 8;
		
		Debug.LogWarning(" ObjectName : " + ThisRenderer.sharedMesh.name );
		
		SkinnedMeshRenderer newRend = newObject.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
	    Transform[]	newBones = new Transform[ThisRenderer.bones.Length];
        for (int i = 0; i < ThisRenderer.bones.Length; i++)
            newBones[i] = FindChildByName(ThisRenderer.bones[i].name, boneTransform);
	    
		newRend.bones = newBones;
	    newRend.sharedMesh = ThisRenderer.sharedMesh;
	    newRend.materials = ThisRenderer.materials;
       
		return newObject;
    }
	
	/// <summary>
	/// Builds a fresh LevelOfDetail with as many levels as the source, and every source level
	/// object must carry a SkinnedMeshRenderer. Each level is rebound against the character base's
	/// bones but parented under the new holder, which itself hangs off the base.
	/// </summary>
	private GameObject ProcessLODObject(Transform baseTransform, LevelOfDetail LOD)
	{
		GameObject newObject = new GameObject(LOD.name);
		
		newObject.transform.parent = baseTransform;
		newObject.layer = 8;
		
		// 替換掉 level of detail script.
		LevelOfDetail LODScript = newObject.AddComponent(typeof(LevelOfDetail)) as LevelOfDetail;
		SkinnedMeshRenderer renderer = null;
		
		// copy level count and renderer...
		LODScript.LOD_OBJECT = new GameObject[LOD.LOD_OBJECT.Length];
		for(int i=0;i<LOD.LOD_OBJECT.Length;i++)
		{
			renderer = LOD.LOD_OBJECT[i].GetComponent<SkinnedMeshRenderer>();
			LODScript.LOD_OBJECT[i] = ProcessBonedLODObject(baseTransform, newObject.transform, renderer);
		}
		
		return newObject;
	}
		
	/// <summary>
	/// Creates one PartsObject entry per LevelOfDetail component found in the prefab; each entry is
	/// a holder object with its rebound levels.
	/// </summary>
	private void ChangeLODEquip(ITEM_EQUIP iEquip, string resource)
	{
		Debug.Log(" ChangeEquip : " + resource );
		DettachEquip(iEquip);
		
		GameObject prefab = Instantiate(Resources.Load(resource)) as GameObject;
		LevelOfDetail[] LODs = prefab.GetComponentsInChildren<LevelOfDetail>();
		
		// creating the parts object
		PartsObject pObj = new PartsObject();
		pObj.Initilaize(LODs.Length);
		
		// array index
		int index = 0;
		GameObject child = null;
		
		foreach( LevelOfDetail LOD in LODs ) 
		{
			child = ProcessLODObject(m_CharBase.transform, LOD);	
			pObj.SetObject(index, child);
			index ++;
		}
		
		m_Parts[(int)iEquip] = pObj;
		
		Destroy(prefab);
	}
	
	private void ChangeLODEquip(ITEM_EQUIP iEquip, Transform resource)
	{
		DettachEquip(iEquip);
		
		GameObject prefab = (Instantiate(resource) as Transform).gameObject;
		LevelOfDetail[] LODs = prefab.GetComponentsInChildren<LevelOfDetail>();
		
		// creating the parts object
		PartsObject pObj = new PartsObject();
		pObj.Initilaize(LODs.Length);
		
		// array index
		int index = 0;
		GameObject child = null;
		
		foreach( LevelOfDetail LOD in LODs ) 
		{
			child = ProcessLODObject(m_CharBase.transform, LOD);	
			pObj.SetObject(index, child);
			index ++;
		}
		
		m_Parts[(int)iEquip] = pObj;
		
		Destroy(prefab);
	}
	
	/// <summary>
	/// PartsObject.Destroy releases the slot's objects and the slot is then nulled, so later calls
	/// see it as empty. An empty slot is left alone.
	/// </summary>
	private void DettachEquip(ITEM_EQUIP iEquip)
	{
		if(m_Parts[(int)iEquip] != null)
		{
			m_Parts[(int)iEquip].Destroy();
			m_Parts[(int)iEquip] = null;
		}
	}
	
	private void CalcBackNo(int backNo)
	{
	  int left = backNo / 10;
	  int right = backNo % 10;
	
	  Debug.LogWarning(" Result : " + left + " , " +  right);
	}
	
	/// <summary>
	/// Texture paths are built from the digits. For 23, left 2 and right 3 give BNS22002, BNS22003,
	/// BNM22002 and BNM22003. For 7 the paths are BNS11007, BNS12007, BNM11007 and BNM12007, each
	/// under BackNoTexture.
	/// </summary>
	private void ApplyBackNo(int backNo)
	{
		BipedLinker linker = m_CharBase.GetComponent<BipedLinker>();
		linker.Initialize();
		
		GameObject backNoStrokeObject = linker.FindBiped("back_num");
		if(backNoStrokeObject == null)
		{
			Debug.LogError(" backNoStrokeObject == null ");
		}
		
		GameObject backNoObject = linker.FindBiped("back_num001");
		if(backNoObject == null)
		{
			Debug.LogError(" backNoObject == null ");	
		}
		

		string resource_01 = "BackNoTexture/NAM00001";
		string resource_02 = null;
		string resource_03 = null;
		string resource_04 = null;
		string resource_05 = null;
		
		if(backNo > 9)
		{
			int left = backNo / 10;
			int right = backNo % 10;
			
			resource_02 = "BackNoTexture/BNS2200" + left;
			resource_03 = "BackNoTexture/BNS2200" + right;
			resource_04 = "BackNoTexture/BNM2200" + left;
			resource_05 = "BackNoTexture/BNM2200" + right;
		}
		else
		{
			resource_02 = "BackNoTexture/BNS1100" + backNo;
			resource_03 = "BackNoTexture/BNS1200" + backNo;
			resource_04 = "BackNoTexture/BNM1100" + backNo;
			resource_05 = "BackNoTexture/BNM1200" + backNo;
		}
		
		SkinnedMeshRenderer rend = backNoStrokeObject.GetComponent<SkinnedMeshRenderer>();
		
		Debug.LogWarning("backNoStrokeObject MaterialCount = " + rend.materials.Length);
		
		Texture tex = null; 
		
		// Materials are chosen by name: str_1 gets resource_03, str_3 gets resource_02, and name
		// gets the NAM00001 texture. Each material is then tinted black.
		for(int i=0;i<rend.materials.Length;i++)
		{
			Debug.LogWarning("MaterialName : " + rend.materials[i].name);
			
			if(rend.materials[i].name.Contains("str_1") == true)
			{
				Debug.LogWarning(" Str1 Selected....." );
				tex = Resources.Load(resource_03) as Texture;
			}
			else if(rend.materials[i].name.Contains("str_3") == true)
			{
				Debug.LogWarning(" Str3 Selected....." );
				tex = Resources.Load(resource_02) as Texture;			
			}
			else if(rend.materials[i].name.Contains("name") == true)
			{
				Debug.LogWarning(" Name Selected....." );
				tex = Resources.Load(resource_01) as Texture;
			}
			
			rend.materials[i].SetTexture("_MainTex", tex);
			rend.materials[i].SetColor("_Color", new Color(0f,0f,0f,1.0f));
			
		}
	
		rend = backNoObject.GetComponent<SkinnedMeshRenderer>();
		Debug.LogWarning(" backNoObject MaterialCount = " + rend.materials.Length);
		
		// num_1 takes resource_05 and nom_3 takes resource_04, then each material is tinted
		// magenta.
		for(int i=0;i<rend.materials.Length;i++)
		{
			Debug.LogWarning("MaterialName : " + rend.materials[i].name);
			
			if(rend.materials[i].name.Contains("num_1") == true)
			{
				Debug.LogWarning(" num_1 Selected....." );
				tex = Resources.Load(resource_05) as Texture;
			}
			else if(rend.materials[i].name.Contains("nom_3") == true)
			{
				Debug.LogWarning(" nom_3 Selected....." );
				tex = Resources.Load(resource_04) as Texture;			
			}
			
			rend.materials[i].SetTexture("_MainTex", tex);
			rend.materials[i].SetColor("_Color", new Color(1f,0f,1f,1f));
		}
	}	
	
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
	{
	}
	
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) {}
	/// <summary>
	/// Logs the level count and size of the LODGroup on an instance of the Item/LodGroup prefab.
	/// </summary>
	private void ReComposite()
	{
		GameObject obj = Instantiate(Resources.Load("Item/LodGroup")) as GameObject;
		LODGroup group = obj.GetComponent<LODGroup>();
		
		Debug.Log("LOD Group Count : " + group.lodCount + " Size : " + group.size);
	}
	
	private void OnGUI()
	{
		int sample = 10;
		// Both buttons replace the body slot, so pressing one after the other swaps the converted
		// part for the LOD build and back.
		if(GUI.Button( new Rect(sample, 10, 80, 30), "CONVERT") )
		{
			ChangeEquip(ITEM_EQUIP.eIE_BODY, m_ConvertPrefabs);
		}
		
		if(GUI.Button( new Rect(sample, 50, 80, 30), "BUILD") )
		{
			ChangeLODEquip(ITEM_EQUIP.eIE_BODY, m_BuildPrefabs);
		}
		
		if(GUI.Button( new Rect(sample, 90, 80, 30), "PLAY") )
		{
			m_CharBase.animation.Play("B_cancel");	
		}
	}
	
	/// <summary>
	/// OnDrawGizmos also runs in the editor, so the global LOD camera reference is restored from
	/// the scene whenever it is null.
	/// </summary>
	private void OnDrawGizmos()
	{
		if(GlobalData.g_LODObject == null)
		{
			GlobalData.g_LODObject = GameObject.Find("Main Camera");
		}
	}
}
