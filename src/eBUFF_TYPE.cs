public enum  eBUFF_TYPE
{
	// 투구 속도
	eBT_PITCHER_SPEED = 0,
	// 제구력
	eBT_PITCHER_CONTROL = 1,
	// 투수 의지
	eBT_PITCHER_SPIRIT = 2,
	// 수비 스탯
	eBT_DEFENDER_STAT = 3,
	// 컨텍트
	eBT_BATTER_CONTACT = 4,
	// 파워
	eBT_BATTER_POWER = 5,
	// 타자 속도
	eBT_BATTER_SPEED = 6,
	// 주루 속도
	eBT_RUNNER_SPEED = 7,
	// MAX
	eBT_MAX = 8,
}
