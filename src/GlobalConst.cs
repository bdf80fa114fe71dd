using UnityEngine;

public class GlobalConst
{
    //game user score
    public const float cfSCatcherTHPowerMinusValue = 10;	         //포수 포심 파워 감소
    public const float cfSCatcherTHPowerPlusValue = 20;            //포수 포심 파워 증가

    /// <summary>
    /// Eight chances per case: first or second base runner by threshold bands (90, 80, 71, 70).
    /// Each case raises the values for the first base runner.
    /// </summary>
    public const float cfSCase1_1STRunner90RandValue = 30;        // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase1_1STRunner80RandValue = 10;        // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase1_1STRunner71RandValue = 5;         // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase1_1STRunner70RandValue = 2;         // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase1_2STRunner90RandValue = 10;        // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase1_2STRunner80RandValue = 5;         // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase1_2STRunner71RandValue = 2;         // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase1_2STRunner70RandValue = 1;         // 1루 주자가 90% 이상일 경우 불릴 수 있다.

    public const float cfSCase2_1STRunner90RandValue = 40;        // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase2_1STRunner80RandValue = 20;        // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase2_1STRunner71RandValue = 10;        // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase2_1STRunner70RandValue = 3;         // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase2_2STRunner90RandValue = 20;        // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase2_2STRunner80RandValue = 10;        // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase2_2STRunner71RandValue = 3;         // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase2_2STRunner70RandValue = 2;         // 1루 주자가 90% 이상일 경우 불릴 수 있다.

    public const float cfSCase3_1STRunner90RandValue = 50;        // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase3_1STRunner80RandValue = 30;        // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase3_1STRunner71RandValue = 15;        // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase3_1STRunner70RandValue = 5;         // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase3_2STRunner90RandValue = 40;        // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase3_2STRunner80RandValue = 20;        // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase3_2STRunner71RandValue = 5;         // 1루 주자가 90% 이상일 경우 불릴 수 있다.
    public const float cfSCase3_2STRunner70RandValue = 2;         // 1루 주자가 90% 이상일 경우 불릴 수 있다.

    /// <summary>
    /// Chance that a runner leaves the base, keyed by the occupied bases (1B, 2B, 3B and their
    /// combinations). The suffix selects the base situation.
    /// </summary>
    public const float cfBCase1_0Out1B  = 60;                     // 아웃카운트 0에서 1베이스에서 베이스에서 이탈 비율
    public const float cfBCase1_0Out2B  = 80;                     // 아웃카운트 0에서 1베이스에서 베이스에서 이탈 비율
    public const float cfBCase1_0Out3B  = 10;                     // 아웃카운트 0에서 1베이스에서 베이스에서 이탈 비율
    public const float cfBCase1_0Out12B = 90;                     // 아웃카운트 0에서 1베이스에서 베이스에서 이탈 비율
    public const float cfBCase1_0Out13B = 10;                     // 아웃카운트 0에서 1베이스에서 베이스에서 이탈 비율
    public const float cfBCase1_0Out23B = 10;                     // 아웃카운트 0에서 1베이스에서 베이스에서 이탈 비율
    public const float cfBCase1_0Out123B = 10;                    // 아웃카운트 0에서 1베이스에서 베이스에서 이탈 비율

    public const float cfBCase1_1Out1B  = 10;                     // 아웃카운트 0에서 2베이스에서 베이스에서 이탈 비율
    public const float cfBCase1_1Out2B  = 0;                      // 아웃카운트 0에서 2베이스에서 베이스에서 이탈 비율
    public const float cfBCase1_1Out3B  = 30;                     // 아웃카운트 0에서 2베이스에서 베이스에서 이탈 비율
    public const float cfBCase1_1Out12B = 10;                     // 아웃카운트 0에서 2베이스에서 베이스에서 이탈 비율
    public const float cfBCase1_1Out13B = 30;                     // 아웃카운트 0에서 2베이스에서 베이스에서 이탈 비율
    public const float cfBCase1_1Out23B = 30;                     // 아웃카운트 0에서 2베이스에서 베이스에서 이탈 비율
    public const float cfBCase1_1Out123B = 30;                    // 아웃카운트 0에서 2베이스에서 베이스에서 이탈 비율

