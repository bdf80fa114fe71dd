/*
 * Loads tip strings from a comma-separated text asset into a list and returns one at random
 * through GetRandomString. Each line needs a first cell that uint.Parse accepts. Only cell 1 is
 * kept as the tip, so any text after a further comma is dropped.
 */
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 공통 - TIP 스트링 TBL
/// </summary>
public class BCommonTipStringTBL : ClassObject
{
	//	TIP 스트링 리스트.
	private List< string >					m_CommonTipStringTBL						= null;
	
	//	생성자 / 파괴자.
	public BCommonTipStringTBL()
	{
		m_CommonTipStringTBL													= new List< string >();
	}

	~BCommonTipStringTBL()
	{
	}

	public override int GetClassType()	{ return 47; }

	private bool LoadData( string tblName )
	{
		
        TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		if ( textAsset == null )
		{
			Debug.LogError( " BCommonTipStringTBL LoadData Resource Error!! : " + tblName );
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

            int nIndex = 0;
			uint nStringID						= uint.Parse(valueList[nIndex++]);
			string strString					= valueList[nIndex++];
			
            // Tips are kept in file order, and duplicates stay as separate entries, which makes a
            // duplicated tip more likely to be picked.
            m_CommonTipStringTBL.Add(strString);
		}
		Debug.LogWarning( "-Player m_CommonTipStringTBL Data " + m_CommonTipStringTBL.Count + " Loaded!!" );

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
	/// <returns></returns>
	public string GetRandomString()
	{
        // Random.Range with int arguments excludes the maximum, so the index runs from 0 to Count
        // - 1; with 5 tips it is 0 to 4.
        int nRandIndex = Random.Range(0, m_CommonTipStringTBL.Count);
        return m_CommonTipStringTBL[nRandIndex];
	}
}
