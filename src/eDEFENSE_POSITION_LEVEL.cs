/// <summary>
/// Grades S to F are 0 to 6; eDPL_MAX (7) counts them.
/// </summary>
public enum eDEFENSE_POSITION_LEVEL
{
	eDPL_S	= 0,
	eDPL_A	= 1,
	eDPL_B	= 2,
	eDPL_C	= 3,
	eDPL_D	= 4,
	eDPL_E	= 5,
	eDPL_F	= 6,
	eDPL_MAX= 7,
};
