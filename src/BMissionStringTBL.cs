/*
 * Loads a table that maps UIDs to text from a comma-separated asset and serves the strings by UID.
 * On every read it turns the "^&" marker into line breaks. Initialize must have run before
 * GetString can find anything.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;
using System.Text;

public class BMissionStringTBL : ClassObject
{
	/// <summary>
	/// Holds the text exactly as it appears in the file; newline substitution happens only in
	/// GetString.
	/// </summary>
	private Dictionary<uint, String> m_CommonStringTBL;	

	public BMissionStringTBL()
    {
        m_CommonStringTBL = new Dictionary<uint, String>();
    }

    ~BMissionStringTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_MISSION_STRING_TBL;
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
			Debug.LogError(" BMissionStringTBL LoadData Resource Error!! : " + tblName );
			return false;
		}
		MemoryStream		 memStream = new MemoryStream(ta.bytes);
        StreamReader reader = new StreamReader(memStream,Encoding.UTF8);

		string szInputLine = null;

		while( !reader.EndOfStream )
		{
			szInputLine = reader.ReadLine();
			// A line without any comma yields a single token, so reading the text throws
			// IndexOutOfRangeException.
			string[] tokens = szInputLine.Split( new char[] {','}, 2 );

            int i = 0;
            uint Key;
            String pString;

            Key = uint.Parse(tokens[i++]);
            // Everything after the first comma is the text, commas included.
            pString = tokens[i++];

            // A repeated key makes Add throw.
            m_CommonStringTBL.Add(Key, pString);
		}

        Debug.LogWarning("-Player m_CommonStringTBL Data " + m_CommonStringTBL.Count + " Loaded!!");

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

    public String GetString(uint stringUID)
    {
        String pString;
        if (m_CommonStringTBL.TryGetValue(stringUID, out pString))
        {
            // Example: a stored "Win^&Now" comes back as "Win", the platform newline, then "Now".
            return pString.Replace("^&", System.Environment.NewLine);
        }
        // A missing key yields the literal text "None" rather than null, so callers always get
        // something they can display.
        return "None";
    }
}
