using UnityEngine;

/// <summary>
/// 메인 메뉴 씬 매니저. Only the league texts are left, read from the league text table.
/// </summary>
public class MainMenuSceneManager
{
	/// <summary>
	/// Title of a league type; an id missing from the table gives an empty string.
	/// </summary>
	public static string GetLeagueTitle( eMENU_DESCRIPTION eMenu )
	{
		BLeagueTextTBL leagueTextTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_TEXT_TBL) as BLeagueTextTBL;

		BCommonHelp leagueText = null;
		if ( leagueTextTBL.FindFromTBL( (uint)eMenu, out leagueText ) == false )
		{
			return string.Empty;
		}

		return leagueText.m_Title;
	}

	/// <summary>
	/// Description of a league type; an id missing from the table gives an empty string.
	/// </summary>
	public static string GetLeagueDescription( eMENU_DESCRIPTION eMenu )
	{
		BLeagueTextTBL leagueTextTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_TEXT_TBL) as BLeagueTextTBL;

		BCommonHelp leagueText = null;
		if ( leagueTextTBL.FindFromTBL( (uint)eMenu, out leagueText ) == false )
		{
			return string.Empty;
		}

		return leagueText.m_Description;
	}
}
