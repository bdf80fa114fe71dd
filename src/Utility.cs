/*
 * Static helpers for a baseball game. They compute angles, build the ball's flight spline from
 * recorded min and max path data, and turn enum values and table IDs into display strings, texture
 * paths and colours. They also compute averaged team ratings from player-card stats and supply
 * small random and math helpers. Most lookups go through
 * GlobalData.GetLevelManager().m_TBLManager, so those tables must be loaded before the lookup
 * helpers are called. The only shared state is the timing pair, where BeginTime stores a start
 * time that EndTime later reads.
 */
using System;
using UnityEngine;

/// <summary>
/// Has no instance state; every member is static and is called directly on the class.
/// </summary>
public class Utility
{

    /// <summary>
    /// Tag stored by BeginTime along with the start time.
    /// </summary>
    static string m_ID;

    /// <summary>
    /// Start time in seconds, set by BeginTime; it stays 0 until BeginTime is first called.
    /// </summary>
    static float m_BeginTime = 0;

    /// <summary>
    /// Ends the running player through Unity's Application.Quit.
    /// </summary>
    public static void ApplicationQiut()
    {
        Application.Quit();
    }

    /// <summary>
    /// Starts a timing span, and a later EndTime call measures from this point.
    /// </summary>
    public static void BeginTime(string ID)
    {
        // realtimeSinceStartup counts real seconds, so the span is not affected by Time.timeScale.
        m_BeginTime = Time.realtimeSinceStartup;

        m_ID = ID;
    }

    /// <summary>
    /// Measures seconds since the last BeginTime; if BeginTime was never called, the start is 0 and
    /// the span covers the whole time since startup.
    /// </summary>
    public static void EndTime()
    {
        float fDelta = Time.realtimeSinceStartup - m_BeginTime;
    }

    /// <summary>
    /// 두 점과 각도 구한다.
    /// </summary>
    public static float Vector2Angle(Vector2 pos1, Vector2 pos2)
    {
        //기준 좌푯값 벡터
        Vector2 refVector = pos2 - pos1;

        //(1,0) 기준 벡터
        Vector2 baseDir = new Vector2(1.0f, 0.0f);

        //두 벡터간의 각도 구하기
        float angle = Vector2.Angle(refVector, baseDir);

        //360도 구하기
        if (Vector3.Cross(refVector, baseDir).z > 0 )
        {
            // Vector2.Angle only gives 0 to 180 degrees, so the cross product's z decides the
            // side. With base (1,0) that z equals -refVector.y, so any target below pos1 is
            // reflected to 180 to 360. The result is the counterclockwise angle from +x in the
            // range 0 to 360.
            angle = 360 - angle;
        }

        // Example: pos1 (0,0) and pos2 (0,-1) give Angle 90 and cross z 1 > 0, so this returns
        // 270; pos2 (0,1) returns 90.
        return  angle;
    }

    //공 물리 계산
    private static void AdjustSlpineThrowPos( Vector3 v3ThrowPos, Vector3 [] splineData, Vector3 [] sourceData )
    {
        // Shifts a recorded ball path so it starts at the throw position and fades the shift out
        // along z. v3ThrowPos is a struct copy, so mirroring x here does not touch the caller's
        // value. splineData must hold at least sourceData.Length entries, and sourceData must not
        // be empty.
        v3ThrowPos.x *= -1.0f;

        // The first recorded point is the reference, and every offset is measured against it.
        Vector3 v3SourcePos = sourceData[0];

        // The names are crossed: fDist_x holds the y difference and fDist_y holds the x
        // difference, and the loop pairs them back so x gets the x offset and y the y offset.
        float fDist_x = (v3ThrowPos.y - v3SourcePos.y);
        float fDist_y = (v3ThrowPos.x - v3SourcePos.x);

        // The first point takes the throw's x and y but keeps its recorded z.
        v3SourcePos.x = v3ThrowPos.x;
        v3SourcePos.y = v3ThrowPos.y;

        splineData[0] = v3SourcePos;

        float fDelta_x = 0.0f;
        float fDelta_y = 0.0f;

        // Example: throw x 0.2 is mirrored to -0.2, with source[0] = (0, 1.5) and throw y 1.8. The
        // x offset is -0.2 and the y offset is 0.3; a point at z 10.22 gets t = 0.5 and is moved
        // by (-0.1, 0.15).
        for( int nCount = 1; nCount < sourceData.Length; ++nCount )
        {
            v3SourcePos = sourceData[nCount];

            // Mathf.Lerp clamps t to 0..1. Points at z 1 or less get the full offset, points at z
            // 19.44 or more get none, and those between get a linear share.
            fDelta_x = Mathf.Lerp( fDist_y, 0.0f, ( ( v3SourcePos.z - 1.0f ) / 18.44f ) );
            fDelta_y = Mathf.Lerp( fDist_x, 0.0f, ( ( v3SourcePos.z - 1.0f ) / 18.44f ) );

            // z is never changed; only x and y are shifted.
            splineData[nCount] = new Vector3( v3SourcePos.x + fDelta_x, v3SourcePos.y + fDelta_y, v3SourcePos.z );
        }
    }
    //공 위치 보정 포함
    public static Spline BuildSplinePoint2(Vector3 v3ThrowPos , BALLDATA ballData, float fRatio )
    {
        // The three arrays are sized by count, while the adjust loops run over SPMin.Length and
        // SPMax.Length. A longer recorded path would index past these arrays, and a shorter one
        // leaves the trailing points at zero.
        int nCount = ballData.count;

        Vector3[] v3Data = new Vector3[nCount];
        Vector3[] v3SourceData = new Vector3[nCount];
        Vector3[] v3DestData = new Vector3[nCount];

        // Both bounding paths are first moved to start at the throw position, so the blend below
        // mixes already-aligned paths.
        AdjustSlpineThrowPos( v3ThrowPos, v3SourceData, ballData.SPMin );
        AdjustSlpineThrowPos( v3ThrowPos, v3DestData, ballData.SPMax );

        for (int i = 0; i < nCount; ++i)
        {
            // Vector3.Lerp clamps fRatio to 0..1: 0 gives the adjusted SPMin path, 1 the adjusted
            // SPMax path, and 0.5 their midpoint.
            v3Data[i] = Vector3.Lerp(v3SourceData[i], v3DestData[i], fRatio);
        }

        // The spline takes the blended points as its control points.
        Spline spline = new Spline();
        spline.Initialize(nCount, v3Data);

        v3Data = null;
        v3SourceData = null;
        v3DestData = null;

        return spline;
    }
    //공 위치 보정 되지 않음.
    public static Spline BuildSplinePoint(BALLDATA ballData, float fRatio)
    {
        // Same blend as BuildSplinePoint2 but on the raw recorded paths, so the ball is not moved
        // to the throw position; SPMin and SPMax need at least count entries.
        int count = ballData.count;

        Vector3[] p = new Vector3[count];

        for (int i = 0; i < count; ++i)
        {
            // Example: SPMin[i] (0,1,0), SPMax[i] (0,3,0) and fRatio 0.25 give (0,1.5,0).
            p[i] = Vector3.Lerp(ballData.SPMin[i], ballData.SPMax[i], fRatio);
        }

        Spline spline = new Spline();
        spline.Initialize(count, p);

        return spline;
    }