    public const float cfBCase2_0Out1B  = 0;                      // 아웃카운트 0에서 1베이스에서 베이스에서 이탈 비율
    public const float cfBCase2_0Out2B  = 0;                      // 아웃카운트 0에서 1베이스에서 베이스에서 이탈 비율
    public const float cfBCase2_0Out3B  = 20;                     // 아웃카운트 0에서 1베이스에서 베이스에서 이탈 비율
    public const float cfBCase2_0Out12B = 70;                     // 아웃카운트 0에서 1베이스에서 베이스에서 이탈 비율
    public const float cfBCase2_0Out13B = 20;                     // 아웃카운트 0에서 1베이스에서 베이스에서 이탈 비율
    public const float cfBCase2_0Out23B = 20;                     // 아웃카운트 0에서 1베이스에서 베이스에서 이탈 비율
    public const float cfBCase2_0Out123B = 20;                    // 아웃카운트 0에서 1베이스에서 베이스에서 이탈 비율

    public const float cfBCase2_1Out1B  = 0;                      // 아웃카운트 0에서 2베이스에서 베이스에서 이탈 비율
    public const float cfBCase2_1Out2B  = 0;                      // 아웃카운트 0에서 2베이스에서 베이스에서 이탈 비율
    public const float cfBCase2_1Out3B  = 20;                     // 아웃카운트 0에서 2베이스에서 베이스에서 이탈 비율
    public const float cfBCase2_1Out12B = 10;                     // 아웃카운트 0에서 2베이스에서 베이스에서 이탈 비율
    public const float cfBCase2_1Out13B = 10;                     // 아웃카운트 0에서 2베이스에서 베이스에서 이탈 비율
    public const float cfBCase2_1Out23B = 10;                     // 아웃카운트 0에서 2베이스에서 베이스에서 이탈 비율
    public const float cfBCase2_1Out123B = 10;                    // 아웃카운트 0에서 2베이스에서 베이스에서 이탈 비율

    //game
    public const float cfHit_Timming_BAD      = 0.4f;             // 타격 타이밍 
    public const float cfHit_Timming_NORMAL   = 0.6f;             // 타격 타이밍
    public const float cfHit_Timming_GOOD     = 0.9f;             // 타격 타이밍
    public const float cfHit_Timming_PERFECT  = 1.2f;             // 타격 타이밍

    /// <summary>
    /// Swing chances per timing grade and strike count (0 to 1 strikes versus 2 strikes), with four
    /// cases each. CASE4 is always 0.
    /// </summary>
    public const float cfSwing_NORMAL_01STK_CASE1 = 100;          // 타격 타이밍 23 스윙 No
    public const float cfSwing_NORMAL_01STK_CASE2 = 20;           // 타격 타이밍 24 스윙 No
    public const float cfSwing_NORMAL_01STK_CASE3 = 20;           // 타격 타이밍 24 스윙 No
    public const float cfSwing_NORMAL_01STK_CASE4 = 0;            // 타격 타이밍 24 스윙 No

    public const float cfSwing_NORMAL_2STK_CASE1 = 100;           // 타격 타이밍 23 스윙 No
    public const float cfSwing_NORMAL_2STK_CASE2 = 70;            // 타격 타이밍 24 스윙 No
    public const float cfSwing_NORMAL_2STK_CASE3 = 50;            // 타격 타이밍 24 스윙 No
    public const float cfSwing_NORMAL_2STK_CASE4 = 0;             // 타격 타이밍 24 스윙 No

    public const float cfSwing_GOOD_01STK_CASE1 = 90;             // 타격 타이밍 23 스윙 No
    public const float cfSwing_GOOD_01STK_CASE2 = 10;             // 타격 타이밍 24 스윙 No
    public const float cfSwing_GOOD_01STK_CASE3 = 30;             // 타격 타이밍 24 스윙 No
    public const float cfSwing_GOOD_01STK_CASE4 = 0;              // 타격 타이밍 24 스윙 No

    public const float cfSwing_GOOD_2STK_CASE1 = 100;             // 타격 타이밍 23 스윙 No
    public const float cfSwing_GOOD_2STK_CASE2 = 40;              // 타격 타이밍 24 스윙 No
    public const float cfSwing_GOOD_2STK_CASE3 = 80;              // 타격 타이밍 24 스윙 No
    public const float cfSwing_GOOD_2STK_CASE4 = 0;               // 타격 타이밍 24 스윙 No

    public const float cfSwing_PERFECT_01STK_CASE1 = 70;           // 타격 타이밍 23 스윙 No
    public const float cfSwing_PERFECT_01STK_CASE2 = 0;            // 타격 타이밍 24 스윙 No
    public const float cfSwing_PERFECT_01STK_CASE3 = 40;           // 타격 타이밍 24 스윙 No
    public const float cfSwing_PERFECT_01STK_CASE4 = 0;            // 타격 타이밍 24 스윙 No

