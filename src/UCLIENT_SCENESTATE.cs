/// <summary>
/// States run 0 to 5 in order; eUS_HIT_STATE is 6, eUS_THROW_END_STATE 7.
/// </summary>
public enum UCLIENT_SCENESTATE  
{
	eUS_NONE	,
	eUS_SCENE_PREPARE,      // 씬전환
	eUS_PREPARE_STATE,      // 등장
	eUS_LINEUP_STATE,
	eUS_THROW_PREPARE_STATE,
	eUS_THROW_STATE,
	eUS_THROW_END_STATE = 7,
	eUS_HIT_STATE = 6
}