    /// <summary>
    /// Looks up the position's English label in the player position ID table, keyed by the enum's
    /// byte value.
    /// </summary>
    public static string GetDefPositionString(BPLAYER_DEF_POSITION defPosition)
    {
        BPlayerPositionIdTBL tbl = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_POSITION_ID_TBL) as BPlayerPositionIdTBL);
        BPlayerPositionId info = null;

        // A missing ID is logged and gives the string "none" instead of null.
        if (tbl.FindFromTBL((byte)defPosition, out info) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + (byte)defPosition);
            return "none";
        }

        return info.m_EngPosition;
    }

    //종속된 값 == 포인트 중복
    public static KBO_TEAM GetTeamUID(uint team)
    {
        // Maps a team UID from the team table to the team enum.
        BTeamTBL tbl = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL);
        BTeam info = null;

        if( tbl.FindFromTBL(team, out info) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + team);
            return KBO_TEAM.eKT_NONE;
        }

        // The table's team number is one higher than the enum value, so m_Team 1 becomes enum
        // value 0; a missing UID is logged and gives eKT_NONE.
        return (KBO_TEAM)(info.m_Team - 1);
    }

    //종속된 값 == 포인트 중복
    public static uint GetTeamUID(TEAM_GROUP teamGroup, KBO_TEAM team)
    {
        // eKT_NONE is checked first so that it never reaches the array index below; it gives UID
        // 0, the same value as a missing group.
        if (team == KBO_TEAM.eKT_NONE)
            return 0;

        BTeamGroupTBL tbl = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_GROUP_TBL) as BTeamGroupTBL);
        BTeamGroup info = null;

        if (tbl.FindFromTBL((int)teamGroup, out info) == false)
        {
            Debug.LogError("BTeamGroupTBL ID not Exist!! ID : " + (int)teamGroup);
            return 0;
        }

        // The team enum value is used directly as the index into the group's UID array, so the
        // array needs an entry for every team value used.
        return info.m_TeamUID[(int)team];
    }

    /// <summary>
    /// Gives "L" only when GameRule.IsLeftHit says so; every other hand value, including unknown
    /// ones, gives "R".
    /// </summary>
    public static string GetHitHandString(BPLAYER_HAND hand)
    {
        if (GameRule.IsLeftHit(hand))
            return "L";

        return "R";
    }

    /// <summary>
    /// Same as GetHitHandString but decided by GameRule.IsLeftThrow.
    /// </summary>
    public static string GetThrowHandString(BPLAYER_HAND hand)
    {
        if (GameRule.IsLeftThrow(hand))
            return "L";

        return "R";
    }

    /// <summary>
    /// Only the three pitcher roles have short codes; any other sub-position gives "none".
    /// </summary>
    public static string GetPitcherPositionString(BPLAYER_SUB_POSITION position)
    {
        switch (position)
        {
            case BPLAYER_SUB_POSITION.eBPP_SPITCHER: return "SP";
            case BPLAYER_SUB_POSITION.eBPP_RPITCHER: return "RP";
            case BPLAYER_SUB_POSITION.eBPP_CPITCHER: return "CP";
            default: return "none";
        }
    }
    /// <summary>
    /// Tells whether the player's position record allows the given fielding spot. ID 0 and a failed
    /// lookup both return false before the spot is checked, so a designated hitter is accepted only
    /// when the record exists.
    /// </summary>
    public static bool CheckPositionDefence(BPLAYER_DEF_POSITION position, uint postionID)
    {
        // 외인 선수 포지션
        if (postionID == 0)
            return false;

        // 포지션 ID
        BPlayerPositionTBL tbl = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_POSITION_TBL) as BPlayerPositionTBL);
        BPlayerPosition info = null;

        if (tbl.FindFromTBL(postionID, out info) == false)
        {
            Debug.LogError("CheckPositionDefence, BPlayerPositionTBL ID not Exist!! ID : " + postionID);
            return false;
        }

        // Slots 0..7 of m_Position are catcher, first, second, third, short, left, center, right,
        // and a value above 0 means the spot is allowed. The pitcher and any other position fall
        // through to false.
        switch (position)
        {
            case BPLAYER_DEF_POSITION.eBPDP_DH: // 지명 타자
                return true;
            case BPLAYER_DEF_POSITION.eBPDP_CATCHER: // 포수
                if (info.m_Position[0] > 0)
                    return true;
                break;
            case BPLAYER_DEF_POSITION.eBPDP_1STBASE: // 1루수
                if (info.m_Position[1] > 0)
                    return true;
                break;
            case BPLAYER_DEF_POSITION.eBPDP_2STBASE: // 2루수
                if (info.m_Position[2] > 0)
                    return true;
                break;
            case BPLAYER_DEF_POSITION.eBPDP_3STBASE: // 3루수
                if (info.m_Position[3] > 0)
                    return true;
                break;
            case BPLAYER_DEF_POSITION.eBPDP_SSMAN: // 유격수
                if (info.m_Position[4] > 0)
                    return true;
                break;
            case BPLAYER_DEF_POSITION.eBPDP_LFMAN: // 좌익수
                if (info.m_Position[5] > 0)
                    return true;
                break;
            case BPLAYER_DEF_POSITION.eBPDP_CFMAN: // 중견수
                if (info.m_Position[6] > 0)
                    return true;
                break;
            case BPLAYER_DEF_POSITION.eBPDP_RFMAN: // 우익수
                if (info.m_Position[7] > 0)
                    return true;
                break;
        }

        return false;
    }

    /// <summary>
    /// Maps a card position code to a common-string entry. Codes 0..9 and 100 and 101 are handled,
    /// and any other code gives the literal "None".
    /// </summary>
    public static string GetCardPositionName(int position)
    {
        BCommonStringTBL tbl = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL);

        switch (position)
        {
            case 0: return tbl.GetString(220013);
            case 1: return tbl.GetString(220022);
            case 2: return tbl.GetString(220021);
            case 3: return tbl.GetString(220014);
            case 4: return tbl.GetString(220015);
            case 5: return tbl.GetString(220016);
            case 6: return tbl.GetString(220018);
            case 7: return tbl.GetString(220019);
            case 8: return tbl.GetString(220017);
            case 9: return tbl.GetString(220020);
            case 100: return tbl.GetString(220024);
            case 101: return tbl.GetString(220023);
        }

        return "None";
    }

    /// <summary>
    /// Compact-label version of GetCardPositionName for codes 0..12; other codes give "None".
    /// </summary>
    public static string GetCardPositionCompactName(int position)
    {
        BCommonStringTBL tbl = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL);

        switch (position)
        {
            case 0: return tbl.GetString(220025);
            case 1: return tbl.GetString(220026);
            case 2: return tbl.GetString(220027);
            case 3: return tbl.GetString(220028);
            case 4: return tbl.GetString(220029);
            case 5: return tbl.GetString(220030);
            case 6: return tbl.GetString(220031);
            case 7: return tbl.GetString(220032);
            case 8: return tbl.GetString(220033);
            case 9: return tbl.GetString(220034);
            case 10: return tbl.GetString(220035);
            case 11: return tbl.GetString(220036);
            case 12: return tbl.GetString(220037);
        }

        return "None";
    }

    /// <summary>
    /// 랜덤 순서
    /// </summary>
    public static void GetRandom(int arrCount, out int[] arrRand)
    {
        // Fills arrRand with a random order of 0..arrCount-1, each value exactly once. An arrCount
        // of 0 gives an empty array.
        arrRand = new int[arrCount];

        bool [] bDoRand = new bool [arrCount];

        for( int nCount = 0; nCount < arrCount; ++nCount )
        {
            bDoRand[nCount] = false;
        }

        // Random.Range with ints excludes the upper bound, so draws are always valid indices.
        int nRand = UnityEngine.Random.Range( 0, arrCount );

        for( int nCount = 0; nCount < arrRand.Length; ++nCount )
        {
            // Rejection sampling: draws repeat until an unused value comes up. With few values
            // left this takes more tries, about arrCount draws on average for the last slot.
            // Example: 3 could yield [2,0,1].
            while (bDoRand[nRand])
            {
                nRand = UnityEngine.Random.Range( 0, arrRand.Length );
            }

            arrRand[nCount] = nRand;
            bDoRand[nRand] = true;
        }
    }

    /// <summary>
    /// Converts a defensive position to an AI role; the designated hitter and any unmapped value
    /// give eAPR_NONE.
    /// </summary>
    public static AIPLAYER_ROLE ConvertAIPlayerRole(BPLAYER_DEF_POSITION position)
    {
        switch (position)
        {
            case BPLAYER_DEF_POSITION.eBPDP_CATCHER: return AIPLAYER_ROLE.eAPR_CATCHER;
            case BPLAYER_DEF_POSITION.eBPDP_PITCHER: return AIPLAYER_ROLE.eAPR_PITCHER;
            case BPLAYER_DEF_POSITION.eBPDP_1STBASE: return AIPLAYER_ROLE.eAPR_FBMAN;
            case BPLAYER_DEF_POSITION.eBPDP_2STBASE: return AIPLAYER_ROLE.eAPR_SBMAN;
            case BPLAYER_DEF_POSITION.eBPDP_3STBASE: return AIPLAYER_ROLE.eAPR_TBMAN;
            case BPLAYER_DEF_POSITION.eBPDP_SSMAN:   return AIPLAYER_ROLE.eAPR_SSMAN;
            case BPLAYER_DEF_POSITION.eBPDP_LFMAN:   return AIPLAYER_ROLE.eAPR_LFMAN;
            case BPLAYER_DEF_POSITION.eBPDP_CFMAN:   return AIPLAYER_ROLE.eAPR_CFMAN;
            case BPLAYER_DEF_POSITION.eBPDP_RFMAN:   return AIPLAYER_ROLE.eAPR_RFMAN;
        }

        return AIPLAYER_ROLE.eAPR_NONE;
    }

    /// <summary>
    /// Unlike ConvertAIPlayerRole there is no pitcher case here, so the pitcher, the designated
    /// hitter and any other value all give eBPP_MAX.
    /// </summary>
    public static BPLAYER_POSITION ConvertAIPlayerPosition(BPLAYER_DEF_POSITION position)
    {
        switch (position)
        {
            case BPLAYER_DEF_POSITION.eBPDP_CATCHER: return BPLAYER_POSITION.eBPP_CATCHER;
            case BPLAYER_DEF_POSITION.eBPDP_1STBASE: return BPLAYER_POSITION.eBPP_1STBASE;
            case BPLAYER_DEF_POSITION.eBPDP_2STBASE: return BPLAYER_POSITION.eBPP_2STBASE;
            case BPLAYER_DEF_POSITION.eBPDP_3STBASE: return BPLAYER_POSITION.eBPP_3STBASE;
            case BPLAYER_DEF_POSITION.eBPDP_SSMAN:   return BPLAYER_POSITION.eBPP_SSMAN;   
            case BPLAYER_DEF_POSITION.eBPDP_LFMAN:   return BPLAYER_POSITION.eBPP_LFMAN;   
            case BPLAYER_DEF_POSITION.eBPDP_CFMAN:   return BPLAYER_POSITION.eBPP_CFMAN;   
            case BPLAYER_DEF_POSITION.eBPDP_RFMAN:   return BPLAYER_POSITION.eBPP_RFMAN;
        }

        return BPLAYER_POSITION.eBPP_MAX;
    }

    //주루 방향 전환
    public static AI_BASE_RUNNING GetAsLookBase(AI_BASE_RUNNING lookBase)
    {
        // Turns running toward a base into running back to it and the reverse, for first, second
        // and third.
        switch (lookBase)
        {
            case AI_BASE_RUNNING.eABR_TO_1B:       return AI_BASE_RUNNING.eABR_BACK_TO_1B;
            case AI_BASE_RUNNING.eABR_BACK_TO_1B:  return AI_BASE_RUNNING.eABR_TO_1B;

            case AI_BASE_RUNNING.eABR_TO_2B:       return AI_BASE_RUNNING.eABR_BACK_TO_2B;
            case AI_BASE_RUNNING.eABR_BACK_TO_2B:  return AI_BASE_RUNNING.eABR_TO_2B;

            case AI_BASE_RUNNING.eABR_TO_3B:       return AI_BASE_RUNNING.eABR_BACK_TO_3B;
            case AI_BASE_RUNNING.eABR_BACK_TO_3B:  return AI_BASE_RUNNING.eABR_TO_3B;

            // Home has no back-to state, so it maps to itself; any other value gives eABR_NONE.
            case AI_BASE_RUNNING.eABR_TO_HOME: return AI_BASE_RUNNING.eABR_TO_HOME;
        }

        return AI_BASE_RUNNING.eABR_NONE;
    }
    //백업을 하는 경우
    public static AI_BASE_RUNNING ConvertBackBase(AI_BASE_RUNNING lookBase)
    {
        // Maps a runner heading to a base onto the return to the base before it, so TO_3B gives
        // BACK_TO_2B. TO_1B and all back-to values give eABR_NONE.
        switch (lookBase)
        {
            case AI_BASE_RUNNING.eABR_TO_2B: return AI_BASE_RUNNING.eABR_BACK_TO_1B;
            case AI_BASE_RUNNING.eABR_TO_3B: return AI_BASE_RUNNING.eABR_BACK_TO_2B;
            case AI_BASE_RUNNING.eABR_TO_HOME: return AI_BASE_RUNNING.eABR_BACK_TO_3B;
        }

        return AI_BASE_RUNNING.eABR_NONE;
    }
    //공수신호 보고 최종적으로 Y값 판정 노력하는 스윙 - 당겨치는 스윙
    public static float CalcRandYValue(float fDist)
    {
        // Both bounds are strict, so distances of 0 or less and exactly 25 or 50 skip these
        // branches and use the final odds below.
        if ( fDist > 0.0f && fDist < 25.0f )
        {
            return (1.5f);
        }
        else if( fDist > 25.0f && fDist < 50.0f )
        {
            // Random.Range(0, 9) yields 0..8, so this is a 2-in-9 chance of 2.0.
            if (UnityEngine.Random.Range(0, 9) < 2)
            {
                return (2.0f);
            }
            return (1.5f);
        }

        // Beyond 50, at the boundaries, or at 0 and below: 1.5 with a 5-in-9 chance, otherwise
        // 2.0.
        if ( UnityEngine.Random.Range(0, 9) < 5)
        {
            return (1.5f);
        }
        return (2.0f);
    }
    //fMin <= pos <= fMax
    public static float Rate(float min, float max, float pos)
    {
        // Gives where pos lies between min and max as a fraction: min 2, max 6 and pos 5 give
        // 0.75. Nothing is clamped, so values outside the range give results below 0 or above 1.
        // Equal min and max divide by zero, giving infinity or NaN under float rules.
        float fDist = max - min;
        //distance
        float fRate = (pos - min) / fDist;

        return (fRate);
    }

    public static string GetLinePeedText(string text)
    {
        // Every "^&" marker becomes the platform line break, so table text can carry line breaks;
        // a null text throws here.
        string strRet = text.Replace("^&", System.Environment.NewLine);
        return strRet;
    }

    //0~100의 값을 계산한다.
    public static bool CheckRandomPer100(float fValue)
    {
        // Returns true with roughly fValue percent chance. Zero is turned away first because the
        // float Range includes both ends and could return exactly 0.
        if (fValue == 0f)
        {
            return (false);
        }

        // Values of 100 or more always pass, and negative values never do.
        if (UnityEngine.Random.Range(0f, 100f) <= fValue)
        {
            return (true);
        }
        return (false);
    }
    //Abs?
    public static float FABS(float fValue)
    {
        // Flips the sign of negative values and leaves others as they are.
        float ret = (fValue >= 0.0f ? fValue : -fValue);
        return (ret);
    }
    //int Abs?
    public static int ABS(int value)
    {
        // Integer version of FABS.
        int ret = (value >= 0 ? value : -value);
        return (ret);
    }

    //한글음절 : AC00 ~ D7A3
    public static bool CheckTeamName(string text)
    {
        // Checks a team name. Only ASCII letters, digits and Hangul syllables are allowed; letters
        // and digits count 1 each and syllables count 2. An empty string or any other character
        // fails.
        if ( text.Length == 0 )
        {
            return ( false );
        }

        byte teamNameCount = 0;

        for ( int nLoop = 0; nLoop < text.Length; ++nLoop )
        {
            // 영문
            if( ( (int)text[nLoop] >= 65 && (int)text[nLoop] <= 90 ) ||
                ( (int)text[nLoop] >= 97 && (int)text[nLoop] <= 122 ) )
            {
                ++teamNameCount;
            }
            // 숫자
            else if ( (int)text[nLoop] >= 48 && (int)text[nLoop] <= 57 )
            {
                ++teamNameCount;
            }
            // 한글
            else if ( (int)text[nLoop] >= 44032 && (int)text[nLoop] <= 55203 )
            {
                // Example: "AB가나" scores 1+1+2+2 = 6; eight syllables score exactly 16 and pass.
                teamNameCount += 2;
            }
            // 위 조건에 해당하지 않는 글자
            else
                return ( false );
       }

        // A score above 16 fails, so nine syllables (18) are turned away.
        if ( teamNameCount > 16 )
        {
            return ( false );
        }

        return (true );
    }
    //팀 평점 계산
    public static void CalcTeamRate(
        uint            teamUID,
        TeamRate        teamRate
        )
    {
        // Rates a team from its table lineup: 9 starting batters, 5 starting pitchers and 6 relief
        // pitchers. The results are written into the passed teamRate.
        BTeamTBL tbl = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL);
        BPlayerCardTBL cardTBL = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL);
        BTeam info = null;

        // The UID is stored before the lookup, so on a missing team teamRate keeps the new UID but
        // its old ratings.
        teamRate.m_teamUID = teamUID;

        if (tbl.FindFromTBL(teamRate.m_teamUID, out info) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamRate.m_teamUID);
            return;
        }

        // One info object is reused; each initialize call loads the next card's stats into it.
        BPlayerCardBaseInfo cardInfo  = new BPlayerCardBaseInfo();

        teamRate.m_Batting = 0.0f;
        teamRate.m_Pitching = 0.0f;
        teamRate.m_Fielding = 0.0f;
        teamRate.m_Running = 0.0f;

        int batterCount = 0;
        int pitcherCount = 0;

        // Each batter adds three batting terms, one running term and three fielding terms. The
        // position term uses the lineup's assigned position for that slot.
        for (int nCount = 0; nCount < 9; ++nCount)
        {
            cardInfo.initialize(info.m_StartingBatterLineUp[nCount]);

            teamRate.m_Batting += cardInfo.GetBatterContactL();
            teamRate.m_Batting += cardInfo.GetBatterContactR();
            teamRate.m_Batting += cardInfo.GetBatterPower();

            teamRate.m_Running += cardInfo.GetCommonSpeed();

            teamRate.m_Fielding += cardInfo.GetCommonDefence();
            teamRate.m_Fielding += cardInfo.GetCommonThrow();
            teamRate.m_Fielding += cardInfo.GetBatterPositionStat(info.m_BatterPosition[nCount]);

            ++batterCount;
        }

        // Each pitcher adds control, speed and spirit. The team arrays need at least 9, 5 and 6
        // entries for these loops.
        for (int nCount = 0; nCount < 5; ++nCount)
        {
            cardInfo.initialize(info.m_StartingPitcher[nCount]);

            teamRate.m_Pitching += cardInfo.GetPitcherControl();
            teamRate.m_Pitching += cardInfo.GetPitcherSpeed();
            teamRate.m_Pitching += cardInfo.GetCommonSpirits();

            ++pitcherCount;
        }

        for (int nCount = 0; nCount < 6; ++nCount)
        {
            cardInfo.initialize(info.m_SubPitcher[nCount]);

            teamRate.m_Pitching += cardInfo.GetPitcherControl();
            teamRate.m_Pitching += cardInfo.GetPitcherSpeed();
            teamRate.m_Pitching += cardInfo.GetCommonSpirits();

            ++pitcherCount;
        }

        // Averages per stat term: 9 batters times 3 terms is 27, so if every batter has 60 in each
        // batting stat the result is 60.
        teamRate.m_Batting /= (float)((9 + 9) + 9);
        // pitcherCount ends at 11 here, so pitching is divided by 33.
        teamRate.m_Pitching /= (float)(pitcherCount * 3);
        // Running has one term per batter, so it is divided by the 9 batters.
        teamRate.m_Running /= 9;
        teamRate.m_Fielding /= (float)((9 + 9) + 9);
    }

    //내팀 평점 계산
    public static void CalcMyTeamRate(
        uint            teamUID,
        TeamRate        teamRate
        )
    {
        // Rates the user's team from equipped cards. Each stat is combined with the card's added
        // status through GameRule.CalcStat, and empty slots are left out of the averages.
        PlayerCard playerCard = null;
        BPlayerCardBaseInfo cardInfo = new BPlayerCardBaseInfo();

        teamRate.m_teamUID = teamUID;

        //기본 데이터 구성
        if ( GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded() == false )
        {
            // When no cards are loaded yet, defaults are built from the stored team UID in
            // m_MyTeamData, not from the teamUID argument.
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.SetDefaultMyTeamData(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
        }

        teamRate.m_Batting = 0.0f;
        teamRate.m_Pitching = 0.0f;
        teamRate.m_Fielding = 0.0f;
        teamRate.m_Running = 0.0f;

        int batterCount = 0;
        int pitcherCount = 0;

        //9명
        for (int nCount = 0; nCount < 9; ++nCount)
        {
            // The slot index follows the loop, while batterCount only advances when a card is
            // present. An empty slot is skipped and the next pass reads the following index.
            playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, nCount);
            // A unique ID of 0 marks an empty slot.
            if (playerCard.GetUniqueID() > 0)
            {
                cardInfo.initialize(playerCard.GetCardID());

                teamRate.m_Batting += GameRule.CalcStat(cardInfo.GetBatterContactL(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT), 0, 5);
                teamRate.m_Batting += GameRule.CalcStat(cardInfo.GetBatterContactR(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT), 0, 5);
                teamRate.m_Batting += GameRule.CalcStat(cardInfo.GetBatterPower(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER), 0, 5);

                teamRate.m_Running += GameRule.CalcStat(cardInfo.GetCommonSpeed(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED), 0, 5);

                teamRate.m_Fielding += cardInfo.GetCommonDefence();
                teamRate.m_Fielding += GameRule.CalcStat(cardInfo.GetCommonThrow(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW), 0, 5);
                // Starting batters use their assigned defensive position for the fielding term.
                teamRate.m_Fielding += playerCard.GetBatterPositionStat((BPLAYER_DEF_POSITION)playerCard.GetDefensePosition());

                ++batterCount;
            }
        }

        //6명
        for (int nCount = 0; nCount < 6; ++nCount)
        {
            // Batter slots 9..14 hold the six bench batters, and they count toward the same
            // averages as the starters.
            playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 9 + nCount);
            if (playerCard.GetUniqueID() > 0)
            {
                cardInfo.initialize(playerCard.GetCardID());

                teamRate.m_Batting += GameRule.CalcStat(cardInfo.GetBatterContactL(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT), 0, 5);
                teamRate.m_Batting += GameRule.CalcStat(cardInfo.GetBatterContactR(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT), 0, 5);
                teamRate.m_Batting += GameRule.CalcStat(cardInfo.GetBatterPower(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER), 0, 5);

                teamRate.m_Running += GameRule.CalcStat(cardInfo.GetCommonSpeed(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED), 0, 5);

                teamRate.m_Fielding += cardInfo.GetCommonDefence();
                teamRate.m_Fielding += GameRule.CalcStat(cardInfo.GetCommonThrow(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW), 0, 5);
                // Bench batters have no assigned spot, so the card's main position feeds the
                // fielding term. Defence itself is added raw in both loops, without CalcStat.
                teamRate.m_Fielding += playerCard.GetBatterPositionStat(cardInfo.GetMainPosition());

                ++batterCount;
            }
        }

        //5명
        for (int nCount = 0; nCount < 5; ++nCount)
        {
            // Pitcher slots 0..4, then 5..10 in the next loop.
            playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, nCount);
            if (playerCard.GetUniqueID() > 0)
            {
                cardInfo.initialize(playerCard.GetCardID());

                teamRate.m_Pitching += GameRule.CalcStat((int)cardInfo.GetPitcherControl(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL), 0, 5);
                teamRate.m_Pitching += GameRule.CalcStat((int)cardInfo.GetPitcherSpeed(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED), 0, 5);
                teamRate.m_Pitching += GameRule.CalcStat(cardInfo.GetCommonSpirits(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS), 0, 5);

                ++pitcherCount;
            }
        }

        //6명
        for (int nCount = 0; nCount < 6; ++nCount)
        {
            // Pitcher slots 5..10 hold the six relief pitchers and are averaged together with the
            // starters.
            playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 5 + nCount);
            if (playerCard.GetUniqueID() > 0)
            {
                cardInfo.initialize(playerCard.GetCardID());

                teamRate.m_Pitching += GameRule.CalcStat((int)cardInfo.GetPitcherControl(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL), 0, 5);
                teamRate.m_Pitching += GameRule.CalcStat((int)cardInfo.GetPitcherSpeed(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED), 0, 5);
                teamRate.m_Pitching += GameRule.CalcStat(cardInfo.GetCommonSpirits(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS), 0, 5);

                ++pitcherCount;
            }
        }
        // Divisors use only filled slots, so a team of 12 batters divides batting by 36. With no
        // filled batter or pitcher slots the divisor is 0 and the float result becomes NaN.
        teamRate.m_Batting /= (float)( batterCount * 3 );
        teamRate.m_Pitching /= (float)( pitcherCount * 3 );
        teamRate.m_Running /= (float)batterCount;
        teamRate.m_Fielding /= (float)( batterCount * 3 );
    }

    //상대팀 평점 계산
    public static void CalcNetworkOtherTeamRate(
        uint            teamUID,
        TeamRate        teamRate
        )
    {
        // Same rating as CalcMyTeamRate, but for the network opponent's card manager and with no
        // empty-slot check.
        PlayerCard playerCard = null;
        BPlayerCardBaseInfo cardInfo = new BPlayerCardBaseInfo();

        teamRate.m_teamUID = teamUID;

        if (GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.IsLoaded() == false)
        {
        }

        teamRate.m_Batting = 0.0f;
        teamRate.m_Pitching = 0.0f;
        teamRate.m_Fielding = 0.0f;
        teamRate.m_Running = 0.0f;

        int batterCount = 0;
        int pitcherCount = 0;

        //9명
        for (int nCount = 0; nCount < 9; ++nCount)
        {
            // The running counter is used as the slot index. It rises on every pass, so the loops
            // read batter slots 0..14 and pitcher slots 0..10 in order.
            playerCard = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, batterCount);
            cardInfo.initialize(playerCard.GetCardID());

            teamRate.m_Batting += GameRule.CalcStat(cardInfo.GetBatterContactL(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT), 0, 5);
            teamRate.m_Batting += GameRule.CalcStat(cardInfo.GetBatterContactR(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT), 0, 5);
            teamRate.m_Batting += GameRule.CalcStat(cardInfo.GetBatterPower(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER), 0, 5);

            teamRate.m_Running += GameRule.CalcStat(cardInfo.GetCommonSpeed(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED), 0, 5);

            teamRate.m_Fielding += cardInfo.GetCommonDefence();
            teamRate.m_Fielding += GameRule.CalcStat(cardInfo.GetCommonThrow(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW), 0, 5);
            teamRate.m_Fielding += playerCard.GetBatterPositionStat((BPLAYER_DEF_POSITION)playerCard.GetDefensePosition());

            ++batterCount;
        }

        //6명
        for (int nCount = 0; nCount < 6; ++nCount)
        {
            playerCard = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, batterCount);
            cardInfo.initialize(playerCard.GetCardID());

            teamRate.m_Batting += GameRule.CalcStat(cardInfo.GetBatterContactL(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT), 0, 5);
            teamRate.m_Batting += GameRule.CalcStat(cardInfo.GetBatterContactR(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT), 0, 5);
            teamRate.m_Batting += GameRule.CalcStat(cardInfo.GetBatterPower(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER), 0, 5);

            teamRate.m_Running += GameRule.CalcStat(cardInfo.GetCommonSpeed(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED), 0, 5);

            teamRate.m_Fielding += cardInfo.GetCommonDefence();
            teamRate.m_Fielding += GameRule.CalcStat(cardInfo.GetCommonThrow(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW), 0, 5);
            // As with the user's team, bench batters use the card's main position for the fielding
            // term.
            teamRate.m_Fielding += playerCard.GetBatterPositionStat(cardInfo.GetMainPosition());

            ++batterCount;
        }

        //5명
        for (int nCount = 0; nCount < 5; ++nCount)
        {
            // Every slot is read and counted whether or not it holds a card.
            playerCard = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherCount);
            cardInfo.initialize(playerCard.GetCardID());

            teamRate.m_Pitching += GameRule.CalcStat((int)cardInfo.GetPitcherControl(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL), 0, 5);
            teamRate.m_Pitching += GameRule.CalcStat((int)cardInfo.GetPitcherSpeed(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED), 0, 5);
            teamRate.m_Pitching += GameRule.CalcStat(cardInfo.GetCommonSpirits(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS), 0, 5);

            ++pitcherCount;
        }

        //6명
        for (int nCount = 0; nCount < 6; ++nCount)
        {
            playerCard = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherCount);
            cardInfo.initialize(playerCard.GetCardID());

            teamRate.m_Pitching += GameRule.CalcStat((int)cardInfo.GetPitcherControl(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL), 0, 5);
            teamRate.m_Pitching += GameRule.CalcStat((int)cardInfo.GetPitcherSpeed(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED), 0, 5);
            teamRate.m_Pitching += GameRule.CalcStat(cardInfo.GetCommonSpirits(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS), 0, 5);

            ++pitcherCount;
        }
        // The counts always end at 15 batters and 11 pitchers, so the divisors are 45, 33, 15 and
        // 45.
        teamRate.m_Batting /= (float)( batterCount * 3 );
        teamRate.m_Pitching /= (float)( pitcherCount * 3 );
        teamRate.m_Running /= (float)batterCount;
        teamRate.m_Fielding /= (float)( batterCount * 3 );
    }

    /// <summary>
    /// Maps a grade level 0..4 to a class texture path; any other level gives an empty string.
    /// </summary>
    public static string GetTeamRateIcon_Level(int Level)
    {
        switch(Level)
        {
            case 0: return "UITexture/card class_basic";
            case 1: return "UITexture/card class_regular";
            case 2: return "UITexture/card class_star";
            case 3: return "UITexture/card class_golden";
            case 4: return "UITexture/card class_legend";
        }

        return string.Empty;
    }
    /// <summary>
    /// The team-rate table first turns the average into a grade, then the grade picks the same
    /// textures as GetTeamRateIcon_Level.
    /// </summary>
    public static string GetTeamRateIcon(int avg)
    {
        BCommonTeamRateTBL tbl = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_TEAM_RATE_TBL) as BCommonTeamRateTBL);
        
        switch( (TEAM_RATE)( tbl.GetTeamRate( avg ) ) )
        {
            case TEAM_RATE.eTR_BASIC: return "UITexture/card class_basic";
            case TEAM_RATE.eTR_REGULAR: return "UITexture/card class_regular";
            case TEAM_RATE.eTR_STAR: return "UITexture/card class_star";
            case TEAM_RATE.eTR_GOLDEN: return "UITexture/card class_golden";
            case TEAM_RATE.eTR_LEGEND: return "UITexture/card class_legend";
        }

        return string.Empty;
    }
     /// <summary>
     /// Gives the table's grade for the average as a TEAM_RATE value.
     /// </summary>
     public static TEAM_RATE GetTeamRate(int avg)
    {
        BCommonTeamRateTBL tbl = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_TEAM_RATE_TBL) as BCommonTeamRateTBL);

        return ((TEAM_RATE)tbl.GetTeamRate(avg));
    }
    //일단 임시로 농도 포함 되어 있음.
    public static float GetTeamRateGrade(int avg)
    {
        // Maps an average to a 0.4..1.0 factor in 0.05 steps.
        float fMaxGrade = 1.0f;

        // Thresholds run 98, 93, 88 and so on down to 43, twelve in all. The first one that avg
        // reaches sets the factor, so 98 or more gives 1.0 and 43 to 47 gives about 0.45. Example:
        // 90 passes 88, the third threshold, and gives about 0.90.
        for (int i = 98; i > 40; i -= 5)
        {
            if (avg >= i)
            {
                return (fMaxGrade);
            }

            fMaxGrade -= 0.05f;
        }

        // Averages under 43 all share the floor of 0.4.
        return (.4f);
    }

    /// <summary>
    /// Builds the kind's label followed by a shared suffix string, joined by one space; an unknown
    /// kind gives "none kind".
    /// </summary>
    public static string GetPlayerKindText(PLAYERCARD_KIND kind)
    {
        string format;
        BCommonStringTBL tbl = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL);

        switch (kind)
        {
            case PLAYERCARD_KIND.BASIC:
                format = string.Format("{0} {1}", tbl.GetString(220778), tbl.GetString(220904));
                return format;
            case PLAYERCARD_KIND.REGULAR:
                format = string.Format("{0} {1}", tbl.GetString(220779), tbl.GetString(220904));
                return format;
            case PLAYERCARD_KIND.STAR:
                format = string.Format("{0} {1}", tbl.GetString(220414), tbl.GetString(220904));
                return format;
            case PLAYERCARD_KIND.GOLDEN:
                format = string.Format("{0} {1}", tbl.GetString(220780), tbl.GetString(220904));
                return format;
            case PLAYERCARD_KIND.LEGEND:
                format = string.Format("{0} {1}", tbl.GetString(220781), tbl.GetString(220904));
                return format;
            case PLAYERCARD_KIND.CAREERHIGH:
                format = string.Format("{0} {1}", tbl.GetString(220902), tbl.GetString(220904));
                return format;
            case PLAYERCARD_KIND.ELITE:
                format = string.Format("{0} {1}", tbl.GetString(220903), tbl.GetString(220904));
                return format;
        }
        return "none kind";
    }

    /// <summary>
    /// Ranking-screen texture for each grade; an unknown grade gives "none kind" rather than a
    /// path.
    /// </summary>
    public static string GetRankTeamGradeIcon(TEAM_RATE teamGrade)
    {
        switch ( teamGrade )
        {
            case TEAM_RATE.eTR_BASIC: return "UITexture/point ranking_class_basic";
            case TEAM_RATE.eTR_REGULAR: return "UITexture/point ranking_class_regular";
            case TEAM_RATE.eTR_STAR: return "UITexture/point ranking_class_star";
            case TEAM_RATE.eTR_GOLDEN: return "UITexture/point ranking_class_golden";
            case TEAM_RATE.eTR_LEGEND: return "UITexture/point ranking_class_legend";
        }

        return "none kind";
    }

    /// <summary>
    /// Looks up the card's team record and builds its initial-icon texture path under "UITexture/";
    /// a missing ID is logged and gives null.
    /// </summary>
    public static string GetPlayerLogoFile(uint cardLogo)
    {
        BPlayerTeamTBL tbl = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL);
        BPlayerTeam info = null;

        if( tbl.FindFromTBL(cardLogo, out info) == false)
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + cardLogo);
            return null;
        }

        return string.Format("UITexture/{0}", info.m_InitialIcon);
    }

    /// <summary>
    /// Same lookup as GetPlayerLogoFile but for the name-bar texture.
    /// </summary>
    public static string GetPlayerNamebarFile(uint cardLogo)
    {
        BPlayerTeamTBL tbl = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL);
        BPlayerTeam info = null;

        if (tbl.FindFromTBL(cardLogo, out info) == false)
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + cardLogo);
            return null;
        }

        return string.Format("UITexture/{0}", info.m_PlayerCardNameBar);
    }

    /// <summary>
    /// Picks the card-frame texture for a kind given as a raw number. Values outside the enum give
    /// null.
    /// </summary>
    public static string GetPlayerCardKindFile(uint kind, bool bMasterCard)
    {
        switch ((PLAYERCARD_KIND)kind)
        {
            case PLAYERCARD_KIND.BASIC: return "UITexture/card class_01";
            // For regular through legend, the master flag picks the next-numbered variant; basic,
            // career-high and elite ignore the flag.
            case PLAYERCARD_KIND.REGULAR: return bMasterCard ? "UITexture/card class_03" : "UITexture/card class_02";
            case PLAYERCARD_KIND.STAR: return bMasterCard ? "UITexture/card class_05" : "UITexture/card class_04";
            case PLAYERCARD_KIND.GOLDEN: return bMasterCard ? "UITexture/card class_07" : "UITexture/card class_06";
            case PLAYERCARD_KIND.LEGEND: return bMasterCard ? "UITexture/card class_09" : "UITexture/card class_08";
            case PLAYERCARD_KIND.CAREERHIGH: return "UITexture/card class_10";
            case PLAYERCARD_KIND.ELITE: return "UITexture/card class_11";
        }

        return null;
    }

    public static string GetSeriesText(SERIES_TYPE type)
    {
        BCommonStringTBL tbl = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL);

        switch (type)
        {
            case SERIES_TYPE.eST_SEMI_PLAYOFF: return tbl.GetString(220200);
            case SERIES_TYPE.eST_PLAYOFF: return tbl.GetString(220201);
            case SERIES_TYPE.eST_KOREAN_SERIES: return tbl.GetString(220202);
        }

        return string.Empty;
    }

    public static string GetMissionRewardName(uint rewardID, uint count)
    {
        BCommonStringTBL tbl = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL);
        
        string retString = string.Empty;

        if (rewardID == 43000015u)
        {
            retString = string.Format("{0} {1}", count, tbl.GetString(220271/*원*/));
        }
        else if (rewardID == 43000016u)
        {
            retString = string.Format("{0} {1}", count, tbl.GetString(220414/*Gold*/));
        }
        else
        {
            BItemTBL itemTBL = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL);
            ItemInfo info = null;

            if (itemTBL.FindFromTBL(rewardID, out info))
            {
                retString = string.Format("{0} {1} {2}", info.ItemName, count, tbl.GetString(220746/*개*/));
            }
        }

        return retString;
    }

    /// <summary>
    /// Three-argument Unity colours have alpha 1. Basic, regular and unknown kinds are white.
    /// </summary>
    public static Color GetPlayerCardKindColor(PLAYERCARD_KIND kind)
    {
        switch (kind)
        {
            case PLAYERCARD_KIND.BASIC:
            case PLAYERCARD_KIND.REGULAR: return Color.white;
            // Channels are written as 0..255 divided by 255 to fit Unity's 0..1 range.
            case PLAYERCARD_KIND.STAR: return new Color(130.0f / 255.0f, 255.0f / 255.0f, 0.0f);
            case PLAYERCARD_KIND.GOLDEN: return new Color(255.0f / 255.0f, 175.0f / 255.0f, 0.0f);
            case PLAYERCARD_KIND.LEGEND: return new Color(255 / 255.0f, 0 / 255.0f, 0.015f);
            case PLAYERCARD_KIND.CAREERHIGH: return new Color(255 / 255.0f, 0 / 255.0f, 194 / 255.0f);
            case PLAYERCARD_KIND.ELITE: return new Color(0.019f, 0.7f, 255 / 255.0f);
        }

        return Color.white;
    }

    /// <summary>
    /// Star-icon texture for a kind; unknown kinds fall back to the white star like basic and
    /// regular.
    /// </summary>
    public static string GetPlayerCardKindFile(PLAYERCARD_KIND kind)
    {
        switch (kind)
        {
            case PLAYERCARD_KIND.BASIC:
            case PLAYERCARD_KIND.REGULAR: return "UITexture/star_white";
            case PLAYERCARD_KIND.STAR: return "UITexture/star_green";
            case PLAYERCARD_KIND.GOLDEN: return "UITexture/star_yellow";
            case PLAYERCARD_KIND.LEGEND: return "UITexture/star_red";
            case PLAYERCARD_KIND.CAREERHIGH: return "UITexture/star_violet";
            case PLAYERCARD_KIND.ELITE: return "UITexture/star_blue";
        }

        return "UITexture/star_white";
    }

    /// <summary>
    /// Basic has no case of its own, so it and any unknown kind get the basic background.
    /// </summary>
    public static string GetPlayerCardKindBGFile(PLAYERCARD_KIND kind)
    {
        switch (kind)
        {
            case PLAYERCARD_KIND.REGULAR: return "UITexture/player card_kind_regular";
            case PLAYERCARD_KIND.STAR: return "UITexture/player card_kind_star";
            case PLAYERCARD_KIND.GOLDEN: return "UITexture/player card_kind_golden";
            case PLAYERCARD_KIND.LEGEND: return "UITexture/player card_kind_legend";
            case PLAYERCARD_KIND.CAREERHIGH: return "UITexture/player card_kind_career high";
            case PLAYERCARD_KIND.ELITE: return "UITexture/player card_kind_allstar";
        }

        return "UITexture/player card_kind_basic";
    }

    /// <summary>
    /// Entry-slot backgrounds follow the same kind-to-suffix pattern, with basic as the fallback.
    /// </summary>
    public static string GetPlayerCardKindEntrySlotFile(PLAYERCARD_KIND kind)
    {
        switch (kind)
        {
            case PLAYERCARD_KIND.REGULAR: return "UITexture/hitter register_player slot_back_regular";
            case PLAYERCARD_KIND.STAR: return "UITexture/hitter register_player slot_back_star";
            case PLAYERCARD_KIND.GOLDEN: return "UITexture/hitter register_player slot_back_golden";
            case PLAYERCARD_KIND.LEGEND: return "UITexture/hitter register_player slot_back_legend";
            case PLAYERCARD_KIND.CAREERHIGH: return "UITexture/hitter register_player slot_back_career high";
            case PLAYERCARD_KIND.ELITE: return "UITexture/hitter register_player slot_back_allstar";
        }

        return "UITexture/hitter register_player slot_back_basic";
    }

    public static void OnGUI()
    {
    }

    /// <summary>
    /// Joins 2 to 5 values into one string with no separators: ("Lv.", 5) gives "Lv.5". Other
    /// counts are logged and give null.
    /// </summary>
    public static string GetCompleteString(params object[] args)
    {
        if (args.Length < 2 || args.Length > 5)
        {
            Debug.Log("GetCompleteString args error!!!");
            return null;
        }

        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        switch ( args.Length )
        {
            case 2:
                // args is passed as the whole format argument array, so each placeholder takes one
                // element, and a null element adds nothing.
                sb.AppendFormat( "{0}{1}", args );
                break;
            case 3:
                sb.AppendFormat( "{0}{1}{2}", args );
                break;
            case 4:
                sb.AppendFormat( "{0}{1}{2}{3}", args );
                break;
            case 5:
                sb.AppendFormat( "{0}{1}{2}{3}{4}", args );
                break;
        }

        // The switch covers every count the guard lets through, so sb always holds the joined text
        // here.
        return sb.ToString();
    }
}
