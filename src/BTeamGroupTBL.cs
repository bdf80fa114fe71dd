/*
 * Loads team groups, each an integer UID followed by nine team UIDs, into a dictionary keyed by
 * group UID. Initialize performs the load, FindFromTBL returns a group by UID, and GetCount
 * returns the number of groups loaded.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

/*
 * @brief 팀 그룹 테이블.
*/

public class BTeamGroup
{ 
    public int		m_UID; 
    /// <summary>
    /// Null until LoadData assigns a nine-element array.
    /// </summary>
    public uint[]	m_TeamUID;
    
    public BTeamGroup()
    {
    }
}

public class BTeamGroupTBL : ClassObject
{
	private Dictionary<int, BTeamGroup>	m_TeamGroupTBL	= null;
	
	public BTeamGroupTBL()
	{
		m_TeamGroupTBL = new Dictionary<int, BTeamGroup>();
	}

	~BTeamGroupTBL()
	{
	}
	
	public override int GetClassType()
	{
		return 42;
	}
	
	private bool LoadData(string tblName)
	{
        TextAsset txtAsset = null;
        txtAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (txtAsset == null)
        {
            Debug.LogError(" BTeamGroupTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream stream = new MemoryStream(txtAsset.bytes);
        StreamReader oReader = new StreamReader(stream, System.Text.Encoding.UTF8);

        string oneLine = null;
        while (!oReader.EndOfStream)
        {
            oneLine			= oReader.ReadLine();
            string[] words	= oneLine.Split(new char[] { ',' } );
            
			BTeamGroup data				= new BTeamGroup();
            int ansClm					= 0;

			data.m_UID					= int.Parse(words[ansClm++]);
			// Every group gets exactly nine team UIDs, so each line needs ten columns; a shorter
			// line throws, and extra columns are ignored.
			data.m_TeamUID				= new uint[9];
			for(int i = 0; i < 9; ++i)
            {
				// uint.Parse rejects negative numbers, so an empty slot cannot be written as -1 in
				// this table.
				data.m_TeamUID[i]		= uint.Parse(words[ansClm++]);
            }
			
			// A repeated group UID makes Add throw.
			m_TeamGroupTBL.Add(data.m_UID, data);
        }
        Debug.LogWarning("-m_TeamGroupTBL Data " + m_TeamGroupTBL.Count + " Loaded!!");

        oReader.Close();
        stream.Close();

        return true;		
	}
	
	
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}
	
	public bool FindFromTBL(int index, out BTeamGroup pData)
	{
		if(m_TeamGroupTBL.TryGetValue(index, out pData) == true)
		{
			return true;
		}
		
		return false;
	}
	
	public int GetCount()
	{
		return m_TeamGroupTBL.Count;
	}
}
