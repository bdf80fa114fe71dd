/*
 * Loads the charge list from a comma-separated text asset into BCommonCharge records keyed by
 * m_UID. Each line holds 13 cells in fixed order: UID and name first, then costs, amounts and
 * bonuses, and last market, prize, PID and product name. FindPID searches the records by market
 * code and PID string, and GetChargeTBL exposes the loaded dictionary itself.
 */
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 공통 - 과금리스트
/// </summary>
public class BCommonCharge
{
	public uint					m_UID									= 0;
	public string				m_Name									= null;
	public byte 				m_Type									= 0;
	public float 				m_StarCost								= 0.0f;
	public int 					m_Star									= 0;
	public int 					m_StarBonus								= 0;
	public int 					m_GoldCost								= 0;
	public int 					m_Gold									= 0;
	public int 					m_GoldBonus								= 0;
    public byte                 m_Market                                = 0;
	public byte 				m_Prize									= 0;
	public string 				m_PID									= null;
    public string               m_ProductName                           = null;
}

/// <summary>
/// 공통 - 과금리스트
/// </summary>
public class BCommonChargeTBL : ClassObject
{
	//	과금 리스트.
	private Dictionary< uint, BCommonCharge >			m_GroundTBL										= null;
	
	//	생성자 / 파괴자.
	public BCommonChargeTBL()
	{
		m_GroundTBL															= new Dictionary< uint, BCommonCharge >();
	}
	~BCommonChargeTBL()
	{
	}

	public override int GetClassType()	{ return 45; }

	private bool LoadData( string tblName )
	{
		TextAsset textAsset = AssetBundleManager.LoadAssetBundleData( "AssetBundle_TBL", tblName ) as TextAsset;
		if ( textAsset == null )
		{
			Debug.LogError( " BCommonChargeTBL LoadData Resource Error!! : " + tblName );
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
			
			BCommonCharge pNewData				                = new BCommonCharge();

            int nValueIndex                                     = 0;

			pNewData.m_UID						                = uint.Parse( valueList[ nValueIndex++ ] );
			// Name, PID and product name are kept as raw text; a comma inside one of them would
			// start a new cell and shift every later field.
			pNewData.m_Name						                = (valueList[ nValueIndex++ ]);
            // Type, market and prize are bytes, so a cell such as 300 makes byte.Parse throw
            // OverflowException.
            pNewData.m_Type                                     = byte.Parse( valueList[ nValueIndex++ ] );
            // Parsed with InvariantCulture, so the cost cell uses '.' as the decimal point on any
            // device.
            pNewData.m_StarCost                                 = float.Parse( valueList[ nValueIndex++ ], System.Globalization.CultureInfo.InvariantCulture );
            pNewData.m_Star                                     = int.Parse( valueList[ nValueIndex++ ] );
            pNewData.m_StarBonus                                = int.Parse( valueList[ nValueIndex++ ] );
            pNewData.m_GoldCost                                 = int.Parse( valueList[ nValueIndex++ ] );
            pNewData.m_Gold                                     = int.Parse( valueList[ nValueIndex++ ] );
            pNewData.m_GoldBonus                                = int.Parse( valueList[ nValueIndex++ ] );
			pNewData.m_Market					                = byte.Parse( valueList[ nValueIndex++ ] );
			pNewData.m_Prize					                = byte.Parse( valueList[ nValueIndex++ ] );
			
			pNewData.m_PID						                = (valueList[ nValueIndex++ ]);
			pNewData.m_ProductName				                = (valueList[ nValueIndex++ ]);

            ++nValueIndex;
			// A repeated UID throws ArgumentException, so each UID may appear only once in the
			// file.
			m_GroundTBL.Add( pNewData.m_UID, pNewData );
		}
		Debug.LogWarning( "-BCommonChargeTBL Data " + m_GroundTBL.Count + " Loaded!!" );
		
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

	//	ID로부터 과금 정보 취득.
	public bool FindFromTBL( uint ID, out BCommonCharge pData )
	{
		if( m_GroundTBL.TryGetValue(ID, out pData) )
		{
			return true;
		}

		return true;
	}
	
	
    /// <summary>
    /// Scans every record in turn and returns the first whose m_Market equals nVersion and whose
    /// m_PID equals strPID by ordinal comparison. Because m_Market is a byte widened to int, an
    /// nVersion above 255 never matches. With no match, pData is null and the result is false.
    /// </summary>
    public bool FindPID(int nVersion, string strPID, out BCommonCharge pData)
    {
        foreach (KeyValuePair<uint, BCommonCharge> element in m_GroundTBL)
        {
            if (element.Value.m_Market == nVersion && element.Value.m_PID == strPID)
            {
                pData = element.Value;
                return true;
            }
        }

        pData = null;
        return false;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so any change a caller makes alters what FindPID
    /// searches.
    /// </summary>
    public Dictionary<uint, BCommonCharge> GetChargeTBL()
    {
        return m_GroundTBL;
    }
}
