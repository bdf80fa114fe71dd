/*
 * Reads the GameConfig table asset as one comma-separated list of floats, returning false if the
 * asset cannot be loaded; GetData then indexes that list by a GAME_CONFIG value's integer.
 */
using UnityEngine;
using System.Globalization;

public class GameConfigReader
{
	float[] m_ConfigData;
	
	
	public GameConfigReader()
	{
	}
	
	~GameConfigReader()
	{
		m_ConfigData = null;
	}
	
	public bool Initialize()
	{
		return LoadData();
	}
	
	//-----------------------------
	// Value Get Function
	//-----------------------------
	public float GetData(GAME_CONFIG configValue)
	{
		// Example: text "1,0.5" makes the value with integer 1 read 0.5; a larger index throws.
		return m_ConfigData[(int)configValue];
	}
	
	
	public bool LoadData()
	{
		TextAsset pTBL = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", "TBL/GameConfig") as TextAsset;
		if(null == pTBL)
		{
			Debug.Log("GameConfig Data Load Failed!!");
			return false;
		}
		
		string[] strArr = pTBL.text.Split(',');
		
		m_ConfigData = new float[strArr.Length];
		
		for(int i = 0; i<strArr.Length; i++)
		{
			m_ConfigData[i] = float.Parse(strArr[i], CultureInfo.InvariantCulture);
		}
		
		return true;
	}
}
