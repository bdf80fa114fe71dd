/*
 * Loads a normal value and a hard value for each GLOBAL_CONST_TYPE from a two-column text asset.
 * It returns whichever of the two matches the level last passed to SetLevel. Initialize fills both
 * arrays; SetLevel can be called at any time afterwards and only affects later reads.
 */
using UnityEngine;
using System.IO;
using System.Text;

public class BGlobalConstTBL : ClassObject
{
	// Ondifficulty
	private float[] m_GlobalConstDataNormalList;
	private float[] m_GlobalConstDataHardList;

	private GLOBAL_CONST_LEVEL m_Level;

	public BGlobalConstTBL()
	{
		// Both arrays are sized cMax, so the file may have at most cMax lines; one more line would
		// index past the end and throw.
		m_GlobalConstDataNormalList = new float[(int)GLOBAL_CONST_TYPE.cMax];
		m_GlobalConstDataHardList = new float[(int)GLOBAL_CONST_TYPE.cMax];
	}

	~BGlobalConstTBL()
	{
	}

	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BGLOBAL_CONST_TBL;
	}

	bool LoadData(string tblName)
	{
		TextAsset txt_asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		if (txt_asset == null)
		{
			Debug.LogError(" BGlobalConstTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream st = new MemoryStream(txt_asset.bytes);
		StreamReader sr = new StreamReader(st, System.Text.Encoding.UTF8);
		int indexLoaded = 0;
		string strLoaded = null;

		while (sr.EndOfStream == false)
		{
			strLoaded = sr.ReadLine();
			string[] tmpSave = strLoaded.Split(","[0]);

			int index = 0;	m_GlobalConstDataNormalList[indexLoaded] = float.Parse(tmpSave[index++], System.Globalization.CultureInfo.InvariantCulture);
							m_GlobalConstDataHardList[indexLoaded] = float.Parse(tmpSave[index++], System.Globalization.CultureInfo.InvariantCulture);
			indexLoaded++;
		}

		Debug.LogWarning("-Player m_CommonTipStringTBL Data " + m_GlobalConstDataNormalList.Length + " Loaded!!");

		sr.Close();
		st.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData (tblName);
	}

	public void SetLevel(GLOBAL_CONST_LEVEL level)
	{
		m_Level = level;
	}

	/// <summary>
	/// Any level other than eGCL_NORMAL reads the hard array.
	/// </summary>
	public float GetGlobalconstValue(GLOBAL_CONST_TYPE type)
	{
		if (m_Level == GLOBAL_CONST_LEVEL.eGCL_NORMAL)
			return m_GlobalConstDataNormalList[(int)type];
		else
			return m_GlobalConstDataHardList[(int)type];
	}
}
