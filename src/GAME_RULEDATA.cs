using UnityEngine;

public enum GAME_RULEDATA
{
    // 파워게이지
    eRD_STRENGTH_DIVIDE_1ST = 0,                    // 1차 게이지 비율
    eRD_STRENGTH_DIVIDE_2ND,                        // 2차 게이지 비율

    // 해제존
    eRD_RELEASE_DIVIDE_1ST,                         // 1차 해제존 비율
    eRD_RELEASE_DIVIDE_2ND,                         // 2차 해제존 비율

    eRD_RELEASE_NORMAL_STRENGTH1ST_BAD_PER,         // 1차 게이지 해제존 No-Good 확율
    eRD_RELEASE_NORMAL_STRENGTH2ND_BAD_PER,         // 2차 게이지 해제존 No-Good 확율
    eRD_RELEASE_NORMAL_STRENGTH3RD_BAD_PER,         // 3차 게이지 해제존 No-Good 확율

    // 승부구 ( 스피드볼 표시 조건 )
    eRD_SPRITS_THROW_100,                           // 팀 특성치 100% 적용시 승부구 발동 확율
    eRD_SPRITS_THROW_40,                            // 팀 특성치 40% 적용시 승부구 발동 확율

    // 대타 ( 홈런한계 날림 조건 )
    eRD_SPRITS_HIT_100,                             // 팀 특성치 100% 적용시 대타 발동 확율
    eRD_SPRITS_HIT_40,                              // 팀 특성치 40% 적용시 대타 발동 확율

    // 홈런 한계 날림
    eRD_SPRITS_HOMERUN_100,                         // 팀 특성치 100% 적용시 홈런 한계 날림 발동 확율
    eRD_SPRITS_HOMERUN_40,                          // 팀 특성치 40% 적용시 홈런 한계 날림 발동 확율

    // 제구
    eRD_COTROL_RELEASE_100,                         // 팀 특성치 100% 적용시 제구에 대한 확율
    eRD_COTROL_RELEASE_40,                          // 팀 특성치 40% 적용시 제구에 대한 확율
    /// <summary>
    /// Gauge 3 comes before 2 and 1 here, so an index derived from the gauge number would not line
    /// up.
    /// </summary>
    eRD_COTROL_RELEASE_STRENGTH_3RD,                // 3차게이지 제구 분산치
    eRD_COTROL_RELEASE_STRENGTH_2ND,                // 2차게이지 제구 분산치
    eRD_COTROL_RELEASE_STRENGTH_1ST,                // 1차게이지 제구 분산치

    // 계속 공 던짐
    eRD_SPRITS_RELEASE_RUNNER_100,                  // 팀 특성치 100% 적용시 계속 던짐 발동 확율
    eRD_SPRITS_RELEASE_RUNNER_40,                   // 팀 특성치 40% 적용시 계속 던짐 발동 확율

    // 볼스피드
    eRD_BALLSPEED_STRENGTH_3RD,                     // 3차게이지 볼스피드 분산치
    eRD_BALLSPEED_STRENGTH_2ND,                     // 2차게이지 볼스피드 분산치
    eRD_BALLSPEED_STRENGTH_1ST,                     // 1차게이지 볼스피드 분산치
    eRD_BALLSPEED_RELEASE_BAD,                      // 1차해제존 볼스피드 분산치
    eRD_BALLSPEED_RELEASE_NORMAL,                   // 2차해제존 볼스피드 분산치
    eRD_BALLSPEED_RELEASE_GOOD,                     // 3차해제존 볼스피드 분산치
    eRD_BALLSPEED_RELEASE_PERFECT,                  // 4차해제존 볼스피드 분산치

    // 볼 무브먼트
    eRD_BALLQUALITY_STRENGTH_3RD,                   // 3차게이지 볼 무브먼트 분산치
    eRD_BALLQUALITY_STRENGTH_2ND,                   // 2차게이지 볼 무브먼트 분산치
    eRD_BALLQUALITY_STRENGTH_1ST,                   // 1차게이지 볼 무브먼트 분산치
    eRD_BALLQUALITY_RELEASE_BAD,                    // 1차해제존 볼 무브먼트 분산치
    eRD_BALLQUALITY_RELEASE_NORMAL,                 // 2차해제존 볼 무브먼트 분산치
    eRD_BALLQUALITY_RELEASE_GOOD,                   // 3차해제존 볼 무브먼트 분산치
    eRD_BALLQUALITY_RELEASE_PERFECT,                // 4차해제존 볼 무브먼트 분산치

    // 끝내기홈런
    eRD_SPRITS_WINNINGSHOT_100,                     // 팀 특성치 100% 적용시 끝내기홈런 발동 확율
    eRD_SPRITS_WINNINGSHOT_40,                      // 팀 특성치 40% 적용시 끝내기홈런 발동 확율

