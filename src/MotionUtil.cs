using UnityEngine;

/// <summary>
/// Static helpers that turn player motions, meshes, attach points, objects and items into the names
/// used on the character model, and that forward animation calls to the MotionEvent component.
/// </summary>
public class MotionUtil
{
    // 그라운드 기준
    public const float cfCatchHigh = 2f; // the highest
    public const float cfCatchMiddle = 1f;
    public const float cfCatchLow = 0f;
    public const float cfMaxCatchHigh = 2.5f;
    public const float cfMaxCatchWidth = 2f;

    // 모션과 이를 실행시키는데 필요한 여러 SDK들간의 Helper Class.
    public static string GetMotionName(PLAYER_MOTION2 playerMotion)
    {
        // The clip name is the enum member's name exactly, so renaming a PLAYER_MOTION2 member
        // also means renaming the animation clip.
        return playerMotion.ToString();
    }

    // 양손여부에 따라 다른 Dummy리턴
    public static string GetPitcherHDummy(bool bLeft)
    {
        // The throwing hand follows bLeft: true gives the left-hand throw dummy, false the
        // right-hand one.
        if (bLeft)
            return "L_Hand_throw";
        else
            return "R_Hand_throw";
    }

    // 양손여부에 따라 다른 Dummy리턴
    public static string GetGloveDummy(bool bLeft)
    {
        if (bLeft)
            return "L_Hand_catch";
        else
            return "R_Hand_catch";
    }

    // 타입에 관계없이 모션 실행
    public static void PlayAnimation(GameObject go, string animName)
    {
        // Stopping first clears every running clip, so the new clip does not blend or layer with
        // the one before it.
        go.animation.Stop();

        // Play returns false when the clip is not on this object, and then only a warning is
        // logged.
        if (!go.animation.Play(animName))
            Debug.LogWarning("PlayAnimation Error: " + go.name + ", " + animName);
    }

    // MotionEvent에서 Wrap된 기능 실행
    public static void PlayAnimation(GameObject go, PLAYER_MOTION_TYPE type, PLAYER_MOTION2 motion)
    {

        if (go == null)
        {
            Debug.LogError(" PlayAnimation  GameObject == null");
            return;
        }

        // This assumes the object carries a MotionEvent; if it does not, the next line throws.
        MotionEvent meComponent = go.GetComponent<MotionEvent>();
        meComponent.PlayAnimation(type, motion);
    }

    // MotionEvent에서 Wrap된 기능 실행
    public static void PlayAnimation(GameObject go, PLAYER_MOTION2 motion)
    {

        if (go == null)
        {
            Debug.LogError(" PlayAnimation  GameObject == null");
            return;
        }

        MotionEvent meComponent = go.GetComponent<MotionEvent>();
        meComponent.PlayAnimation(motion);
    }

    // 오브젝트는 End Event가 없으므로 단순히 실행만 시킴
    public static void PlayObjectAnimation(GameObject go, PLAYER_MOTION2 motion)
    {

        // This plays directly on the Animation component with no null check, so go must not be
        // null.
        go.animation.Play(motion.ToString());
    }

    // 오브젝트는 End Event가 없으므로 단순히 실행만 시킴
    public static void QueueObjectAnimation(GameObject go, PLAYER_MOTION2 motion)
    {

        // The clip starts only after the clips now playing have finished.
        go.animation.PlayQueued(motion.ToString());
    }

    // MotionEvent에서 Wrap된 기능 실행
    public static void QueueAnimation(GameObject go, PLAYER_MOTION_TYPE type, PLAYER_MOTION2 motion)
    {
        // Unlike the PlayAnimation overloads, this has no null check on go.
        MotionEvent meComponent = go.GetComponent<MotionEvent>();
        meComponent.QueueAnimation(type, motion);
    }

    // MotionEvent에서 Wrap된 기능 실행
    public static PLAYER_MOTION_TYPE GetLastMotionType(GameObject go)
    {
        MotionEvent meComponent = go.GetComponent<MotionEvent>();
        return meComponent.GetLastMotionType();
    }

    // MotionEvent에서 Wrap된 기능 실행
    public static PLAYER_MOTION_TYPE GetLastMotionType(AIPlayer player)
    {

        // The player's GameObject must carry a MotionEvent component.
        MotionEvent meComponent = player.GetGameObject().GetComponent<MotionEvent>();
        return meComponent.GetLastMotionType();
    }

