public enum eMAIN_MENU_TYPE 
{
	eMMT_NONE			= 0,	// 없음

	eMMT_NETWORKPLAY	= 1,	// 네트워크 플레이
	eMMT_SINGLEPLAY		= 2,	// 싱글플레이
	eMMT_MARKET			= 3,	// 장터
	eMMT_MISSION		= 4,	// 미션
	eMMT_HELP			= 5,	// 도움말
	eMMT_CLOSE			= 6,	// 나가기

	/// <summary>
	/// eMMT_MAX is 7, one past the last real menu entry.
	/// </summary>
	eMMT_MAX			= 7,
};