    // 투구딜레이
    eRD_PITCHER_D100_PITCHDELAY_BAD,                // 팀 특성치 100% 적용시 투수딜레이 No-BAD 확율
    eRD_PITCHER_D100_PITCHDELAY_NORMAL,             // 팀 특성치 100% 적용시 투수딜레이 No-NORMAL 확율
    eRD_PITCHER_D100_PITCHDELAY_GOOD,               // 팀 특성치 100% 적용시 투수딜레이 No-GOOD 확율
    eRD_PITCHER_D100_PITCHDELAY_PERFECT,            // 팀 특성치 100% 적용시 투수딜레이 No-PERFECT 확율

    eRD_PITCHER_D40_PITCHDELAY_BAD,                 // 팀 특성치 40% 적용시 투수딜레이 No-BAD 확율
    eRD_PITCHER_D40_PITCHDELAY_NORMAL,              // 팀 특성치 40% 적용시 투수딜레이 No-NORMAL 확율
    eRD_PITCHER_D40_PITCHDELAY_GOOD,                // 팀 특성치 40% 적용시 투수딜레이 No-GOOD 확율
    eRD_PITCHER_D40_PITCHDELAY_PERFECT,             // 팀 특성치 40% 적용시 투수딜레이 No-PERFECT 확율

    // 송구딜레이
    eRD_CATCHER_D100_THROWDELAY,                    // 팀 특성치 100% 적용시 송구딜레이 발동 확율
    eRD_CATCHER_D40_THROWDELAY,                     // 팀 특성치 40% 적용시 송구딜레이 발동 확율

    // 해제존 가속
    eRD_COTROL_RELEASE_ACCEL_100,                   // 팀 특성치 100% 적용시 해제존 가속 발동 확율
    eRD_COTROL_RELEASE_ACCEL_40,                    // 팀 특성치 40% 적용시 해제존 가속 발동 확율

    // 해제존 크기
    eRD_COTROL_RELEASE_SIZE_MAX,                    // 최대크기 ( 그외 비율)
    eRD_COTROL_RELEASE_SIZE_MIN,                    // 최소크기 ( 그외 비율)

    // 승부구 한계치
    eRD_RELEASE_DIVIDE_BEST_100,                    // 1차해제존 비율 한계치
    eRD_RELEASE_DIVIDE_GOOD_100,                    // 2차해제존 비율 한계치
    eRD_RELEASE_DIVIDE_NORMAL_100,                  // 3차해제존 비율 한계치
    eRD_RELEASE_DIVIDE_BEST_40,                     // 1차해제존 비율 한계치
    eRD_RELEASE_DIVIDE_GOOD_40,                     // 2차해제존 비율 한계치
    eRD_RELEASE_DIVIDE_NORMAL_40,                   // 3차해제존 비율 한계치

    // 해제존 프리미엄 한계치
    eRD_RELEASE_DIVIDE_BEST_STRENGTH1ST,            // 1차게이지 1차해제존 비율 한계치 ( 유저 )
    eRD_RELEASE_DIVIDE_GOOD_STRENGTH1ST,            // 1차게이지 2차해제존 비율 한계치 ( 유저 )
    eRD_RELEASE_DIVIDE_NORMAL_STRENGTH1ST,          // 1차게이지 3차해제존 비율 한계치 ( 유저 )

    eRD_RELEASE_DIVIDE_BEST_STRENGTH2ND,            // 2차게이지 1차해제존 비율 한계치 ( 유저 )
    eRD_RELEASE_DIVIDE_GOOD_STRENGTH2ND,            // 2차게이지 2차해제존 비율 한계치 ( 유저 )
    eRD_RELEASE_DIVIDE_NORMAL_STRENGTH2ND,          // 2차게이지 3차해제존 비율 한계치 ( 유저 )

    eRD_RELEASE_DIVIDE_BEST_STRENGTH3RD,            // 3차게이지 1차해제존 비율 한계치 ( 유저 )
    eRD_RELEASE_DIVIDE_GOOD_STRENGTH3RD,            // 3차게이지 2차해제존 비율 한계치 ( 유저 )
    eRD_RELEASE_DIVIDE_NORMAL_STRENGTH3RD,          // 3차게이지 3차해제존 비율 한계치 ( 유저 )

    // 캐치스톱워치 게이지
    eRD_CHECK_STRENGTHMINUS,                        // 파워게이지 1차, 2차, 3차 3단계중 캐치스톱의 최소점을 설정, ( 유저 )

	/// <summary>
	/// eRD_MAX equals the number of rule keys before it and can size a table of them.
	/// </summary>
	eRD_MAX,
}
