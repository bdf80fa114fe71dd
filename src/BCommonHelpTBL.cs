/*
 * Loads help entries, each holding a UID, a title and a description, from a comma-separated text
 * asset into a dictionary keyed by UID, and returns them by ID through FindFromTBL.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 공통 - 도움말
/// </summary>
public class BCommonHelp
{
	public uint						m_UID							= 0;
	public string					m_Title							= null;
	public string					m_Description					= null;
}

/// <summary>
/// 공통 - 도움말 TBL
/// </summary>
public class BCommonHelpTBL : ClassObject
{
	//	도움말 리스트.
	private Dictionary< uint, BCommonHelp >					m_CommonHelpTBL											= null;
	
	//	생성자 / 파괴자.
	public BCommonHelpTBL()
	{
		m_CommonHelpTBL													= new Dictionary< uint, BCommonHelp >();
	}

	~BCommonHelpTBL()
    {
    }

	public override int GetClassType()	{ return 18; }

	private bool LoadData( string tblName )
	{
		TextAsset textAsset = AssetBundleManager.LoadAssetBundleData( "AssetBundle_TBL", tblName ) as TextAsset;
		if ( textAsset == null )
		{
			Debug.LogError( " BCommonHelpTBL LoadData Resource Error!! : " + tblName );
			return false;
		}

		MemoryStream memoryStream = new MemoryStream( textAsset.bytes );
		StreamReader streamReader = new StreamReader( memoryStream, Encoding.UTF8 );

		//	데이터 파싱 로드.
		string readData = null;
		while ( !streamReader.EndOfStream )
		{
			readData = streamReader.ReadLine();
			
			string[] valueList					= readData.Split( ',' );
			
			BCommonHelp pNewData				= new BCommonHelp();
            int nValueIndex                     = 0;

			pNewData.m_UID						= uint.Parse( valueList[ nValueIndex++ ] );
			pNewData.m_Title					= valueList[ nValueIndex++ ];
			pNewData.m_Description				= valueList[ nValueIndex++ ];
			
			// A UID that appears twice in the file throws ArgumentException.
			m_CommonHelpTBL.Add( pNewData.m_UID, pNewData );
		}
		Debug.LogWarning( "-Player m_CommonHelpTBL Data " + m_CommonHelpTBL.Count + " Loaded!!" );
		
		streamReader.Close();
		memoryStream.Close();
		
		return true;
	}
	
	/// <summary>
	/// 초기화
	/// </summary>
	/// <returns></returns>
	public bool Initialize( string tblName )
	{
		return LoadData( tblName );
	}

	//	ID로부터 도움말 취득.
	public bool FindFromTBL( uint teamID, out BCommonHelp pData )
	{
		// When the UID was not loaded, pData is null and the result is false.
		if( m_CommonHelpTBL.TryGetValue(teamID, out pData) )
		{
			return true;
		}

		return false;
	}
}
