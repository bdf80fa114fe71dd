/*
 * Loads ground definitions from a comma-separated text asset into BCommonGround records keyed by
 * m_UID, which FindFromTBL looks up by ID and GetTBL exposes whole. Each line holds 17 cells whose
 * order must match the assignments in LoadData: UID, name, icon, resource, four dirt entries,
 * image, five integer cells, two home-team names and length.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 공통 - 구장
/// </summary>
public class BCommonGround
{
	public uint						m_UID							= 0;
	public string					m_Name							= null;
	public string					m_Icon							= null;
	public string					m_Resource						= null;
	
	public string					m_DirtyObject					= null;
	public string					m_Dirty0						= null;
	public string					m_Dirty1						= null;
	public string					m_Dirty2						= null;
	
	public string					m_Image							= null;
	
	/// <summary>
	/// The five m_String fields hold integers parsed from cells 9–13, not text.
	/// </summary>
	public int						m_String1						= 0;
	public int						m_String2						= 0;
	public int						m_String3						= 0;
	public int						m_String4						= 0;
	public int						m_String5						= 0;
	
	public string					m_HomeTeam1						= null;
	public string					m_HomeTeam2						= null;
	
	public float					m_Length						= 0.0f;
}

/// <summary>
/// 공통 - 구장 TBL
/// </summary>
public class BCommonGroundTBL : ClassObject
{
	//	구장 리스트.
	private Dictionary< uint, BCommonGround >				m_GroundTBL										= null;
	
	//	생성자 / 파괴자.
	public BCommonGroundTBL()
	{
		m_GroundTBL															= new Dictionary< uint, BCommonGround >();
	}

	~BCommonGroundTBL()
    {
    }

	public override int GetClassType()	{ return 17; }

	private bool LoadData( string tblName )
	{
		TextAsset textAsset = AssetBundleManager.LoadAssetBundleData( "AssetBundle_TBL", tblName ) as TextAsset;
		if ( textAsset == null )
		{
			Debug.LogError( " BCommonGroundTBL LoadData Resource Error!! : " + tblName );
			return false;
		}

		MemoryStream memoryStream = new MemoryStream( textAsset.bytes );
		StreamReader streamReader = new StreamReader( memoryStream, Encoding.UTF8 );

		//	데이터 파싱 로드.
		string readData = null;
		while ( !streamReader.EndOfStream )
		{
			readData = streamReader.ReadLine();
			
			string[] valueList					                   = readData.Split( ',' );
			
			BCommonGround pNewData				                   = new BCommonGround();
            // Cells are consumed in order, so inserting a column in the file shifts every later
            // field by one, and a line with fewer than 17 cells throws IndexOutOfRangeException.
            int nValueIndex                                        = 0;

			// Only the UID, the five integer cells and the length are parsed; every other cell is
			// stored as the raw text between commas.
			pNewData.m_UID						                   = uint.Parse( valueList[ nValueIndex++ ] );
			pNewData.m_Name						                   = valueList[ nValueIndex++ ];
			pNewData.m_Icon						                   = valueList[ nValueIndex++ ];
			pNewData.m_Resource					                   = valueList[ nValueIndex++ ];

			pNewData.m_DirtyObject				                   = valueList[ nValueIndex++ ];
			pNewData.m_Dirty0					                   = valueList[ nValueIndex++ ];
			pNewData.m_Dirty1					                   = valueList[ nValueIndex++ ];
			pNewData.m_Dirty2					                   = valueList[ nValueIndex++ ];
			
			pNewData.m_Image					                   = valueList[ nValueIndex++ ];
			
			pNewData.m_String1					                   = int.Parse( valueList[ nValueIndex++ ] );
			pNewData.m_String2					                   = int.Parse( valueList[ nValueIndex++ ] );
			pNewData.m_String3					                   = int.Parse( valueList[ nValueIndex++ ] );
			pNewData.m_String4					                   = int.Parse( valueList[ nValueIndex++ ] );
			pNewData.m_String5					                   = int.Parse( valueList[ nValueIndex++ ] );

			pNewData.m_HomeTeam1				                   = valueList[ nValueIndex++ ];
			pNewData.m_HomeTeam2				                   = valueList[ nValueIndex++ ];

			pNewData.m_Length					                   = float.Parse( valueList[ nValueIndex++ ] );
			
			// Add throws ArgumentException on a UID that appears twice, so a second Initialize on
			// the same instance fails on its first row.
			m_GroundTBL.Add( pNewData.m_UID, pNewData );
		}
		Debug.LogWarning( "-BCommonGroundTBL Data " + m_GroundTBL.Count + " Loaded!!" );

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

	//	구장 ID로부터 Ground 취득.
	public bool FindFromTBL( uint groundID, out BCommonGround pData )
	{
		// pData is null when groundID was not loaded.
		if( m_GroundTBL.TryGetValue( groundID, out pData ) )
		{
			return true;
		}

		return false;
	}

	//	큰 구장 리스트.
	public Dictionary< uint, BCommonGround > GetTBL()
	{
		// Callers receive the live dictionary, so enumerating it shows every loaded ground, and
		// any change they make affects later FindFromTBL calls.
		return m_GroundTBL;
	}
}
