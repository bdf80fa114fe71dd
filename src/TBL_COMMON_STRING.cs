public enum TBL_COMMON_STRING
{
	/// <summary>
	/// Ids of rows of the COMMON_STRING table.
	/// </summary>
	CREATE = 229015,
}
