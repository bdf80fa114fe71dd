public enum UI_RANK_LIST_COUNT
{
	/// <summary>
	/// Rows kept per ranking list; the ranking packets store the first ten entries.
	/// </summary>
	eRLC_MAX = 10,
}
