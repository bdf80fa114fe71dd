public enum eGROUND_TYPE
{
	// [eGT_GroundType1] [eGT_GroundType2]
	eGT_RANDOM			= 200000,	// [-1 -1]
}
