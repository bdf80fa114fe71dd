/*
 * Loads a table that maps UIDs to text from a comma-separated text asset and serves it through
 * GetString, which turns each '^&' marker into a line break. Only cells 0 and 1 of each line are
 * read, so any text that contains a comma is cut at that comma.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 공통 - 스트링 TBL
/// </summary>
public class BCommonStringTBL : ClassObject
{
	//	스트링 리스트.
	private Dictionary< uint, string >					m_CommonStringTBL						= null;
	
	//	생성자 / 파괴자.
	public BCommonStringTBL()
	{
		m_CommonStringTBL													= new Dictionary< uint, string >();
	}

	~BCommonStringTBL()
	{
	}

	public override int GetClassType()	{ return 25; }

	private bool LoadData( string tblName )
	{
        
        TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		if ( textAsset == null )
		{
			Debug.LogError( " BCommonStringTBL LoadData Resource Error!! : " + tblName );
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
			
			uint nStringID						= uint.Parse(valueList[0]);
			string strString					= valueList[1];
			
			// A repeated string UID makes Add throw ArgumentException.
			m_CommonStringTBL.Add( nStringID, strString );
		}
		Debug.LogWarning( "-Player m_CommonStringTBL Data " + m_CommonStringTBL.Count + " Loaded!!" );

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
	/// 스트링을 구한다.
	/// </summary>
	/// <param name="stringUID"></param>
	/// <returns></returns>
	public string GetString( uint stringUID )
	{
		// A stored 'A^&B' comes back as A, Environment.NewLine, B. An unknown UID returns the
		// literal "None" rather than null, so callers can display the result without a null check.
		string returnString = null;
		if( m_CommonStringTBL.TryGetValue( stringUID, out returnString ) )
		{
            // ^&로 들어온 스트링이 엔터랑 대체됨.
			return returnString.Replace( "^&", Environment.NewLine);
        }

		return "None";
	}
}
