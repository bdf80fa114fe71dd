/*
 * Parses view and light settings for each camera type from a comma-separated text asset into
 * BCameraData objects keyed by eCameraType, then hands them out through FindFromTBL. Initialize
 * runs LoadData, which turns each line into one entry. A camera type that repeats makes
 * Dictionary.Add throw, and calling Initialize twice on the same instance fails the same way.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 카메라 정보.
/// </summary>
public class BCameraData
{
	/// <summary>
	/// These defaults apply only to instances built elsewhere; every table row overwrites all of
	/// them.
	/// </summary>
	public eCameraType				m_eCameraType						= eCameraType.eCT_NONE;
	public Vector3					m_v3Position						= Vector3.zero;
	public Vector3					m_v3Rotation						= Vector3.zero;
    public float                    m_fFOV                              = 20.0f;
    public float                    m_fNear                             = 3.0f;
    public float                    m_fFar                              = 300.0f;
	public float					m_LightIntensity					= 0.4f;
	public Color					m_LightColor						= Color.white;
}

/// <summary>
/// 카메라 정보.
/// </summary>
public class BCameraDataTBL : ClassObject
{
	//	카메라 타입 : 카메라 정보
	private Dictionary< eCameraType , BCameraData > m_CameraDataTBL;
	
	//	생성자 / 파괴자.
	public BCameraDataTBL()
	{
		m_CameraDataTBL = new Dictionary< eCameraType , BCameraData >();
	}

	~BCameraDataTBL()
	{
	}
	
	public override int GetClassType()	{ return 29; }

	private bool LoadData( string tblName )
	{
		TextAsset textAsset = AssetBundleManager.LoadAssetBundleData( "AssetBundle_TBL", tblName )as TextAsset;
		if ( textAsset == null )
		{
			Debug.LogError( " BCameraDataTBL LoadData Resource Error!!" );
			return false;
		}

		MemoryStream memoryStream = new MemoryStream( textAsset.bytes );
		StreamReader streamReader = new StreamReader( memoryStream, Encoding.UTF8 );
		
		Vector3 pos;
		Vector3 rot;

		// Reused for every row; only r, g and b are set, so alpha stays 1 from Color.white.
		Color color = Color.white;
		
		//	데이터 파싱 로드.
		string readData = null;
		while ( !streamReader.EndOfStream )
		{
			readData = streamReader.ReadLine();
			
			string[] valueList					= readData.Split( ',' );
            
            BCameraData pNewData = new BCameraData();

            // Cells run in fixed order: type, one skipped cell, position x/y/z, rotation x/y/z,
            // FOV, near, far, intensity, then red, green and blue, which makes 15 cells in all.
            int nValueIndex                     = 0;

            pNewData.m_eCameraType              = (eCameraType)(uint.Parse( valueList[ nValueIndex++ ] ));
            ++nValueIndex;

            // InvariantCulture makes '.' the decimal separator whatever the device locale.
            pos.x                               = float.Parse( valueList[ nValueIndex++ ], CultureInfo.InvariantCulture );
            pos.y                               = float.Parse( valueList[ nValueIndex++ ], CultureInfo.InvariantCulture );
            pos.z                               = float.Parse( valueList[ nValueIndex++ ], CultureInfo.InvariantCulture );
            pNewData.m_v3Position               = pos;

            rot.x                               = float.Parse( valueList[ nValueIndex++ ], CultureInfo.InvariantCulture );
            rot.y                               = float.Parse( valueList[ nValueIndex++ ], CultureInfo.InvariantCulture );
            rot.z                               = float.Parse( valueList[ nValueIndex++ ], CultureInfo.InvariantCulture );
            pNewData.m_v3Rotation               = rot;

            pNewData.m_fFOV                     = float.Parse( valueList[ nValueIndex++ ], CultureInfo.InvariantCulture );
            pNewData.m_fNear                    = float.Parse( valueList[ nValueIndex++ ], CultureInfo.InvariantCulture );
            pNewData.m_fFar                     = float.Parse( valueList[ nValueIndex++ ], CultureInfo.InvariantCulture );

			// Color channels are stored as integers and divided by 255, so 255 gives 1.0 and 128
			// gives about 0.502.
			pNewData.m_LightIntensity           = float.Parse( valueList[ nValueIndex++ ], CultureInfo.InvariantCulture );
			color.r								= int.Parse( valueList[ nValueIndex++ ] ) / 255.0f;
			color.g								= int.Parse( valueList[ nValueIndex++ ] ) / 255.0f;
			color.b								= int.Parse( valueList[ nValueIndex++ ] ) / 255.0f;
			pNewData.m_LightColor				= color;

            // Throws ArgumentException if an earlier line already added this camera type.
            m_CameraDataTBL.Add( pNewData.m_eCameraType, pNewData );
		}
		Debug.LogWarning( "-BCameraDataTBL m_CameraDataTBL Data " + m_CameraDataTBL.Count + " Loaded!!" );
		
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
	/// 카메라 타입으로부터 카메라 데이터 취득.
	/// </summary>
	/// <param name="cameraType"></param>
	/// <returns></returns>
	public bool FindFromTBL( eCameraType cameraType, out BCameraData pData )
	{
		// pData is null when the type is absent, so callers must check the return value before
		// using it.
		if( m_CameraDataTBL.TryGetValue( cameraType, out pData ) )
		{
			return true;
		}
		
		return false;
	}
}
