public enum eGAME_PLAY_TYPE
{
	eGPT_ALL		= 0,		// 선공
	eGPT_CHANCE		= 1,		// 찬스
	eGPT_AI			= 2,		// AI
	eGPT_AUTO		= 3,		// 자동
	/// <summary>
	/// Values 0 to 4 are fixed explicitly and do not depend on declaration order.
	/// </summary>
	eGPT_ATTACK		= 4,		// 공격전용(무지개 빌리지)
};
