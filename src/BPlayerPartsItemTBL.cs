/*
 * Loads player part items from a comma-separated asset into a dictionary keyed by UID. Each row
 * gives a UID, a name, an equip type and a mesh name. FindFromTBL searches the dictionary after
 * Initialize has run.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Row record without a texture field, because the loader reads only four columns.
/// </summary>
public class BPlayerPartsItem
{
	public UInt32 m_UID;
	public string m_Name;
	public ITEM_EQUIP m_EquipType;
	public string m_MeshName;
};

public class BPlayerPartsItemTBL : ClassObject
{
    private Dictionary<uint, BPlayerPartsItem> m_PlayerItemTBL;

    public BPlayerPartsItemTBL()
    {
        m_PlayerItemTBL = new Dictionary<uint, BPlayerPartsItem>();
    }

    ~BPlayerPartsItemTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_PARTSITEM_TBL;
    }

    private bool LoadData(string tblName)
	{
        object obj = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName);
        TextAsset ta = obj as TextAsset;
        if (ta == null)
        {
            Debug.LogError(" BPartsItemTBL LoadData Resource Error!!" );
			return false;
		}
		MemoryStream		 memStream = new MemoryStream(ta.bytes);
		StreamReader		 reader = new StreamReader(memStream,Encoding.UTF8);
		
		string szInputLine = null;
		
		while( !reader.EndOfStream )
		{
			szInputLine = reader.ReadLine();
			// Names cannot contain commas, because Split cuts at every comma. A row with fewer
			// than four fields throws, and any further fields are ignored.
			string[] tokens = szInputLine.Split( new char[] {','} );

            BPlayerPartsItem pPlayerItemInfo = new BPlayerPartsItem();

			int i = 0;		

			pPlayerItemInfo.m_UID					= UInt32.Parse( tokens[i++] );
			
			pPlayerItemInfo.m_Name				    = tokens[i++];
		
			// The cast accepts any integer, including ones with no named ITEM_EQUIP member.
			pPlayerItemInfo.m_EquipType		= (ITEM_EQUIP)(Int32.Parse( tokens[i++] ));
		
			pPlayerItemInfo.m_MeshName		        = tokens[i++];

          
            // A repeated UID makes Add throw, which ends the load.
            m_PlayerItemTBL.Add(pPlayerItemInfo.m_UID, pPlayerItemInfo);
        }

        Debug.LogWarning("-Player m_PlayerItemTBL Data " + m_PlayerItemTBL.Count + " Loaded!!");

		reader.Close();
		memStream.Close();
		return true;
	}

	public bool Initialize( String tblName )
	{
		return LoadData( tblName );
    }

    public bool FindFromTBL(uint playerID, out BPlayerPartsItem pData)
    {
        // On a miss pData is null and the result is false.
        if (m_PlayerItemTBL.TryGetValue(playerID, out pData))
        {
            return true;
        }
        return false;
    }
}
