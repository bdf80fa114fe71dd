/// <summary>
/// Result byte of A_TEAMITEM_USEITEM.
/// </summary>
public enum E_USEITEM_RESULT_TYPE
{
	USE_SUCCESS = 0,
}
