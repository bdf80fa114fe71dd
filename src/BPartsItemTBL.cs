/*
 * Loads part items from a comma-separated asset into a dictionary keyed by UID. Each row gives a
 * UID, a name, an equip type, a mesh name and a texture name. After Initialize, FindFromTBL looks
 * items up by UID.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// One row of the table, filled field by field in column order by LoadData.
/// </summary>
public class BPartsItem
{
	public UInt32 m_UID;
	public string m_Name;
	public ITEM_EQUIP m_EquipType;
	public string m_MeshName;
	public string m_textureName;
};

public class BPartsItemTBL : ClassObject
{
    private Dictionary<uint, BPartsItem> m_PlayerItemTBL;

    public BPartsItemTBL()
    {
        m_PlayerItemTBL = new Dictionary<uint, BPartsItem>();
    }

    ~BPartsItemTBL()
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
			// than five fields throws.
			string[] tokens = szInputLine.Split( new char[] {','} );

            BPartsItem pPlayerItemInfo = new BPartsItem();

			int i = 0;		

			pPlayerItemInfo.m_UID					= UInt32.Parse( tokens[i++] );
			
			pPlayerItemInfo.m_Name				= tokens[i++];
		
			// The equip column is parsed as a signed integer and cast directly, so any integer is
			// accepted, including ones with no named ITEM_EQUIP member.
			pPlayerItemInfo.m_EquipType		= (ITEM_EQUIP)(Int32.Parse( tokens[i++] ));
		
			// Mesh and texture names are stored as raw text without trimming.
			pPlayerItemInfo.m_MeshName		= tokens[i++];

			pPlayerItemInfo.m_textureName = tokens[i++];
		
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

    public bool FindFromTBL(uint playerID, out BPartsItem pData)
    {
        // On a miss pData is null and the result is false.
        if (m_PlayerItemTBL.TryGetValue(playerID, out pData))
        {
            return true;
        }
        return false;
    }
}
