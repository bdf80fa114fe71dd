public enum TEXT_COMMON_STRING
{
	/// <summary>
	/// Ids of rows of the COMMON_STRING table.
	/// </summary>
	eTCS_NOT_ENOUGH_POINT = 229013,
	eTCS_CLASS_KOR = 229014,
}
