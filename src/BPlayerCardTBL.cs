/*
 * Loads player cards from a comma-separated asset into a dictionary keyed by card UID and answers
 * several queries over it. Cards can be looked up by UID or picked at random. All cards of a grade
 * can be collected and paired with their player records from a BPlayerTBL. The next card in the
 * kind sequence for the same player can also be found. Every query reads the dictionary that
 * Initialize fills, so Initialize must run first.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;
using System.Text;

public class BPlayerCard
{
	public UInt32 m_UID;
	public UInt32 m_Kind;
	public UInt32 m_Grade;
	public UInt32 m_PlayerUID;
	public string m_PhotoFileName;
	/// <summary>
	/// The array sizes here match the counts the loader reads, and each array is filled in column
	/// order.
	/// </summary>
	public int[] m_StatCommon = new int[6];		// general stat
	public int[] m_StatBatter = new int[3];		// stat - batter
	public UInt32 m_HitParamUID;
	public UInt32 m_PitcherControl;
	public UInt32 m_PitcherSpeed;
	/// <summary>
	/// Paired index by index with m_PitchValue, because the loader fills both from alternating
	/// columns.
	/// </summary>
	public int[] m_PitcherPitch = new int[8];
	public int[] m_PitchValue = new int[8];
	public int m_MixTryCount;
	public String m_IconFileName;
};


public class BPlayerCardTBL : ClassObject
{
    private Dictionary<uint, BPlayerCard > m_PlayerCardTBL;
    public BPlayerCardTBL()
    {
        m_PlayerCardTBL = new Dictionary<uint, BPlayerCard>();
    }

    ~BPlayerCardTBL()
    {
        m_PlayerCardTBL = null;
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYERCARD_TBL;
    }

    private bool LoadData(string tblName)
	{
        object obj = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName);
        TextAsset ta = obj as TextAsset;
        if (ta == null)
        {
            Debug.LogError(" BPlayerCardTBL LoadData Resource Error!!");
			return false;
		}
        MemoryStream memStream = new MemoryStream(ta.bytes);
        StreamReader reader = new StreamReader(memStream, Encoding.UTF8);

		string szInputLine = null;

		while( !reader.EndOfStream ) {
			szInputLine = reader.ReadLine();
			// Each row needs 35 fields. These are 5 header fields, 6 common stats, 3 batter stats,
			// 3 pitcher numbers, 16 alternating pitch and value fields, the mix try count and the
			// icon name.
			string[] tokens = szInputLine.Split( new char[] {','} );

			BPlayerCard pInfo = new BPlayerCard();
			int i = 0;		
			pInfo.m_UID						= UInt32.Parse( tokens[i++] );
			pInfo.m_Kind				    = UInt32.Parse(tokens[i++]);
			pInfo.m_Grade					= UInt32.Parse( tokens[i++] );
			pInfo.m_PlayerUID				= UInt32.Parse( tokens[i++] );
			pInfo.m_PhotoFileName			= tokens[i++];
			for( int u=0; u<6; ++u ) {
				pInfo.m_StatCommon[u]			= int.Parse( tokens[i++] );
            }

			for( int u=0; u<3; ++u ) {
				pInfo.m_StatBatter[u]			= int.Parse( tokens[i++] );
			}
			pInfo.m_HitParamUID				= UInt32.Parse( tokens[i++] );
			pInfo.m_PitcherControl			= UInt32.Parse( tokens[i++] );
			pInfo.m_PitcherSpeed			= UInt32.Parse( tokens[i++] );
			// Example: the columns after the pitcher speed run pitch0, value0, pitch1, value1, and
			// so on, so eight pairs span 16 columns.
			for( int u=0; u<8; ++u ) {
				pInfo.m_PitcherPitch[u]		= int.Parse( tokens[i++] );
				pInfo.m_PitchValue[u]			= int.Parse( tokens[i++] );
			}
			pInfo.m_MixTryCount				= int.Parse( tokens[i++] );

			pInfo.m_IconFileName            = tokens[i++];
            // A repeated UID makes Add throw, which ends the load.
            m_PlayerCardTBL.Add(pInfo.m_UID, pInfo);
        }

        Debug.LogWarning("-Player Data " + m_PlayerCardTBL.Count + " Loaded!!");

		reader.Close();
		memStream.Close();
		return true;
	}

	public bool Initialize( String tblName )
	{
		return LoadData( tblName );
    }

    public bool FindFromTBL(uint playerID, out BPlayerCard pData)
    {
        if (m_PlayerCardTBL.TryGetValue(playerID, out pData))
        {
            return true;
        }
        return false;
    }

    public BPlayerCard GetRandomPlayer()
    {
        // With int arguments, Random.Range excludes the upper bound, so the index runs from 0 to
        // Count - 1. The foreach then walks to that position. With an empty table, the loop body
        // never runs and null is returned.
        int randIndex = UnityEngine.Random.Range(0, m_PlayerCardTBL.Count);
        int index = 0;

        foreach (KeyValuePair<uint, BPlayerCard> Info in m_PlayerCardTBL)
        {
            if (index == randIndex)
            {
                return Info.Value;
            }
            index++;
        }

        return null;
    }
    /// <summary>
    /// Collects every card whose m_Grade equals usKind and whose m_PlayerUID is found in
    /// pPlayerTBL, mapping each card to its player. Cards whose player is not found are left out,
    /// and an empty dictionary comes back if nothing matches.
    /// </summary>
    public Dictionary<BPlayerCard, BPlayer> FindItemRule(BPlayerTBL pPlayerTBL, UInt16 usKind)
    {
        Dictionary<BPlayerCard, BPlayer> RetList = new Dictionary<BPlayerCard, BPlayer>();
        foreach (KeyValuePair<uint, BPlayerCard> Info in m_PlayerCardTBL)
        {
            if (Info.Value.m_Grade == usKind)
            {
                BPlayer pPlayer = null;
                if (pPlayerTBL.FindFromTBL(Info.Value.m_PlayerUID, out pPlayer))
                {
                    RetList.Add(Info.Value, pPlayer);
                }

            }
        }

        return RetList;
    }
    /// <summary>
    /// Finds the card for the same player whose m_Kind is one higher than that of cardID. Returns
    /// null if cardID is unknown, if its kind is 5, or if no match exists. Example: card 300 with
    /// kind 2 and player 7 returns card 301 when card 301 has kind 3 and player 7.
    /// </summary>
    public BPlayerCard GetNextKindCardID(uint cardID)
    {
        BPlayerCard pCard = null;
        BPlayerCard pRetCard = null;
        if (m_PlayerCardTBL.TryGetValue(cardID, out pCard))
        {
            // Kind 5 ends the sequence, so no higher card is searched for.
            if (pCard.m_Kind == 5)
            {
                return null;
            }

            // First tries the neighbouring UID cardID + 1, which avoids a full scan when sequence
            // cards sit next to each other.
            if(m_PlayerCardTBL.TryGetValue(cardID + 1, out pRetCard))
            {
                if (pRetCard.m_Kind == pCard.m_Kind + 1)
                {
                    if (pRetCard.m_PlayerUID == pCard.m_PlayerUID)
                    {
                        return pRetCard;                        
                    }
                }
            }


			// The fallback scan returns the first match in dictionary enumeration order, and
			// Dictionary does not guarantee that order follows UID order.
			foreach( KeyValuePair<uint, BPlayerCard> Info in m_PlayerCardTBL ) {
				if( Info.Value.m_Kind == pCard.m_Kind + 1 ) {
					if( Info.Value.m_PlayerUID == pCard.m_PlayerUID ) {
						return Info.Value;
					}
				}
			}
			
		}
        return null;
    }

};
