using UnityEngine;

public enum GAME_UI_LAYER
{
	/// <summary>
	/// eGUL_MAX, 8, counts the layers, including the empty one.
	/// </summary>
	eGUL_PLAY			= 0,					///< 플레이 하기위한 UI화면( 제스쳐 )
	eGUL_INFO			,							///< 점수확인 UI화면	--( 터치UI제스쳐 )
	eGUL_MENU			,							///< 메뉴 화면 
	eGUL_CONFIG			,						///< 설정화면
	eGUL_PLAYER_CHANGE	,			    ///< 야수체인지 UI
	eGUL_TEXT_BROADCAST	,			///< 텍스트 중계 창
	eGUL_EMPTY			,						///< 아무것도없는 비어있는 레이어..
	eGUL_NETWORK_ALERT	,
	eGUL_MAX			,
}
