/// <summary>
/// Ad banner kind handed to UnityToApp.setBanner.
/// </summary>
public enum E_BANNER_TYPE
{
	eBANNER_NONE = 0,
	BANNER_TYPE_SMALL,
	BANNER_TYPE_FULL,
}
