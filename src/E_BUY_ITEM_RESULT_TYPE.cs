/// <summary>
/// Result byte of A_SHOP_BUY.
/// </summary>
public enum E_BUY_ITEM_RESULT_TYPE
{
	BUY_SUCCESS = 0,
	BUY_POSSESSION_LIMIT,
	BUY_SUCCESS_POINTREFUND,
	BUY_SUCCESS_NORMAL,
}
