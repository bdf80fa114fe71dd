/// <summary>
/// Stick modes are 0 to 6; eRT_MAX follows as 7, their count.
/// </summary>
public enum eRSTICK_TYPE 
{
	eRT_NORMAL					= 0,
	eRT_BATTING_READY			= 1,
	eRT_BATTING_SWING			= 2,
	eRT_PITCHING_SELECT			= 3,
	eRT_PITCHING_THROW			= 4,
	eRT_PITCHING_RELAY			= 5,
	eRT_SKIP					= 6,
	eRT_MAX,
}; 
