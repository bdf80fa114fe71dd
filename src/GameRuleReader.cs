/*
 * Reads the GameRule table asset as one comma-separated list of floats, returning false if the
 * asset cannot be loaded; GetData then indexes that list by a GAME_RULEDATA value's integer.
 */
using UnityEngine;

public class GameRuleReader
{
	float[] m_RuleData;
	
	public GameRuleReader()
	{
	}
	
	~GameRuleReader()
	{
		m_RuleData = null;
	}
	
	public bool Initialize()
	{
		return LoadData();
	}
	
	//-----------------------------
	// Value Get Function
	//-----------------------------
	public float GetData(GAME_RULEDATA ruleValue)
	{
		// Calling before a successful LoadData throws, since the array is still null.
		return m_RuleData[(int)ruleValue];
	}
	
	public bool LoadData()
	{
		TextAsset pTBL = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", "TBL/GameRule") as TextAsset;
		if(null == pTBL)
		{
			Debug.Log("GameRule Data Load Failed!!");
			return false;
		}
		
		string[] strArr = pTBL.text.Split(',');
		
		m_RuleData = new float[strArr.Length];
		
		for(int i = 0; i<strArr.Length; i++)
		{
			m_RuleData[i] = float.Parse(strArr[i], System.Globalization.CultureInfo.InvariantCulture);
		}
		
		return true;
	}
}
