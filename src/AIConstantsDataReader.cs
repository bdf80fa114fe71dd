/*
 * Splits a text asset on commas and parses each field as an invariant-culture float once, in
 * Initialize. GetData indexes the array by the enum's integer value, so the enum order must match
 * the field order. A missing asset returns false.
 */
using UnityEngine;


public class AIConstantsDataReader
{
	private float[]	m_ConfigData;
	
	public AIConstantsDataReader()
	{
	}
	
	~AIConstantsDataReader()
	{
		m_ConfigData = null;
	}
	
	public bool Initialize()
	{
		return LoadData();
	}
	
	public float GetData( AI_CONSTATNTS configValue )
	{
		return m_ConfigData[(int)configValue];
	}
	
	public bool LoadData()
	{
		TextAsset buffer = AssetBundleManager.LoadAssetBundleData( "AssetBundle_TBL", "TBL/AIConstantsManager" ) as TextAsset;
		if( buffer == null )
		{
			return false;
		}
		string[] parsed = buffer.text.Split( new char[] { ',' } );
	
		m_ConfigData = new float[parsed.Length];
		for( int i=0;i<parsed.Length;i++)
		{
			m_ConfigData[i] = float.Parse( parsed[i], System.Globalization.CultureInfo.InvariantCulture );
		}
		return true;
	}
}
