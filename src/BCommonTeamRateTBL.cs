/*
 * Loads team rank bands, each with a UID, label text, min and max, from a comma-separated text
 * asset and maps an average score to a rank index through GetTeamRate. Rows are stored in a
 * dictionary keyed by UID, and GetTeamRate walks that dictionary in its enumeration order.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 공통 - 팀 경력별 랭크
/// </summary>
public class BCommonTeamRate
{
	public uint						m_UID							= 0;
	public string					m_Text							= null;
	public int						m_min							= 0;
	public int						m_max							= 0;
}

/// <summary>
/// 공통 - 팀 경력별 랭크
/// </summary>
public class BCommonTeamRateTBL : ClassObject
{
	//	랭크 리스트.
	private Dictionary< uint, BCommonTeamRate >					m_CommonTeamRateTBL											= null;
	
	//	생성자 / 파괴자.
	public BCommonTeamRateTBL()
	{
		m_CommonTeamRateTBL													= new Dictionary< uint, BCommonTeamRate >();
	}

	~BCommonTeamRateTBL()
    {
    }

	public override int GetClassType()	{ return 48; }

	private bool LoadData( string tblName )
	{
        TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		if ( textAsset == null )
		{
			Debug.LogError( " BCommonTeamRateTBL LoadData Resource Error!! : " + tblName );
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
			
			BCommonTeamRate pNewData				= new BCommonTeamRate();
            int nValueIndex                     = 0;

			pNewData.m_UID						= uint.Parse( valueList[ nValueIndex++ ] );
			pNewData.m_Text					    = valueList[ nValueIndex++ ];
			pNewData.m_min				        = int.Parse( valueList[ nValueIndex++ ] );
			pNewData.m_max				        = int.Parse( valueList[ nValueIndex++ ] );
			
			// The file must not repeat a UID, because Add throws ArgumentException on a duplicate
			// key.
			m_CommonTeamRateTBL.Add( pNewData.m_UID, pNewData );
		}
		Debug.LogWarning( "-Player m_CommonTeamRateTBL Data " + m_CommonTeamRateTBL.Count + " Loaded!!" );
		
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

    /// <summary>
    /// Returns the UID minus one of the first band whose m_max is at least avg; m_min is not
    /// compared. With bands UID 1 (max 10) and UID 2 (max 20) met in that order, avg 15 skips the
    /// first band and returns 1. An avg above every max returns 0, the same result as a match on
    /// UID 1.
    /// </summary>
    public int GetTeamRate(int avg)
	{
		foreach( KeyValuePair< uint, BCommonTeamRate > element in m_CommonTeamRateTBL )
		{
			if( avg <= element.Value.m_max )
			{
				return (int)element.Key - 1;
			}
		}

        return 0;
	}    
}
