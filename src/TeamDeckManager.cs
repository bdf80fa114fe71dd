using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 팀 덱 관리. A team deck (TEAM_DECK table) names up to five cards, one per condition row:
/// Condition[i,0] is a player card ID (0 = row not used) and Condition[i,1] says where that card
/// must stand, 0 in the batter lineup and 1 in the pitcher lineup. A deck is available when every
/// used row is met by an equipped card. Once applied, the named cards get the deck's bonuses:
/// batters Effect[5..9] (left contact, right contact, power, speed, throw) and Effect[10] (position
/// stat), pitchers Effect[0..4] (control, speed, stamina, recovery, spirits) and Effect[11] (pitch
/// stat).
/// </summary>
public class TeamDeckManager
{
	private const int		TEAM_DECK_PITCHER	= 1;

	private int				m_CurAppliedTeamDeck	= 0;		// 0 : no deck
	private List<int>		m_CurAvailableTeamDeck	= new List<int>();

	public TeamDeckManager()
	{
	}

	public void Clear()
	{
		m_CurAppliedTeamDeck = 0;
		m_CurAvailableTeamDeck.Clear();
	}

	public int GetCurAppliedTeamDeck()
	{
		return m_CurAppliedTeamDeck;
	}

	public bool IsInCurAvailableTeamDeck( int index )
	{
		return m_CurAvailableTeamDeck.Contains( index );
	}

	/// <summary>
	/// Lists the decks the equipped lineup of cardManager meets and keeps the list for
	/// IsInCurAvailableTeamDeck. Returns true when a deck is in it that was not in the last list.
	/// </summary>
	public bool CheckAvailableTeamDeck( MyTeamPlayerCardManager cardManager, out List<int> availableList )
	{
		BTeamDeckTBL teamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;

		PlayerCard[] batterList;
		PlayerCard[] pitcherList;
		cardManager.GetEquipBatterCardList( out batterList );
		cardManager.GetEquipPitcherCardList( out pitcherList );

		availableList = new List<int>();
		bool bNewDeck = false;

		for ( int i = 1; i <= teamDeckTBL.GetTeamDeckDataTotalCount(); ++i )
		{
			BTeamDeckData deck = teamDeckTBL.GetTeamDeckData( i );
			if ( deck == null )
				continue;

			bool bAvailable = true;
			for ( int c = 0; c < BTeamDeckData.TEAM_DECK_CONDITION_MAX; ++c )
			{
				if ( deck.Condition[c, 0] == 0 )
					continue;

				PlayerCard[] cardList = ( deck.Condition[c, 1] == TEAM_DECK_PITCHER ) ? pitcherList : batterList;
				if ( !IsInCardList( cardList, (uint)deck.Condition[c, 0] ) )
				{
					bAvailable = false;
					break;
				}
			}

			if ( bAvailable )
			{
				availableList.Add( deck.Index );
				if ( !m_CurAvailableTeamDeck.Contains( deck.Index ) )
					bNewDeck = true;
			}
		}

		m_CurAvailableTeamDeck = new List<int>( availableList );
		return bNewDeck;
	}

	/// <summary>
	/// Applies deck index to the equipped cards of cardManager: earlier deck bonuses are cleared
	/// and the cards the deck names get its bonuses. bMyTeamDeck also keeps index as the team's
	/// deck in MyTeamData.
	/// </summary>
	public void ApplyTeamDeck( MyTeamPlayerCardManager cardManager, int index, bool bMyTeamDeck )
	{
		m_CurAppliedTeamDeck = index;
		if ( bMyTeamDeck )
		{
			GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_nTeamDeck = index;
		}

		cardManager.ResetAllPlayerTeamDeckEffect();

		BTeamDeckTBL teamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
		BTeamDeckData deck = teamDeckTBL.GetTeamDeckData( index );
		if ( deck == null )
			return;

		PlayerCard[] cardList;
		cardManager.GetEquipBatterCardList( out cardList );
		for ( int i = 0; i < cardList.Length; ++i )
		{
			if ( cardList[i] == null || !IsPlayerGetTeamDeckEffect( false, cardList[i].GetCardID() ) )
				continue;

			cardList[i].SetTeamDeckAddStatus( PLAYERCARD_ADD_STAT.B_LCONTACT,	deck.Effect[5] );
			cardList[i].SetTeamDeckAddStatus( PLAYERCARD_ADD_STAT.B_RCONTACT,	deck.Effect[6] );
			cardList[i].SetTeamDeckAddStatus( PLAYERCARD_ADD_STAT.B_POWER,		deck.Effect[7] );
			cardList[i].SetTeamDeckAddStatus( PLAYERCARD_ADD_STAT.C_SPEED,		deck.Effect[8] );
			cardList[i].SetTeamDeckAddStatus( PLAYERCARD_ADD_STAT.C_THROW,		deck.Effect[9] );
			cardList[i].SetTeamDeckPositionStatAddValue( deck.Effect[10] );
		}

		cardManager.GetEquipPitcherCardList( out cardList );
		for ( int i = 0; i < cardList.Length; ++i )
		{
			if ( cardList[i] == null || !IsPlayerGetTeamDeckEffect( true, cardList[i].GetCardID() ) )
				continue;

			cardList[i].SetTeamDeckAddStatus( PLAYERCARD_ADD_STAT.P_CONTROL,	deck.Effect[0] );
			cardList[i].SetTeamDeckAddStatus( PLAYERCARD_ADD_STAT.P_SPEED,		deck.Effect[1] );
			cardList[i].SetTeamDeckAddStatus( PLAYERCARD_ADD_STAT.C_STAMINA,	deck.Effect[2] );
			cardList[i].SetTeamDeckAddStatus( PLAYERCARD_ADD_STAT.C_RECOVERY,	deck.Effect[3] );
			cardList[i].SetTeamDeckAddStatus( PLAYERCARD_ADD_STAT.C_SPIRITS,	deck.Effect[4] );
			cardList[i].SetTeamDeckPitchStatAddValue( deck.Effect[11] );
		}
	}

	/// <summary>
	/// Takes the applied deck off and clears its bonuses from the cards of cardManager.
	/// </summary>
	public void RemomveTeamDeck( MyTeamPlayerCardManager cardManager )
	{
		m_CurAppliedTeamDeck = 0;
		GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_nTeamDeck = 0;

		cardManager.ResetAllPlayerTeamDeckEffect();
	}

	/// <summary>
	/// True when a deck is applied and it names cardID in the pitcher (bPitcher) or batter lineup.
	/// </summary>
	public bool IsPlayerGetTeamDeckEffect( bool bPitcher, uint cardID )
	{
		if ( m_CurAppliedTeamDeck <= 0 )
			return false;

		BTeamDeckTBL teamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
		BTeamDeckData deck = teamDeckTBL.GetTeamDeckData( m_CurAppliedTeamDeck );
		if ( deck == null )
			return false;

		for ( int c = 0; c < BTeamDeckData.TEAM_DECK_CONDITION_MAX; ++c )
		{
			if ( deck.Condition[c, 0] == 0 )
				continue;

			if ( (uint)deck.Condition[c, 0] == cardID && ( deck.Condition[c, 1] == TEAM_DECK_PITCHER ) == bPitcher )
				return true;
		}

		return false;
	}

	private bool IsInCardList( PlayerCard[] cardList, uint cardID )
	{
		for ( int i = 0; i < cardList.Length; ++i )
		{
			if ( cardList[i] != null && cardList[i].GetCardID() == cardID )
				return true;
		}

		return false;
	}
}