    public const float cfSwing_PERFECT_2STK_CASE1 = 100;           // 타격 타이밍 23 스윙 No
    public const float cfSwing_PERFECT_2STK_CASE2 = 20;            // 타격 타이밍 24 스윙 No
    public const float cfSwing_PERFECT_2STK_CASE3 = 100;           // 타격 타이밍 24 스윙 No
    public const float cfSwing_PERFECT_2STK_CASE4 = 0;             // 타격 타이밍 24 스윙 No

    /// <summary>
    /// Focus widths per timing grade, growing as the grade improves.
    /// </summary>
    public const float cfHit_Focus_BAD      = 0.03f;
    public const float cfHit_Focus_NORMAL   = 0.05f;
    public const float cfHit_Focus_GOOD     = 0.09f;
    public const float cfHit_Focus_PERFECT  = 0.15f;

    //ai
    public const float cfAIRunnerHold1stRange = 90;             // 존30 수비수
    public const float cfAIRunnerHold2stRange = 80;             // 존20+수비수
    public const float cfAIRunnerHold3stRange = 70;             // 수비수
    public const float cfAIRunnerHold1stRange_YES = 20;         // 존30+수비수
    public const float cfAIRunnerHold2stRange_YES = 12;         // 존20+수비수
    public const float cfAIRunnerHold3stRange_YES = 7;          // 수비수
    public const float cfAIRunnerHold4stRange_YES = 0.1f;       // 수비수

    /// <summary>
    /// Distance ratios in descending order that pick which release table below applies.
    /// </summary>
    public const float cfAIPitcherRelese1stRange = 1.1f;        // 거리판단 볼을 던짐
    public const float cfAIPitcherRelese2stRange = 0.9f;        // 거리판단 볼을 던짐
    public const float cfAIPitcherRelese3stRange = 0.7f;        // 거리판단 볼을 던짐

    public const float cfAIPitcherRelese1stPerfect = 70;        // 볼을 12:00 부근에서 던짐
    public const float cfAIPitcherRelese1stNormal  = 10;        // 볼을 12:00 부근에서 던짐

    public const float cfAIPitcherRelese2stPerfect = 85;        // 볼을 12:00 부근에서 던짐
    public const float cfAIPitcherRelese2stGood    = 35;        // 볼을 12:00 부근에서 던짐
    public const float cfAIPitcherRelese2stNormal  = 5;         // 볼을 12:00 부근에서 던짐

    public const float cfAIPitcherRelese3stPerfect = 95;        // 볼을 12:00 부근에서 던짐
    public const float cfAIPitcherRelese3stGood    = 65;        // 볼을 12:00 부근에서 던짐
    public const float cfAIPitcherRelese3stNormal  = 10;        // 볼을 12:00 부근에서 던짐

    public const float cfAIPitcherRelese4stGood    = 80;        // 볼을 12:00 부근에서 던짐
    public const float cfAIPitcherRelese4stNormal  = 20;        // 볼을 12:00 부근에서 던짐

    /// <summary>
    /// Release radius per grade; better grades use a smaller radius.
    /// </summary>
    public const float cfAIPitcherReleseHRadius_Perfect = 0.005f; 
    public const float cfAIPitcherReleseHRadius_Good = 0.01f;
    public const float cfAIPitcherReleseHRadius_Normal = 0.02f;
    public const float cfAIPitcherReleseHRadius_Bad = 0.03f;

    /// <summary>
    /// Control thresholds in descending order, each paired with the spread width below; below 60
    /// the bad width of 0.05 applies.
    /// </summary>
    public const float cfAIPitchingControl1stRange = 90;        // 투수 제구 perfect
    public const float cfAIPitchingControl2stRange = 80;        // 투수 제구 good
    public const float cfAIPitchingControl3stRange = 60;        // 투수 제구 normal

    public const float cfAIPitchingControl1stWidth = 0.01f;     // 투수 제구 perfect
    public const float cfAIPitchingControl2stWidth = 0.02f;     // 투수 제구 good
    public const float cfAIPitchingControl3stWidth = 0.03f;     // 투수 제구 normal
    public const float cfAIPitchingControl4stWidth = 0.05f;     // 투수 제구 bad

    /// <summary>
    /// Chance of throwing inside, by strike and ball count; counts not listed use the default of
    /// 70.
    /// </summary>
    public const float cfAIPitchingInside_0S2B = 80;            // 0S,2B 볼 던지는 확률
    public const float cfAIPitchingInside_0S3B = 100;           // 0S,3B 볼 던지는 확률
    public const float cfAIPitchingInside_1S3B = 90;            // 1S,3B 볼 던지는 확률
    public const float cfAIPitchingInside_2S3B = 80;            // 2S,3B 볼 던지는 확률
    public const float cfAIPitchingInside_def  = 70;            // 다른 카운트 볼 던지는 확률

}
