public enum USEITEM_TYPE
{
	/// <summary>
	/// Values run 0 to 5 in declaration order with NONE as 0.
	/// </summary>
	NONE,
	// 장착
	EQUIP,
	// 사용
	USE,
	// 소장
	KEEP,
	// 상세
	DETAIL,
	// 삭제
	DELETE,
}
