/*
 * Keeps defensive formations, each an ID, a name, a map icon and nine fielder positions, in a
 * dictionary keyed by ID. Initialize must run first: it creates the dictionary and fills it from a
 * comma-separated table asset, one formation per line. FindDefShiftData then looks formations up
 * by ID and hands back the stored object itself, so edits to it affect every later lookup.
 * LoadDefShiftData builds three fixed formations in code and adds them to the same dictionary.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class FormationData
{
	public uint m_ID;
	public string m_Name;
	public string m_MapIcon;
	/// <summary>
	/// One slot per fielding role, indexed by the role's integer value; all start at Vector3.zero.
	/// </summary>
	public Vector3[] m_Position = new Vector3[9];

	public FormationData()
	{}

	~FormationData()
	{}

	public void SetID(uint ID) { m_ID = ID; }
	public uint GetID() { return m_ID; }
	public void SetName(string name) { m_Name = name; }
	public void SetMapIcon(string name) { m_MapIcon = name; }
	public string GetMapIcon() { return m_MapIcon; }
	public string GetName() { return m_Name; }	
	
	/// <summary>
	/// The role's integer value must lie between 0 and 8, or the array access throws
	/// IndexOutOfRangeException.
	/// </summary>
	public void SetPosition(AIDEF_PLAYER_ROLE2 aiPlayerRole, Vector3 Pos) { m_Position[(int)aiPlayerRole] = Pos; }
	public Vector3 GetPosition(AIDEF_PLAYER_ROLE2 aiPlayerRole) { return m_Position[(int)aiPlayerRole]; }
	
}



public class FormationDataManager
{
	private Dictionary<uint, FormationData> m_FormationTBL;
	
	public FormationDataManager()
	{}
	
	~FormationDataManager()
	{}

	public bool Initialize()
	{		
		m_FormationTBL = new Dictionary<uint, FormationData>();
		LoadFormationDataTBL();
		
	
		return true;
	}
	
	bool LoadDefShiftData()
	{
		// Adds three built-in formations with IDs 1000000, 1000001 and 2000001, all at ground
		// height y = 0. Dictionary.Add throws ArgumentException on an ID already present, so this
		// cannot run twice on one table or after a table load that holds any of these IDs.
		FormationData data = null;
		data = new FormationData();
		data.SetID(1000000);
		data.SetName("BasicForm");
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_CATCHER, new Vector3(0.0f, 0.0f, -1.8f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_PITCHER, new Vector3(0.0f, 0.0f, 18.44f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_FBMAN, new Vector3(17.17f, 0.0f, 25.60f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_SBMAN, new Vector3(7.93f, 0.0f, 36.30f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_TBMAN, new Vector3(-18.76f, 0.0f, 25.97f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_SSMAN, new Vector3(-9.53f, 0.0f, 36.20f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_LFMAN, new Vector3(-35.11f, 0.0f, 65.74f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_CFMAN, new Vector3(-1.14f, 0.0f, 88.12f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_RFMAN, new Vector3(39.1f, 0.0f, 71.70f));
		m_FormationTBL.Add(data.GetID(), data);
		

		data = new FormationData();
		data.SetID(1000001);
		data.SetName("1BasicForm");
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_CATCHER, new Vector3(0.0f, 0.0f, -1.8f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_PITCHER, new Vector3(0.0f, 0.0f, 18.44f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_FBMAN, new Vector3(17.17f, 0.0f, 25.60f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_SBMAN, new Vector3(7.93f, 0.0f, 36.30f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_TBMAN, new Vector3(-18.76f, 0.0f, 25.97f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_SSMAN, new Vector3(-9.53f, 0.0f, 36.20f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_LFMAN, new Vector3(-35.11f, 0.0f, 55.74f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_CFMAN, new Vector3(-1.14f, 0.0f, 80.12f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_RFMAN, new Vector3(39.1f, 0.0f, 60.70f));
		m_FormationTBL.Add(data.GetID(), data);
		

		
		data = new FormationData();
		data.SetID(2000001);
		data.SetName("HomeRunForm");
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_CATCHER, new Vector3(0.9424758f, 0.00f, -3.188654f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_PITCHER, new Vector3(5.081611f, 0.00f, 18.82318f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_FBMAN, new Vector3(21.55438f, 0.00f, 21.36527f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_SBMAN, new Vector3(15.86009f, 0.00f, 41.90538f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_TBMAN, new Vector3(-22.63295f, 0.00f, 22.25622f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_SSMAN, new Vector3(-2.745117f, 0.00f, 45.47607f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_LFMAN, new Vector3(-45.2176f, 0.00f, 77.04854f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_CFMAN, new Vector3(-1.053737f, 0.00f, 94.52615f));
		data.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_RFMAN, new Vector3(50.62738f, 0.00f, 78.17612f));
		m_FormationTBL.Add(data.GetID(), data);
		
		return true;
	}

	bool LoadFormationDataTBL()
	{	
		TextAsset pTBL = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", "TBL/BDefenceFormation") as TextAsset;
		MemoryStream pStream = new MemoryStream(pTBL.bytes);
	      
		StreamReader pReader = new StreamReader(pStream, System.Text.Encoding.UTF8);
			
		string strLine = null;
		FormationData pData = null;
		

		while(!pReader.EndOfStream)
		{
			strLine = pReader.ReadLine();
			// Each line needs at least 21 fields: ID, name, map icon, then x and z for each of the
			// nine positions; extra fields are ignored and fewer throw IndexOutOfRangeException.
			// An empty line splits into a single empty field, on which uint.Parse throws
			// FormatException.
			string[] strTemp = strLine.Split(',');
			int nCount = 0;
			
			pData = new FormationData();
			
			pData.m_ID		= uint.Parse(strTemp[nCount++]);
			pData.m_Name	= strTemp[nCount++];
			pData.m_MapIcon = strTemp[nCount++];
			
			for(int i = 0; i < 9; ++i)
			{
				// float.Parse uses the invariant culture, so a value such as "17.17" is read the
				// same whatever the device's decimal mark.
				pData.m_Position[i].x	= float.Parse(strTemp[nCount++], System.Globalization.CultureInfo.InvariantCulture);
				pData.m_Position[i].y	= 0.0f;
				pData.m_Position[i].z	= float.Parse(strTemp[nCount++], System.Globalization.CultureInfo.InvariantCulture);
			}
				
			// A duplicate ID in the table throws ArgumentException and stops the load.
			m_FormationTBL.Add(pData.m_ID, pData);
		}
		Debug.LogWarning("-Player BDefenceFormationTBL Data " + m_FormationTBL.Count + " Loaded!!");
		pReader.Close();
		pStream.Close();
		return true;
	}

	public bool FindDefShiftData(uint ID, out FormationData pData)
	{
		// On a miss TryGetValue leaves pData null and the method returns false; calling before
		// Initialize throws because the dictionary does not exist yet.
		if (m_FormationTBL.TryGetValue(ID, out pData))
			return true;
		return false;
	}
}
