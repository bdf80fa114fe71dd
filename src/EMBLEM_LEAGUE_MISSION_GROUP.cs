public enum EMBLEM_LEAGUE_MISSION_GROUP
{
	/// <summary>
	/// UID of the first mission emblem; the RANKING table holds one row per emblem UID from here on,
	/// with no gaps.
	/// </summary>
	eELMG_HIT_START = 44000001,
}
