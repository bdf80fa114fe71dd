/*
 * Builds every data table the game uses and hands them out by TBL_NAME. Initilaize walks the enum
 * from eTN_PLAYER_TBL up to eTN_MAX. For each value, BuildClass creates the matching table class
 * and initializes it with the asset path that GetTBLName returns, and the result is stored in
 * m_TBLArray at the enum's integer value. Building stops at the first table that fails. GetTable
 * reads that array and, in league mode, swaps the team table for an older version, so Initilaize
 * must have run first.
 */
using UnityEngine;

public class TBLManager
{
	/// <summary>
	/// Indexed by (int)TBL_NAME. It stays null until Initilaize allocates it.
	/// </summary>
	ClassObject[] m_TBLArray;

	/// <summary>
	/// The array is allocated in Initilaize, not here.
	/// </summary>
	public TBLManager()
	{
	}

	~TBLManager()
	{
	}

    #region GetTBLName
    /// <summary>
    /// Maps each table to the asset path string that is passed to that table's Initialize.
    /// BplayerTeamUniformTBL, for one, loads the string as an asset name inside the AssetBundle_TBL
    /// bundle, so the string must match the asset's name exactly.
    /// </summary>
    private string GetTBLName(TBL_NAME tblName)
    {
        switch (tblName)
		{
		// eTN_PLAYER_TBL is the first value Initilaize builds, so this path loads first, and a
		// missing asset here stops every later table from loading.
		case TBL_NAME.eTN_PLAYER_TBL :              return "TBL/BPlayerTBL";
		case TBL_NAME.eTN_PLAYER_POSITION_TBL :     return "TBL/BPlayerPositionTBL";
		case TBL_NAME.eTN_PLAYER_STATSPECIAL_TBL :  return "TBL/BPlayerStatSpecialTBL";
		case TBL_NAME.eTN_PLAYER_REPORTBATTER_TBL : return "TBL/BPlayerReportBatterTBL";
		case TBL_NAME.eTN_PLAYER_REPORTPITCHER_TBL :return "TBL/BPlayerReportPitcherTBL";
        // Path names do not always follow the enum names: this entry leaves out Player, and
        // eTN_SHOP_CARDRULE_TBL below loads BRulePlayerGetTBL.
        case TBL_NAME.eTN_PLAYER_PARTSITEM_TBL:     return "TBL/BPartsItemTBL";
        case TBL_NAME.eTN_PLAYER_TEAM_TBL:          return "TBL/BPlayerTeamTBL";
        case TBL_NAME.eTN_PLAYER_PARTS_TBL: return "TBL/BPlayerPartsTBL";
        // The path spells BPlayer with a capital P, while the class built for it is
        // BplayerTeamUniformTBL; the asset is found by this string, not by the class name.
        case TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL: return "TBL/BPlayerTeamUniformTBL";
        case TBL_NAME.eTN_PLAYER_TEAM_COLOR_TBL: return "TBL/BPlayerTeamColorTBL";
        case TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL: return "TBL/BPlayerHitParamTBL"; 
        case TBL_NAME.eTN_TEAM_TBL: return "TBL/BTeamTBL";
		case TBL_NAME.eTN_PLAYER_POSITION_ID_TBL: return "TBL/BPlayerPositionIdTBL";
		case TBL_NAME.eTN_COMMON_GROUND_TBL: return "TBL/BCommonGroundTBL";
		case TBL_NAME.eTN_COMMON_HELP_TBL: return "TBL/BCommonHelpTBL";
        // Both this path and the class BuildClass creates for it are spelled with State, while the
        // enum says STAT.
        case TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL: return "TBL/BPlayerStatePitcherPitchTBL";
        case TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL: return "TBL/BPartsFormHitTBL";
        case TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL: return "TBL/BPartsFormPitchTBL";
        case TBL_NAME.eTN_PLAYER_PARTS_FORMDEFENCE_TBL: return "TBL/BPartsFormDefenceTBL";
		case TBL_NAME.eTN_LEAGUE_TEXT_TBL: return "TBL/BLeagueTextTBL";
        case TBL_NAME.eTN_LEAGUE_GOAL_TBL: return "TBL/BLeagueGoalTBL";
        case TBL_NAME.eTN_COMMON_STRING_TBL: return "TBL/BCommonStringTBL";
        case TBL_NAME.eTN_MISSION_TBL: return "TBL/BMissionTBL";
        case TBL_NAME.eTN_MISSION_STRING_TBL: return "TBL/BMissionStringTBL";
        case TBL_NAME.eTN_REWARD_TBL: return "TBL/BRewardTBL";
		case TBL_NAME.eTN_SHOP_TBL: return "TBL/BShopTBL";
		case TBL_NAME.eTN_CAMERA_TBL: return "TBL/BCameraTBL";
		case TBL_NAME.eTN_SHOP_CARDRULE_TBL: return "TBL/BRulePlayerGetTBL";
		case TBL_NAME.eTN_ITEM_TBL: return "TBL/BItemTBL";
        case TBL_NAME.eTN_RULE_ITEMGET_TBL: return "TBL/BRuleItemGetTBL";
        case TBL_NAME.eTN_LEAGUE_MATCH_RESULT_TBL: return "TBL/BLeagueMatchResultTBL";
        case TBL_NAME.eTN_LEAGUE_SEASON_RESULT_TBL: return "TBL/BLeagueSeasonResultTBL";
        case TBL_NAME.eTN_LEAGUE_POSTSEASON_RESULT_TBL: return "TBL/BLeaguePostSeasonResultTBL";
		case TBL_NAME.eTN_GAME_COMMON_TBL: return "TBL/GameCommonTBL";
		case TBL_NAME.eTN_PLAYERCARD_TBL: return "TBL/BPlayerCardTBL";
        case TBL_NAME.eTN_LEAGUE_REWARD_TBL: return "TBL/BLeagueRewardTBL";
        case TBL_NAME.eTN_MISSION_ASSIGN_TBL: return "TBL/BMissionAssignTBL";
        case TBL_NAME.eTN_EMBLEM_TBL: return "TBL/BEmblemTBL";
        case TBL_NAME.eTN_TEAM_GROUP_TBL: return "TBL/BTeamGroupTBL";
        // These two paths have no TBL suffix, unlike most others, and the string must still match
        // the asset exactly.
        case TBL_NAME.eTN_RULE_MIXUP_TBL: return "TBL/BRuleMixUp";
        case TBL_NAME.eTN_RULE_ENCHANT_TBL: return "TBL/BRuleEnchant";
        case TBL_NAME.eTN_COMMON_CHARGE_TBL: return "TBL/BCommonChargeTBL";
		case TBL_NAME.eTN_RANKING_TBL: return "TBL/BRankingTBL";
        case TBL_NAME.eTN_COMMON_TIP_STRING_TBL: return "TBL/BCommonTipTBL";
        case TBL_NAME.eTN_COMMON_TEAM_RATE_TBL: return "TBL/BCommonTeamRateTBL";

	    case TBL_NAME.eTN_GAME_BUFF_TBL: return "TBL/BGameBuff"; 
        // The two old team-table versions load the same BTeamTBL class from separate files. In
        // league mode, GetTable picks one of them in place of eTN_TEAM_TBL.
        case TBL_NAME.eTN_TEAM_TBL_OLD_VERSION: return "TBL/BTeamTBL_20130523";
        case TBL_NAME.eTN_TEAM_TBL_OLD_VERSION2: return "TBL/BTeamTBL_20130701"; // 20130701
        case TBL_NAME.eTN_GLOBAL_CONST_TBL: return "TBL/GlobalConst";
        case TBL_NAME.eTN_BATTLEMODE_COMMON_TBL: return "TBL/BBattleModeCommonTBL";
        case TBL_NAME.eTN_BATTLEMODE_REWARD_TBL:   return "TBL/BBattleModeRewardTBL";
        // eTN_STADIUM_AD_TBL maps to the BStadiumTBL path, while BuildClass creates BStadiumAdTBL
        // for it.
        case TBL_NAME.eTN_STADIUM_AD_TBL: return "TBL/BStadiumTBL";
        case TBL_NAME.eTN_TEAM_DECK_TBL: return "TBL/BTeamDeckTBL";
        
        // Both switches list the same names. With these cases, this branch is reached only if a
        // name gets a BuildClass case but no entry here, and NO_NAME is then passed on to that
        // table's Initialize.
        default :
			Debug.LogError(" TBL Manager GetTBLName Error!! : " + tblName);
			return "NO_NAME";
		}
	}
	#endregion