    /// <summary>
    /// Heights of 2 and above count as high, and cfMaxCatchHigh is not checked here.
    /// </summary>
    public static bool isCatchHigh(float y)
    {
        if (y >= cfCatchHigh)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Middle is the half-open band [1, 2), so y = 1.5 is middle and y = 2 is high.
    /// </summary>
    public static bool isCatchMiddle(float y)
    {
        if (y < cfCatchHigh && y >= cfCatchMiddle)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Anything under 1 is low, and that includes negative heights.
    /// </summary>
    public static bool isCatchLow(float y)
    {
        if (y < cfCatchMiddle)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// eTM_START maps to the face mesh.
    /// </summary>
    public static string GetMeshName(TEXTURE_MESH tMesh)
    {
        switch (tMesh)
        {
            case TEXTURE_MESH.eTM_UNDERSHIRT:
                return "Undershirt";

            case TEXTURE_MESH.eTM_START:
                return "Face";
                
            case TEXTURE_MESH.eTM_Hand_L:
                return "Hand_L";

            case TEXTURE_MESH.eTM_Hand_R:
                return "Hand_R";

            case TEXTURE_MESH.eTM_UNIFORM_PANTS:
                return "Uniform_Pants_A";

            case TEXTURE_MESH.eTM_SPIKE:
                return "Spike";

            case TEXTURE_MESH.eTM_UNIFORM_BODY:
                return "Uniform_Body";

            // An unmapped value logs a warning and returns null, so callers must handle null.
            default:
                Debug.LogWarning(" GetMesh Name : " + tMesh);
                return null;
        }
    }

    /// <summary>
    /// The cap and the helmet share the same head bone.
    /// </summary>
    public static string GetAttachName(ATTACH_POINT aPoint)
    {
        switch (aPoint)
        {
            case ATTACH_POINT.eAP_CAP:
            case ATTACH_POINT.eAP_HELMET:
                return "Bip001 Head";

            // The left bat goes on Prop2 and the right bat on Prop1, so the numbering is crossed
            // against the sides.
            case ATTACH_POINT.eAP_BAT_L:
                return "Bip001 Prop2";

            case ATTACH_POINT.eAP_BAT_R:
                return "Bip001 Prop1";

            // An unmapped value logs a warning and returns null.
            default:
                Debug.LogWarning("GetAttachName : " + aPoint);
                return null;
        }
    }

    public static string GetObjecthName(OBJECT_NAME oName)
    {
        switch (oName)
        {
            case OBJECT_NAME.eON_GLOVE_L:
                return "Glove_L";

            case OBJECT_NAME.eON_GLOVE_R:
                return "Glove_R";

            case OBJECT_NAME.eON_HAND_L:
                return "Hand_L";

            case OBJECT_NAME.eON_HAND_R:
                return "Hand_R";

            // An unmapped value logs a warning and returns null.
            default:
                Debug.LogWarning("GetObjecthName : " + oName);
                return null;
        }
    }

    public static string GetItemName(ITEM_NAME iName)
    {
        switch (iName)
        {
            case ITEM_NAME.eIN_BAT:
                return "Bat";

            case ITEM_NAME.eIN_CAP:
                return "Cap";

            case ITEM_NAME.eIN_HELMET:
                return "Helmet";

            // An unmapped value logs a warning and returns null.
            default:
                Debug.LogWarning("GetItemName : " + iName);
                return null;
        }
    }

    // 몇몇 케이스를 제외하고 몸전체를   Footstep위치로 움직인다.
    public static string GetBipedRePosName()
    {
        return "Bip001 Footsteps";
    }
    /// <summary>
    /// After a motion ends, this puts the player's transform back in line with where the animated
    /// body finished.
    /// </summary>
    public static void RepositionFootStep(AIPlayer aiPlayer)
    {
        // The listed motions move the root dummy, so the whole object root is repositioned.
        switch (MotionUtil.GetLastMotionType(aiPlayer))
        {

            case PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP:      // 수비위치 이동중 수비수비 이동 못하고 멈출때
			case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1_RETURN:	// 수비수 러너를 잡고 러너에게 강하게 터치시
			case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN:	// 수비수 러너를 잡고 러너에게 강하게 터치시

			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE:		// 드라이브 캐치 동작
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_AC:		// 플라이 캐치 동작
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_DE:		// 드라이브 캐치 동작 ( 이동케이스 )
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:		// 플라이 캐치
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE:		// 드라이브 캐치
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_AC:		// 플라이 캐치 좌에서 우로 이동하며 잡을때
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_DE:		// 드라이브 캐치 좌에서 우로 이동하며 잡을때
			
			case PLAYER_MOTION_TYPE.ePMT_R_FINISH:				// 주자가 출루시에
			case PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT:			// 주자가 출루실패 모션
			case PLAYER_MOTION_TYPE.ePMT_R_LEAD:					// 1, 3 루에서 주자 리드
			case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_1:			// 몸을 던져 1루 출루시에 출루 모션 부분
			case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2:			// 몸을 던져 1루 출루시에 나와서 도는 부분
			case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN:		// 몸을 던져 1루 출루시에 터치시 복귀 동작
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC:	// 좌익수 플라이 캐치 미끄러지면서 잡는동작
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_AC:	// 중견수 플라이 캐치 미끄러지면서 잡는동작
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_AC:	// 우익수 플라이 캐치 미끄러지면서 잡는동작
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE:		// 땅볼 러너 터치시 우측부분
			case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN_1:		// 몸을 던져 1루 출루시에 출루 모션 부분 (이동케이스시)
                aiPlayer.RepositionObjectRootDummy();
                break;
            // For every other motion only the position is snapped to the foot position.
            default:
                aiPlayer.SetPosition(aiPlayer.GetFootPos());
                break;
        }		
    }

    /// <summary>
    /// Runs RepositionFootStep only for the motion types listed here, and all others are left as
    /// they are.
    /// </summary>
    public static void CheckMotionAndReposition(AIPlayer aiPlayer)
    {
        // Unlike GetLastMotionType(AIPlayer), this reads the MotionEvent through GetMotionEvent.
        MotionEvent meComponent = aiPlayer.GetMotionEvent();
        PLAYER_MOTION_TYPE playerMotionType = meComponent.GetLastMotionType();
        switch (playerMotionType)
        {
            case PLAYER_MOTION_TYPE.ePMT_R_FINISH:				// 주자가 출루시에
            case PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT:			// 주자가 출루실패 모션
			case PLAYER_MOTION_TYPE.ePMT_R_LEAD:					// 1, 3 루에서 주자 리드
			case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_1:			// 몸을 던져 1루 출루시에 출루 모션 부분
			case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2:			// 몸을 던져 1루 출루시에 나와서 도는 부분
			case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN:		// 몸을 던져 1루 출루시에 터치시 복귀 동작
			case PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST:			// 주자 2루 진루시 턴
			case PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_L:			// 왼쪽으로 몸 틀어 출루
			case PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R:			// 오른쪽으로 몸 틀어 출루
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_HOME:		// 1루에서 홈까지 슬라이딩
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_HOME:		// 2루에서 홈까지 슬라이딩
			case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN_1:		// 몸을 던져 1루 출루시에 출루 모션 부분 (이동케이스시)
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_FAIL:		// 1루에서 홈 슬라이딩 실패시
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_FAIL:		// 2루에서 홈 슬라이딩 실패시
			case PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP_READY:		// 주자 모션 멈추고 되돌아갈 준비 동작
			case PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP_END:		// 주자 모션 멈추고 되돌아가는 부분
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_SAFE:	// 3루에서 홈까지 슬라이딩 세이프시에
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_OUT:	// 3루에서 홈까지 슬라이딩 실패시에
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_SAFE:	// 4루 에서 홈까지 슬라이딩 세이프시에
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_OUT:	// 4루 에서 홈까지 슬라이딩 실패시에

			case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN:		// 수비수 러너를 잡고 러너에게 강하게 터치시

			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE:		// 드라이브 캐치 동작
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_AC:		// 플라이 캐치 동작
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_DE:		// 드라이브 캐치 동작 ( 이동케이스 )
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:		// 플라이 캐치
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE:		// 드라이브 캐치
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_AC:		// 플라이 캐치 좌에서 우로 이동하며 잡을때
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_DE:		// 드라이브 캐치 좌에서 우로 이동하며 잡을때
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_DE:	// 라인드라이브 캐치
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_DE:	// 라인드라이브 캐치
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_DE:	// 라인드라이브 캐치
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC:	// 좌익수 플라이 캐치 미끄러지면서 잡는동작
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_AC:	// 중견수 플라이 캐치 미끄러지면서 잡는동작
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_AC:	// 우익수 플라이 캐치 미끄러지면서 잡는동작
			case PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP:		// 수비위치 이동중 수비수비 이동 못하고 멈출때
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE:     // 장타시 캐치동작

			case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_1:		// 수비수비 멍모션
			case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_2:
			case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_3:

			case PLAYER_MOTION_TYPE.ePMT_B_SWING:		// 일반 스윙
			case PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING:	// 홈런시 스윙
			case PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING:	// 번트 스윙
			case PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING:	// 파워 방망이 스윙
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE:		// 땅볼 러너 터치시 우측부분
            // Which branch RepositionFootStep takes is decided again from the same last motion
            // type.
            RepositionFootStep(aiPlayer);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Returns true for the motion types listed here and false for all others.
    /// </summary>
    public static bool CheckOffScreenMotion(PLAYER_MOTION_TYPE pMotionType)
    {
        switch (pMotionType)
        {
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN:		// 런이 홈에서 들어와 1루로 가는 모션
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN:	// 대기중이던 러너가 리드 모션부터 돌고 홈인
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_1:		// 런이 홈에서 들어와 1루로 가는 모션 
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_1: // 대기중이던 러너가 리드 모션부터 돌고 홈인

			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_AC:	// 3루로 수비수가 터치하러 들어올때 홈까지 슬라이딩
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_SAFE: // 필드라이브 3루 세이프시 슬라이딩
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_OUT: // 필드라이브 3루 아웃시 슬라이딩

			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_AC:	// 4루로케이스 수비수가 터치하러 들어올때 홈까지 슬라이딩
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_SAFE: // 필드 라이브 4루 세이프시 슬라이딩
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_OUT: // 필드 라이브 4루 아웃시 슬라이딩

			case PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_1:	// 수비팀 대기 동작
			case PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_2:
			case PLAYER_MOTION_TYPE.ePMT_C_DEFENSE_READY_1:

			case PLAYER_MOTION_TYPE.ePMT_R_FINISH:	// 주자가 출루시에
			case PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT: // 주자가 출루실패 모션

			case PLAYER_MOTION_TYPE.ePMT_B_FOUR_BALL:	// 타자 4구
			case PLAYER_MOTION_TYPE.ePMT_B_BUNT_HIT:	// 타자 번트로 배트 부분 부딫 던지고 뛰기
			case PLAYER_MOTION_TYPE.ePMT_B_BUNT_START: // 타자 번트 준비 부분
			case PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING: // 타자 번트 스윙

			case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1:		// 수비수가 러너 터치 보내는 동작
			case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1_RETURN:	// 수비수 러너를 잡고 러너에게 강하게 터치시
			case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN:	// 수비수 러너를 잡고 러너에게 강하게 터치시

			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_AC:    // 런이 1루->홈 슬라이딩을 하는데 수비쪽이 슬라이딩
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_AC:    // 2루케이스 런이 올라타는 슬라이딩시

			case PLAYER_MOTION_TYPE.ePMT_P_RETURN:		// 던져서 포수가 받고 투수가 되돌아가기
			case PLAYER_MOTION_TYPE.ePMT_P_RETURN_2:

			case PLAYER_MOTION_TYPE.ePMT_B_SWING:	// 타자가 스윙시에

			case PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP:	// 수비위치 근처까지 이동하는 케이스

			case PLAYER_MOTION_TYPE.ePMT_P_THROW_END: // 투수 투구가 끝나고 마운드에서 화면에 나오는 곳으로 이동

			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING_AC:	// 주자가 스윙할때 다른 모션으로 변경
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// Only the four home-run running motions return true.
    /// </summary>
    public static bool CheckForceLODMotion(PLAYER_MOTION_TYPE pMotionType)
    {
        switch (pMotionType)
        {
            case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN:		// 런이 홈에서 들어와 1루로 가는 모션
            case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN:	// 대기중이던 러너가 리드 모션부터 돌고 홈인
            case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_1:		// 런이 홈에서 들어와 1루로 가는 모션 
            case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_1: // 대기중이던 러너가 리드 모션부터 돌고 홈인
                return true;
        }

        return false;
    }
}
