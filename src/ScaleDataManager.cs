/*
 * Reads a per-UID text table of named bones, each with a position and a scale, and binds each row
 * to a GameObject looked up through the linked BipedLinker. While updating is switched on,
 * LateUpdate writes each stored scale back onto its object. SetBipedLinker must be called before
 * LoadScaleData, because every row name is resolved through it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class ScaleDataManager 
{
	private Dictionary<string, ScaleData>	m_BoneScaleList;
	private bool							m_bScaleUpdate;
	
	private BipedLinker		m_BipedLinker;	
	
	public ScaleDataManager()
	{
		m_BoneScaleList = new Dictionary<string, ScaleData>();

	}
	
	~ScaleDataManager()
	{	
	}
	
	public void SetBipedLinker( BipedLinker bipedLinker )
	{
		m_BipedLinker = bipedLinker;
	}

	public void ActiveUpdate()
	{
		m_bScaleUpdate = true;
	}

	public void DeActiveUpdate()
	{
		m_bScaleUpdate = false;
	}
	
	/// <summary>
	/// The first line of the text asset gives the row count, and each row after it is
	/// name,px,py,pz,sx,sy,sz. Any earlier entries are cleared first, and a name repeated within
	/// one file makes Add throw.
	/// </summary>
	public void LoadScaleData( uint UID )
	{
		TextAsset data = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", "TBL/" + UID.ToString()) as TextAsset;
			
		MemoryStream scaleStream = new MemoryStream(data.bytes);
		StreamReader scaleDataReader = new StreamReader(scaleStream);
		m_BoneScaleList.Clear();
		
		string str = scaleDataReader.ReadLine();
		int dataNum = int.Parse(str);
		
		ScaleData scaleData = null;
		string[] tempStr = null;
		
		GameObject bipedObj = null;
		
		// These vectors are reused for every row. Vector3 is a struct, so each setter receives its
		// own value.
		Vector3 posVec = Vector3.zero;
		Vector3 scaleVec = Vector3.zero;
		
		for ( int i = 0; i < dataNum; ++i ) {
			str = scaleDataReader.ReadLine();
			tempStr = str.Split(","[0]);
			
			bipedObj = m_BipedLinker.FindBiped(tempStr[0]);
			
			posVec.x = float.Parse( tempStr[1] );
			posVec.y = float.Parse( tempStr[2] );
			posVec.z = float.Parse( tempStr[3] );

			scaleVec.x = float.Parse( tempStr[4] );
			scaleVec.y = float.Parse( tempStr[5] );
			scaleVec.z = float.Parse( tempStr[6] );
			
			scaleData = new ScaleData();
			scaleData.SetGameObject( bipedObj );
			scaleData.SetLocalPosition( posVec );					
			scaleData.SetLocalScale( scaleVec );
						
			m_BoneScaleList.Add( tempStr[0], scaleData );
		}
	
		scaleDataReader.Close();			
		scaleStream.Close();	

	}
	
	/// <summary>
	/// Does nothing outside an ActiveUpdate/DeActiveUpdate window. Only the scale is written here,
	/// and the stored position is not applied.
	/// </summary>
	public void LateUpdate()
	{	
		if( !m_bScaleUpdate ) {
			return;	
		}
		
		foreach( KeyValuePair<string, ScaleData> bs in m_BoneScaleList ) {
			if( bs.Value.GetGameObject() != null ) {
				bs.Value.GetGameObject().transform.localScale 	 = bs.Value.GetLocalScale();
			}
		}
			
	}
	

}
