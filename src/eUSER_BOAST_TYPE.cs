public enum eUSER_BOAST_TYPE
{
	/// <summary>
	/// The three boast types are numbered 0 to 2 by declaration order.
	/// </summary>
	E_CARD_OBTAIN,			// 카드 획득
	E_CARD_MIX,				// 카드 합성
	E_CARD_ENCHANT,			// 카드 강화
}
