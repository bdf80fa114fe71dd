/// <summary>
/// Lists three scene kinds: NONE at 0, then batter at 1 and pitcher at 2.
/// </summary>
public enum PLAY_SCENE_TYPE
{
	ePST_NONE = 0,
	ePST_BATTER,
	ePST_PITCHER,
};
