using UnityEngine;

// 스텝에 대한 정의..
public enum EMBLEM_STEP {
    /// <summary>
    /// Steps run 0..5 so they can index an array; MAX equals the count, 6.
    /// </summary>
    STEP1 = 0,
    STEP2 = 1,
    STEP3 = 2,
    STEP4 = 3,
    STEP5 = 4,
    STEP6 = 5,
    MAX = 6
}
