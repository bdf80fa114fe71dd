/*
 * Loads a comma-separated table from the "AssetBundle_TBL" bundle into a dictionary keyed by UID,
 * then answers lookups by UID. Each row gives a UID, a title and a description, stored together in
 * a BCommonHelp. Initialize must run before FindFromTBL, which otherwise searches an empty
 * dictionary.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;
using System.Text;

public class BLeagueTextTBL : ClassObject
{
	/// <summary>
	/// Keyed by the first column of each row and filled once by LoadData.
	/// </summary>
	private Dictionary<uint, BCommonHelp> m_LeagueTextTBL;	

	public BLeagueTextTBL()
    {
        m_LeagueTextTBL = new Dictionary<uint, BCommonHelp>();
    }

    ~BLeagueTextTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BLEAGUE_TEXT_TBL;
    }

    /// <summary>
    /// attribute info Loading from file
    /// </summary>
	/// <param name="tblName"></param>
	/// <returns></returns>
	private bool LoadData( string tblName )
	{
        object obj = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName);
        TextAsset ta = obj as TextAsset;
        if (ta == null)
		{
			Debug.LogError(" BCommonHelpTBL LoadData Resource Error!! : " + tblName );
			return false;
		}
		MemoryStream		 memStream = new MemoryStream(ta.bytes);
        // The UTF8 reader skips a leading byte order mark, so the first UID still parses.
        StreamReader reader = new StreamReader(memStream,Encoding.UTF8);

		string szInputLine = null;

		while( !reader.EndOfStream )
		{
			szInputLine = reader.ReadLine();
			// Split cuts at every comma, so the title and description cannot themselves contain
			// commas. A blank line gives one empty token, and uint.Parse throws on it.
			string[] tokens = szInputLine.Split( new char[] {','} );

            BCommonHelp pLeagueInfo = new BCommonHelp();

			int i = 0;		
			
            // Columns are read in the order UID, title, description. A row with fewer than three
            // fields throws, and any extra fields are ignored.
            pLeagueInfo.m_UID					= uint.Parse( tokens[i++] );
			pLeagueInfo.m_Title				= tokens[i++];
            pLeagueInfo.m_Description = tokens[i++];

            // Add throws on a repeated UID, so each UID may appear only once in the file.
            m_LeagueTextTBL.Add(pLeagueInfo.m_UID, pLeagueInfo);
		}

		Debug.LogWarning( "-Player m_LeagueTextTBL Data " + m_LeagueTextTBL.Count + " Loaded!!" );

		reader.Close();
		memStream.Close();
		return true;
	}


	/// <summary>
	/// TBL 
	/// </summary>
	/// <param name="tblName"></param>
	/// <returns></returns>
	public bool Initialize( String tblName )
	{
		return LoadData( tblName );
	}

    public bool FindFromTBL(uint teamID, out BCommonHelp pData)
    {
        // On a miss pData is null and the result is false.
        if (m_LeagueTextTBL.TryGetValue(teamID, out pData))
        {
            return true;
        }
        return false;
    }
}
