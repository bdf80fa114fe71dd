/// <summary>
/// Result pages are numbered 0 to 10 in declared order, and eLRP_LEAGUE_MAX (11) gives the page
/// count.
/// </summary>
public enum eLEAGUE_RESULT_PAGE
{
	eLRP_LEAGUE_TEAM		=	0,
	eLRP_LEAGUE_TARGET			,
	eLRP_LEAGUE_P_HR			,
	eLRP_LEAGUE_P_AVG			,
	eLRP_LEAGUE_P_RBI			,
    eLRP_LEAGUE_P_SB            ,
	eLRP_LEAGUE_P_W				,
    eLRP_LEAGUE_P_ERA           ,
	eLRP_LEAGUE_P_SO			,
    eLRP_LEAGUE_P_S             ,
	eLRP_LEAGUE_GG				,
	eLRP_LEAGUE_MAX				,      
};
