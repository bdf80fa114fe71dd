/*
 * Parses a comma-separated text asset into a float array using the invariant culture. The enum's
 * integer value selects the field, and a missing asset makes LoadData return false.
 */
using UnityEngine;


public class AISimulationDataReader
{

	private float[]	m_Data;
	
	public AISimulationDataReader()
	{
	}
	
	~AISimulationDataReader()
	{
		m_Data = null;
	}
	
	public bool Initialize()
	{
		return LoadData();
	}
	
	public float GetData( AI_SIMULATION_DATA DATA )
	{
		return m_Data[(int)DATA];
	}
	
	public int GetDataInt( AI_SIMULATION_DATA DATA )
	{
		// The cast truncates toward zero: 2.7 gives 2 and -2.7 gives -2.
		return (int)m_Data[(int)DATA];
	}
	
	public bool LoadData()
	{
		TextAsset buffer = AssetBundleManager.LoadAssetBundleData( "AssetBundle_TBL", "TBL/AutoPlayManager" ) as TextAsset;
		if( buffer == null )
		{
			return false;
		}
		string[] parsed = buffer.text.Split( new char[] { ',' } );
	
		m_Data = new float[parsed.Length];
		for( int i=0;i<parsed.Length;i++)
		{
			m_Data[i] = float.Parse( parsed[i], System.Globalization.CultureInfo.InvariantCulture );
		}
		return true;
	}
}
