/// <summary>
/// 존 좌표변환 테이블
/// </summary>
public struct  ZONE_CONVTBL
{
	/// <summary>
	/// One converted zone coordinate pair, plain floats with no range enforced.
	/// </summary>
	public float x;
	public float y;
}
