/// <summary>
/// Tutorial entries are numbered from 0 upward. TL_NetworkMain shares 18 with TL_AutoDisplayCount,
/// and TL_League shares 22 with TL_NewAutoDisplayCount, so each of those equals the count of
/// entries before it. TL_TOTAL is 27.
/// </summary>
internal enum TutorialList
{
	TL_MainMenu = 0,
	TL_Pitching1,
	TL_Pitching2,
	TL_Defence,
	TL_Hit1,
	TL_Hit2,
	TL_Running,
	TL_ChangePlayer,
	TL_TeamManage1,
	TL_TeamManage2,
	TL_CardMix,
	TL_CardInchant,
	TL_TeamItem,
	TL_CardDetail_Batter,
	TL_CardDetail_Pitcher,
	TL_CardMix2,
	TL_BatterLineup,
	TL_PitcherLineup,
	TL_AutoDisplayCount,
	TL_NetworkMain = TL_AutoDisplayCount,
	TL_NetworkBattle1,
	TL_NetworkBattle2,
	TL_TeamDeck,
	TL_NewAutoDisplayCount,
	TL_League = TL_NewAutoDisplayCount,
	TL_OtherTeamSelect,
	TL_PlaySetting,
	TL_HomerunMode,
	TL_Shop,

	TL_TOTAL,
}