	#region BUILD CLASS
	/// <summary>
	/// Creates the table object for one name and loads it. It returns null when loading fails or
	/// the name has no case, which makes Initilaize stop and report false. Each call constructs a
	/// new instance.
	/// </summary>
	private ClassObject BuildClass(TBL_NAME tblName)
	{
		switch ( tblName )
		{
		// Each case follows one pattern: construct, call Initialize with the path from GetTBLName,
		// and return null on false so that a table whose load failed is discarded rather than
		// stored.
		case TBL_NAME.eTN_PLAYER_TBL : 
			BPlayerTBL playerTBL = new BPlayerTBL();
			if ( false == playerTBL.Initialize(GetTBLName(tblName)) )
			{
				return null;    
			}

			return playerTBL;

        case TBL_NAME.eTN_PLAYER_POSITION_TBL:
            BPlayerPositionTBL positionTBL = new BPlayerPositionTBL();
            if (false == positionTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return positionTBL;

        case TBL_NAME.eTN_PLAYER_STATSPECIAL_TBL:
             BPlayerStatSpecialTBL statspTBL = new BPlayerStatSpecialTBL();
            if (false == statspTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return statspTBL;

        case TBL_NAME.eTN_PLAYER_REPORTBATTER_TBL:
            BPlayerReportBatterTBL reportBatterTBL = new BPlayerReportBatterTBL();
            if (false == reportBatterTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return reportBatterTBL;

        case TBL_NAME.eTN_PLAYER_REPORTPITCHER_TBL:
            BPlayerReportPitcherTBL reportPitcherTBL = new BPlayerReportPitcherTBL();
            if (false == reportPitcherTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return reportPitcherTBL;

        case TBL_NAME.eTN_PLAYER_PARTSITEM_TBL:
            BPlayerPartsItemTBL partsItemTBL = new BPlayerPartsItemTBL();
            if (false == partsItemTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return partsItemTBL;

        case TBL_NAME.eTN_PLAYER_TEAM_TBL:
            BPlayerTeamTBL playerTeamTBL = new BPlayerTeamTBL();
            if (false == playerTeamTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return playerTeamTBL;
        case TBL_NAME.eTN_PLAYER_PARTS_TBL:
            BPlayerPartsTBL partsTBL = new BPlayerPartsTBL();
            if (false == partsTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return partsTBL; 
        // Builds BplayerTeamUniformTBL, whose load adds rows to a dictionary keyed by UID. A
        // duplicate UID in that file throws out of this method rather than returning null.
        case TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL:
            BplayerTeamUniformTBL uniformTBL = new BplayerTeamUniformTBL();
            if (false == uniformTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return uniformTBL; 
        case TBL_NAME.eTN_PLAYER_TEAM_COLOR_TBL:
            BPlayerTeamColorTBL colorTBL = new BPlayerTeamColorTBL();
            if (false == colorTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return colorTBL;

        case TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL:
            BPlayerHitParamTBL hitTBL = new BPlayerHitParamTBL();
            if (false == hitTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return hitTBL;

        // This is the current team table. When this name is asked for in league mode, GetTable may
        // return one of the old-version slots instead.
        case TBL_NAME.eTN_TEAM_TBL:
            BTeamTBL teamTBL = new BTeamTBL();
            if (false == teamTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return teamTBL;

		case TBL_NAME.eTN_PLAYER_POSITION_ID_TBL :
			BPlayerPositionIdTBL positionIdTBL = new BPlayerPositionIdTBL();
			if ( false == positionIdTBL.Initialize(GetTBLName( tblName )) )
			{
				return null;
			}
			
			return positionIdTBL;

        case TBL_NAME.eTN_COMMON_GROUND_TBL :
            BCommonGroundTBL commonGroundTBL = new BCommonGroundTBL();
            if (false == commonGroundTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return commonGroundTBL;

        case TBL_NAME.eTN_COMMON_HELP_TBL :
			BCommonHelpTBL commonHelpTBL = new BCommonHelpTBL();
            if (false == commonHelpTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return commonHelpTBL;

        case TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL:
            BPlayerStatePitcherPitchTBL statepPitcherPitchTBL = new BPlayerStatePitcherPitchTBL();
            if (false == statepPitcherPitchTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return statepPitcherPitchTBL;

        case TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL:
            BPartsFormHitTBL partsFormHitTBL = new BPartsFormHitTBL();
            if (false == partsFormHitTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return partsFormHitTBL;

        case TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL:
            BPartsFormPitchTBL partsFormPitchTBL = new BPartsFormPitchTBL();
            if (false == partsFormPitchTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return partsFormPitchTBL;

        case TBL_NAME.eTN_PLAYER_PARTS_FORMDEFENCE_TBL:
            BPartsFormDefenceTBL partsFormDefenceTBL = new BPartsFormDefenceTBL();
            if (false == partsFormDefenceTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return partsFormDefenceTBL;

        case TBL_NAME.eTN_LEAGUE_TEXT_TBL:
            BLeagueTextTBL leagueTextTBL = new BLeagueTextTBL();
            if (false == leagueTextTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return leagueTextTBL;

        case TBL_NAME.eTN_LEAGUE_GOAL_TBL:
            BLeagueGoalTBL leagueGoalTBL = new BLeagueGoalTBL();
            if (false == leagueGoalTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return leagueGoalTBL;

        case TBL_NAME.eTN_COMMON_STRING_TBL:
            BCommonStringTBL commonStringTBL = new BCommonStringTBL();
            if (false == commonStringTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return commonStringTBL;

        // The mission table is loaded from three files into the same object: the mapped path
        // first, then the daily and single mission files. A failure at any step drops the whole
        // table. The two extra paths are given here directly and do not come from GetTBLName.
        case TBL_NAME.eTN_MISSION_TBL:
            BMissionTBL missionTBL = new BMissionTBL();
            if (false == missionTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }
            if (false == missionTBL.Initialize("TBL/BDailyMissionTBL"))
            {
                return null;
            }
            if (false == missionTBL.Initialize("TBL/BSingleMissionTBL"))
            {
                return null;
            }
            return missionTBL; 

        case TBL_NAME.eTN_MISSION_STRING_TBL:
            BMissionStringTBL missionStringTBL = new BMissionStringTBL();
            if (false == missionStringTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return missionStringTBL;

        case TBL_NAME.eTN_REWARD_TBL:
            BRewardTBL rewardTBL = new BRewardTBL();
            if (false == rewardTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return rewardTBL;

        case TBL_NAME.eTN_SHOP_TBL:
            BShopTBL shopTBL = new BShopTBL();
            if (false == shopTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }
            return shopTBL;

        // eTN_CAMERA_TBL builds BCameraDataTBL, though its path is BCameraTBL.
        case TBL_NAME.eTN_CAMERA_TBL:
            BCameraDataTBL cameraTBL = new BCameraDataTBL();
            if (false == cameraTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }
            return cameraTBL;

        // eTN_SHOP_CARDRULE_TBL builds BRulePlayerGetTBL, which matches the path GetTBLName gives
        // it.
        case TBL_NAME.eTN_SHOP_CARDRULE_TBL:
            BRulePlayerGetTBL rulePlayerGetTBL = new BRulePlayerGetTBL();
            if (false == rulePlayerGetTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }
            return rulePlayerGetTBL;

        case TBL_NAME.eTN_ITEM_TBL:
            BItemTBL itemTBL = new BItemTBL();
            if (false == itemTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }
            return itemTBL;

        case TBL_NAME.eTN_RULE_ITEMGET_TBL:
            BRuleItemGetTBL ruleItemGetTBL = new BRuleItemGetTBL();
            if (false == ruleItemGetTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }
            return ruleItemGetTBL;

        case TBL_NAME.eTN_LEAGUE_MATCH_RESULT_TBL:
            BLeagueMatchResultTBL seasonMatchResultTBL = new BLeagueMatchResultTBL();
            if (false == seasonMatchResultTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }
            return seasonMatchResultTBL;

        case TBL_NAME.eTN_LEAGUE_SEASON_RESULT_TBL:
            BLeagueSeasonResultTBL seasonResultTBL = new BLeagueSeasonResultTBL();
            if (false == seasonResultTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }
            return seasonResultTBL;

        case TBL_NAME.eTN_LEAGUE_POSTSEASON_RESULT_TBL:
            BLeaguePostSeasonResultTBL postSeasonResultTBL = new BLeaguePostSeasonResultTBL();
            if (false == postSeasonResultTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }
            return postSeasonResultTBL;

		case TBL_NAME.eTN_GAME_COMMON_TBL:
			BGameCommonTBL gameCommonTBL = new BGameCommonTBL();
			if (false == gameCommonTBL.Initialize(GetTBLName(tblName)))
			{
				return null;
			}
			return gameCommonTBL;

		case TBL_NAME.eTN_PLAYERCARD_TBL:
			BPlayerCardTBL playerCardTBL = new BPlayerCardTBL();
			if (false == playerCardTBL.Initialize(GetTBLName(tblName)))
			{
				return null;
			}
			return playerCardTBL;

        case TBL_NAME.eTN_LEAGUE_REWARD_TBL:
            BLeagueRewardTBL leagueRewardTBL = new BLeagueRewardTBL();
            if (false == leagueRewardTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }
            return leagueRewardTBL;

        case TBL_NAME.eTN_MISSION_ASSIGN_TBL:
            BMissionAssignTBL missionAssignTBL = new BMissionAssignTBL();
            if (false == missionAssignTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return missionAssignTBL;

        case TBL_NAME.eTN_EMBLEM_TBL:
            BEmblemTBL emblemTBL = new BEmblemTBL();
            if (false == emblemTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return emblemTBL;

        case TBL_NAME.eTN_TEAM_GROUP_TBL:
            BTeamGroupTBL TeamGroupTBL = new BTeamGroupTBL();
            if (false == TeamGroupTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }
            return TeamGroupTBL;

        case TBL_NAME.eTN_RULE_MIXUP_TBL:
            BRuleMixUpTBL ruleMixUpTBL = new BRuleMixUpTBL();
            if (false == ruleMixUpTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return ruleMixUpTBL;

        case TBL_NAME.eTN_RULE_ENCHANT_TBL:
            BRuleEnchantTBL ruleEnchantTBL = new BRuleEnchantTBL();
            if (false == ruleEnchantTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return ruleEnchantTBL;

		case TBL_NAME.eTN_COMMON_CHARGE_TBL:
            BCommonChargeTBL pCommonChargeTbl = new BCommonChargeTBL();
			if( false == pCommonChargeTbl.Initialize(GetTBLName(tblName)))
			{
				return null;
			}

            return pCommonChargeTbl;
			
        case TBL_NAME.eTN_RANKING_TBL:
			BRankingTBL rankingTBL = new BRankingTBL();
            if( false == rankingTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

			return rankingTBL;

        case TBL_NAME.eTN_COMMON_TIP_STRING_TBL:
            BCommonTipStringTBL commonTipStringTBL = new BCommonTipStringTBL();
            if (false == commonTipStringTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return commonTipStringTBL;
        case TBL_NAME.eTN_COMMON_TEAM_RATE_TBL:
            BCommonTeamRateTBL commonTeamRateTBL = new BCommonTeamRateTBL();
            if(false == commonTeamRateTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return commonTeamRateTBL;

        case TBL_NAME.eTN_GAME_BUFF_TBL:
            BGameBuffTBL gameBuffTBL;
            gameBuffTBL = new BGameBuffTBL();
            if(false == gameBuffTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return gameBuffTBL;
            
        // Each old-version name gets its own BTeamTBL instance, loaded from its own file and
        // separate from the one in the eTN_TEAM_TBL slot.
        case TBL_NAME.eTN_TEAM_TBL_OLD_VERSION:
            BTeamTBL teamTblOldVersion;  
            teamTblOldVersion = new BTeamTBL();
            if (false == teamTblOldVersion.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return teamTblOldVersion;

        case TBL_NAME.eTN_TEAM_TBL_OLD_VERSION2:
            BTeamTBL teamTblOldVersion2;
            teamTblOldVersion2 = new BTeamTBL();
            if (false == teamTblOldVersion2.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return teamTblOldVersion2;

        case TBL_NAME.eTN_GLOBAL_CONST_TBL:
            BGlobalConstTBL globalConstTbl;
            globalConstTbl = new BGlobalConstTBL();
            if (false == globalConstTbl.Initialize(GetTBLName(tblName)))
            {
                return null;
            }
            return globalConstTbl;

        case TBL_NAME.eTN_BATTLEMODE_COMMON_TBL:
            BBattleModeCommonTBL battleCommonTBL;
            battleCommonTBL = new BBattleModeCommonTBL();
            if (false == battleCommonTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return battleCommonTBL;

        case TBL_NAME.eTN_BATTLEMODE_REWARD_TBL:
            BBattleModeRewardTBL battleRewardTBL;
            battleRewardTBL = new BBattleModeRewardTBL();
            if (false == battleRewardTBL.Initialize(GetTBLName(tblName)))
            {
                return null;
            }

            return battleRewardTBL;
            
        case TBL_NAME.eTN_STADIUM_AD_TBL:
            BStadiumAdTBL stadiumTbl;
            stadiumTbl = new BStadiumAdTBL();
            if(false == stadiumTbl.Initialize(GetTBLName(tblName)))
            {
                return null;
            }
            return stadiumTbl;

        // This is the last case. A TBL_NAME added after it also needs a path in GetTBLName;
        // otherwise its Initialize receives NO_NAME.
        case TBL_NAME.eTN_TEAM_DECK_TBL:
            BTeamDeckTBL teamDeckTbl;
            teamDeckTbl = new BTeamDeckTBL();
            if(false == teamDeckTbl.Initialize(GetTBLName(tblName)))
            {
                return null;
            }
            return teamDeckTbl;
        // Every value between eTN_PLAYER_TBL and eTN_MAX must have a case here. Otherwise
        // Initilaize stops at that value.
        default :
			Debug.LogError(" TBL Manager BuildClass Error!! : " + tblName);
			return null;

		}
	}
	#endregion

	#region INITIALIZE
	/// <summary>
	/// Allocates a new array and builds the tables in ascending enum order. On the first null from
	/// BuildClass it returns false at once: earlier slots keep their tables and later ones are not
	/// built. Calling it again replaces the whole array and rebuilds every table.
	/// </summary>
	public bool Initilaize()
	{
		// The fixed size of 53 must be at least the value of eTN_MAX. Otherwise the indexing
		// below throws IndexOutOfRangeException once tblName reaches 53.
		m_TBLArray = new ClassObject[53];

        // The loop condition excludes eTN_MAX itself, so that value needs no case and no slot.
        for (TBL_NAME tblName = TBL_NAME.eTN_PLAYER_TBL; tblName < TBL_NAME.eTN_MAX; ++tblName)
		{
			// The enum's integer value is used directly as the array index, and GetTable reads the
			// slot with the same cast.
			m_TBLArray[(int)tblName] = BuildClass(tblName);

			if ( null == m_TBLArray[(int)tblName] )
			{
				// Slots from this name onward stay null, so GetTable returns null for them.
				return false;
			}
		}

		return true;
	}
	#endregion

	#region GET TABLE
	/// <summary>
	/// Returns the stored table as ClassObject, and the caller casts it to its concrete type. It
	/// throws NullReferenceException if Initilaize has never run, and returns null for a slot that
	/// Initilaize did not fill.
	/// </summary>
	public ClassObject GetTable(TBL_NAME tblName)
	{
        // Only eTN_TEAM_TBL is redirected. The old-version names can also be asked for directly,
        // and they return their own slots.
        if (tblName == TBL_NAME.eTN_TEAM_TBL)
        {
            // ±¸ąöŔüŔĚ¸é ÇöąöŔüżˇ¸¸..¸¸ ŔáĂµ
            // ´ëŔü ·ÎµůÇĎ°í ĆŔ ĆÄŔĎ ąöŔüŔĚ ´©±âżˇ ´ëŔüÇĎ´ÂÁö ¸ÂĂçĽ­ »ç¿ë ÇŘľßÇÔ

            if (GlobalData.g_bLeagueMode)
            {
                // In league mode, the version of the saved league data picks the team table:
                // version 1 gives eTN_TEAM_TBL_OLD_VERSION, version 2 gives
                // eTN_TEAM_TBL_OLD_VERSION2, and any other value keeps the current table. Outside
                // league mode, the current table is returned.
                if (GlobalData.GetLevelManager().m_GameDataStorage.GetLeagueDataFile_Ver() == 1)
                {
                    // This rewrites the local tblName, so the index used below becomes the old
                    // version's slot.
                    tblName = TBL_NAME.eTN_TEAM_TBL_OLD_VERSION;
                }
                else if (GlobalData.GetLevelManager().m_GameDataStorage.GetLeagueDataFile_Ver() == 2)
                {
                    tblName = TBL_NAME.eTN_TEAM_TBL_OLD_VERSION2;
                }
            }
        }

		// An enum value of 53 or more throws IndexOutOfRangeException here, just as it does in
		// Initilaize.
		return m_TBLArray[(int)tblName];
	}
    #endregion 
}
