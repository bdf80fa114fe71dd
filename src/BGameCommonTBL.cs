/*
 * Holds a fixed table of 56 game-wide float settings, loaded from a comma-separated text asset in
 * the AssetBundle_TBL bundle, and exposes them by slot index. Initialize must run first: it calls
 * LoadData, which fills the array, and every getter then reads fixed slots of it. The
 * per-card-kind getters map each kind to its own slot and return 0 for kinds they don't list.
 */
using UnityEngine;
using System.IO;
using System.Text;

public class BGameCommonTBL : ClassObject
{
	/// <summary>
	/// Always holds 56 entries. The getters index it directly, so slot numbers must match the
	/// column order of the table file.
	/// </summary>
	private float[] m_GameCommonDataList;

	public BGameCommonTBL()
	{
		m_GameCommonDataList = new float[56];
	}

	~BGameCommonTBL()
	{
	}

	public override int GetClassType()
	{
		return 36;
	}

	bool LoadData(string tblName)
	{
		TextAsset txt_asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		if (txt_asset == null)
		{
			Debug.LogError(" BGameCommonTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream st = new MemoryStream(txt_asset.bytes);
		StreamReader sr = new StreamReader(st, System.Text.Encoding.UTF8);
		string strLoaded = null;

		while (sr.EndOfStream == false)
		{
			strLoaded = sr.ReadLine();
			// Every line overwrites all 56 slots, so only the last line of the file is kept. A
			// line with fewer than 56 fields throws IndexOutOfRangeException and aborts the load.
			string[] tmpSave = strLoaded.Split(","[0]);

			for (int i = 0; i < 56; ++i)
			{
				m_GameCommonDataList[i] = float.Parse(tmpSave[i]);
			}
		}

		Debug.LogWarning("-Player m_CommonStringTBL Data " + m_GameCommonDataList.Length + " Loaded!!");

		sr.Close();
		st.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData (tblName);
	}

	public float GetGameCommonData(GAMECOMMON_DATA dataType)
	{
		// The enum value is used as the slot number, so it must be below 56.
		return m_GameCommonDataList[(int)dataType];
	}

	public int GetMaxInchant(uint kind)
	{
		switch ((PLAYERCARD_KIND)kind)
		{
		case PLAYERCARD_KIND.REGULAR:
			return (int)m_GameCommonDataList[31];
		case PLAYERCARD_KIND.STAR:
			return (int)m_GameCommonDataList[32];
		case PLAYERCARD_KIND.GOLDEN:
			return (int)m_GameCommonDataList[33];
		case PLAYERCARD_KIND.LEGEND:
			return (int)m_GameCommonDataList[34];
		case PLAYERCARD_KIND.CAREERHIGH:
			return (int)m_GameCommonDataList[35];
		case PLAYERCARD_KIND.ELITE:
			return (int)m_GameCommonDataList[54];
		default:
			return 0;
		}
	}

	public float GetMaxExp(uint kind)
	{
		switch ((PLAYERCARD_KIND)kind)
		{
		case PLAYERCARD_KIND.REGULAR:
			return m_GameCommonDataList[36];
		case PLAYERCARD_KIND.STAR:
			return m_GameCommonDataList[37];
		case PLAYERCARD_KIND.GOLDEN:
			return m_GameCommonDataList[38];
		case PLAYERCARD_KIND.LEGEND:
			return m_GameCommonDataList[39];
		case PLAYERCARD_KIND.CAREERHIGH:
			return m_GameCommonDataList[40];
		case PLAYERCARD_KIND.ELITE:
			return m_GameCommonDataList[55];
		default:
			return 0f;
		}
	}

	public int GetStarMixValue(PLAYERCARD_KIND kind)
	{
		switch (kind)
		{
		case PLAYERCARD_KIND.BASIC:
			return (int)m_GameCommonDataList[49];
		case PLAYERCARD_KIND.REGULAR:
			return (int)m_GameCommonDataList[50];
		case PLAYERCARD_KIND.STAR:
			return (int)m_GameCommonDataList[51];
		case PLAYERCARD_KIND.GOLDEN:
			return (int)m_GameCommonDataList[52];
		case PLAYERCARD_KIND.LEGEND:
			return (int)m_GameCommonDataList[53];
		case PLAYERCARD_KIND.CAREERHIGH:
			return (int)m_GameCommonDataList[52];
		default:
			return 0;
		}
	}

	public float GetFillExp(uint grade)
	{
		// Grades start at 1: grade 1 reads slot 21, and grade 3 reads slot 23.
		grade--;
		return m_GameCommonDataList[21u + grade];
	}
}
