/// <summary>
/// Numbering starts at 1, so 0 is not a valid rank type.
/// </summary>
public enum WINNING_RANKTYPE
{
	// 종합
	eWR_ALL		= 1,
	// 주차
	eWR_WEEKLY	= 2,
}
