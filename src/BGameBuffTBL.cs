/*
 * Loads game buffs from a comma-separated text asset into BGameBuff records keyed by m_UID and
 * returns them by ID through FindFromTBL. Each line holds eight cells in the order UID, inning
 * type, name, type, value type, value, cost type and cost. Apart from UID and name, every cell is
 * parsed as a byte.
 */
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 게임 - 버프
/// </summary>
public class BGameBuff
{
	public uint					m_UID									= 0;
	public byte					m_InningType							= 0;
	public string 				m_Name									= null;
	public byte 				m_Type									= 0;
	public byte 				m_ValueType								= 0;
	/// <summary>
	/// m_Value and m_Cost are bytes, so only 0–255 can be stored.
	/// </summary>
	public byte 				m_Value									= 0;
	public byte 				m_CostType								= 0;
	public byte 				m_Cost									= 0;
}

/// <summary>
/// 게임 - 버프
/// </summary>
public class BGameBuffTBL : ClassObject
{
	//	버프 리스트.
	private Dictionary< uint, BGameBuff >					m_buffTBL										= null;
	
	//	생성자 / 파괴자.
	public BGameBuffTBL()
	{
		m_buffTBL															= new Dictionary< uint, BGameBuff >();
	}
	~BGameBuffTBL()
	{
	}

	public override int GetClassType()	{ return 49; }

	private bool LoadData( string tblName )
	{
		TextAsset textAsset = AssetBundleManager.LoadAssetBundleData( "AssetBundle_TBL", tblName ) as TextAsset;
		if ( textAsset == null )
		{
			Debug.LogError( " BGameBuffTBL LoadData Resource Error!! : " + tblName );
			return false;
		}

		MemoryStream memoryStream = new MemoryStream( textAsset.bytes );
		StreamReader streamReader = new StreamReader( memoryStream, Encoding.UTF8 );
		
		//	데이터 파싱 로드.
		string readData = null;
		while ( !streamReader.EndOfStream )
		{
			readData = streamReader.ReadLine();
			
			string[] valueList					                = readData.Split( ',' );
			
			BGameBuff pNewData				                = new BGameBuff();
            int nValueIndex                                 = 0;

			pNewData.m_UID						            = uint.Parse( valueList[ nValueIndex++ ] );
			// byte.Parse throws OverflowException on a cell such as 300 or -1 and FormatException
			// on non-numeric text, which aborts the whole load.
			pNewData.m_InningType				            = byte.Parse( valueList[ nValueIndex++ ] );
			pNewData.m_Name						            = valueList[ nValueIndex++ ];
			pNewData.m_Type						            = byte.Parse( valueList[ nValueIndex++ ] );
			pNewData.m_ValueType				            = byte.Parse( valueList[ nValueIndex++ ] );
			pNewData.m_Value					            = byte.Parse( valueList[ nValueIndex++ ] );
			pNewData.m_CostType					            = byte.Parse( valueList[ nValueIndex++ ] );
			pNewData.m_Cost						            = byte.Parse( valueList[ nValueIndex++ ] );
			
			// A UID repeated in the file throws ArgumentException; calling Initialize a second
			// time does too, since the dictionary still holds the first load.
			m_buffTBL.Add( pNewData.m_UID, pNewData );
		}
		Debug.LogWarning( "-BGameBuffTBL Data " + m_buffTBL.Count + " Loaded!!" );
		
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
	
	//	ID로부터 버프 취득.
	public bool FindFromTBL( uint ID, out BGameBuff pData )
	{
		// For an unknown ID, pData is null and the result is false.
		if( m_buffTBL.TryGetValue(ID, out pData) )
		{
			return true;
		}
		
		return false;
	}
}
