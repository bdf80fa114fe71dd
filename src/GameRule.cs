/*
 * Holds the baseball game's rule arithmetic and player-building helpers as static methods. They
 * work over shared config values, game-rule values and data tables reached through
 * GlobalData.GetLevelManager(). Stats on a 40 to 100 scale are normalised as (value - 40) / 60 and
 * fed to Mathf.Lerp, which clamps them, to size contact and guess boxes, release windows, ball
 * speed and tracking; AI choices for pitch course, pitch type, release grade, swing and timing
 * draw from UnityEngine.Random, weighted by report tables. Strike-zone positions share one layout:
 * a 3 by 3 grid indexed by BPLAYER_COURSE, centred on x 0 and raised by the zone height. The
 * creation methods read parts, form and uniform rows, instantiate prefabs from asset bundles or
 * the player cache, graft extra animation clips and link BipedLinker, equipment and LinkData, so
 * tables and bundles must be loaded first and roles set before bodies are built.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Every member shown is a constant or a static method, so nothing is kept between calls. Results
/// depend only on the level manager's config readers and tables and on UnityEngine.Random, whose
/// shared generator every random pick here draws from.
/// </summary>
public class GameRule
{
    public const uint g_PitcherUID   = 10000017;
    public const uint g_BatterUID    = 10000010;
    public const uint g_CatcherUID   = 10000001;

    /// <summary>
    /// Prefab paths inside asset bundles. g_PlayerPrefab is loaded from the "AssetBundle_Player"
    /// bundle by CreatePlayer and by the fallback branch of BuildPlayerBasic. The two judgment
    /// paths are loaded from "AssetBundle_Judgment" by CreateJudgePlayer.
    /// </summary>
    public const string g_PlayerPrefab          = "Player/PlayerCommon";
    public const string g_PlayerShadowPrefab    = "Player/PlayerCommon_SH_1";
    public const string g_PlayerJudgeAPrefab    = "Player_ETC/Judgment/Judgment_A_01";
    public const string g_PlayerJudgeBPrefab    = "Player_ETC/Judgment/Judgment_B_01";
	
    // Player Parts Pattern,   Order   Replace after first loading
    // 수비, 포수, 타자,  타격 , 게임로고
    public const string g_PRDefender_LHand = "Player/PRDefender_L";
    /// <summary>
    /// The defender, catcher and batter base paths are fetched through the player cache under a
    /// bundle name built from the path's last segment, so g_PRDefender_RHand is requested from
    /// "AssetBundle_Player_PRDefender_R". Renaming a path therefore also changes the bundle name
    /// that is requested.
    /// </summary>
    public const string g_PRDefender_RHand = "Player/PRDefender_R";
    public const string g_PRCatcher        = "Player/PRCatcher";
    public const string g_PRBatter_LHand   = "Player/PRBatter_L";
    public const string g_PRBatter_RHand   = "Player/PRBatter_R";
    /// <summary>
    /// These two are folder prefixes, not full paths. The parts row's motion file name is appended
    /// to them, as in g_PRBatter + m_MotionFileNmae, for batting and pitching forms that carry
    /// their own motion file.
    /// </summary>
    public const string g_PRBatter         = "Player/Batter/";
    public const string g_PRPitcher         = "Player/Pitcher/";

    // 투수 투구모션
    public const string g_PRPitcher_RP_O    = "Player/Pitcher/P11000000";
    /// <summary>
    /// These are the six standard throwing-motion paths, one per BPLAYER_PITCHER_HAND value, in
    /// both GetPitcherMotionFileName overloads. g_PRPitcher_RP_O is also what those methods return
    /// for any hand value they do not list.
    /// </summary>
    public const string g_PRPitcher_RP_S    = "Player/Pitcher/P11000001";
    public const string g_PRPitcher_RP_U    = "Player/Pitcher/P11000002";
    public const string g_PRPitcher_LP_O    = "Player/Pitcher/P11000003";
    public const string g_PRPitcher_LP_S    = "Player/Pitcher/P11000004";
    public const string g_PRPitcher_LP_U    = "Player/Pitcher/P11000005";
    
    /// <summary>
    /// Prefab used by CreatePlayerForDisplay in place of g_PlayerPrefab; it is loaded from the same
    /// "AssetBundle_Player" bundle.
    /// </summary>
    public const string g_PlayerDisplay     = "Player/Player_Display";

    public const float g_cfPitcherWait  = 0.0f;
    public const float g_cfCatcherWait  = 0.0f;


    public const float g_dblClickThreshold      = 0.5f;   // more then this is a double click or drag

    /// <summary>
    /// Picks a pitch course for the AI, weighted by the per-course values in the pitcher report
    /// row. Each course gets the range [min, min + weight), and the next range starts at its max.
    /// </summary>
    public static BPLAYER_COURSE BatterAI_GetPitcherCourse(uint reportPitcherUID)
    {
        // The course weights are copied out of the report row so the selection loop below can walk
        // them with a running range. The dictionary lives only for this call.
        Dictionary<BPLAYER_COURSE, byte> dicAIPitching = new Dictionary<BPLAYER_COURSE, byte>();

        // The as cast yields null if the registered table is not a BPlayerReportPitcherTBL.
        BPlayerReportPitcherTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_REPORTPITCHER_TBL) as BPlayerReportPitcherTBL;
        
        BPlayerReportPitcher reportData = null;
        // A missing ID is only logged; the method does not return here and goes on to read
        // reportData.
        if (tbl.FindFromTBL(reportPitcherUID, out reportData) == false)
        { 
            Debug.LogError("BatterAI_GetPitcherCourse, BPlayerReportPitcherTBL ID not Exist!! ID : " + reportPitcherUID);
        }

        // sum is the total of every course weight from eBPC_LU up to, but not including, eBPC_MAX.
        // Each weight is a byte, so the total stays far below int overflow.
        int sum = 0;
        for (BPLAYER_COURSE bData = BPLAYER_COURSE.eBPC_LU; bData < BPLAYER_COURSE.eBPC_MAX; ++bData)
        {
            byte course = reportData.GetCourseData(bData);
            dicAIPitching.Add(bData, course);
            sum += course;
        }

        // The int overload of Random.Range excludes the upper bound, so randResult lies in
        // 0..sum-1. If every weight is 0 it returns 0, which no range holds, and the fallback
        // below picks LU.
        int randResult = UnityEngine.Random.Range(0, sum);
        int min = 0;
        int max = 0;

        BPLAYER_COURSE selectedCourse;
        // -1 marks that no range held the roll, which sends control to the logged fallback below.
        int selectedInt = -1;
        foreach (KeyValuePair<BPLAYER_COURSE, byte> var in dicAIPitching)
        {
            selectedCourse = var.Key;
            max = min + (int)var.Value;

            // Ranges exclude their upper end, so each course covers exactly its weight, and a
            // zero weight covers nothing. With weights 3, 0, 2 the ranges are [0,3), [3,3) and
            // [3,5), which together cover 0..sum-1.
            if (randResult >= min && randResult < max)
            {
                selectedInt = (int)selectedCourse;
                break;
            }
            else
            {
                min = max;
            }
        }
        if (selectedInt == -1)
        {
            Debug.LogError("BatterAI_GetPitcherCourse Result Failed!!");
            dicAIPitching = null;
            return BPLAYER_COURSE.eBPC_LU;
        }

        selectedCourse = (BPLAYER_COURSE)selectedInt;

        dicAIPitching = null;

        return selectedCourse;
    }

    /// <summary>
    /// Returns the game-rule value eRD_COTROL_RELEASE_SIZE_MIN. BatterAI_PitchingPosition uses it
    /// as the full side of the square scatter it adds around the chosen point.
    /// </summary>
    public static float GetPitcherControlValue(ushort pitcherControl)
    {
        return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MIN); // 최대에서의 적정싸이즈
    }

    /// <summary>
    /// Turns a course into a 3D target. The strike zone is split into a 3 by 3 grid, the course's
    /// cell is looked up in conv_xy and a uniform point is drawn inside that cell. The point is
    /// then moved into zone coordinates and scattered by up to half the control width each way.
    /// With xWidth 0.6, yWidth 0.9 and yHeight 0.5, eBPC_R maps to column 2, row 1, so x is drawn
    /// in 0.4..0.6 and y in 0.3..0.6; after the shift these become 0.1..0.3 and 0.8..1.1.
    /// </summary>
    public static Vector3 BatterAI_PitchingPosition(BPLAYER_COURSE selectedCourse, BPlayerCardBaseInfo pData)
    {
        float fControlWidth = GetPitcherControlValue((ushort)pData.GetPitcherControl());

        float xWidth   = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
        float yWidth   = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
        float yHeight  = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

        // The table is indexed by the course's integer value, so its order must follow
        // BPLAYER_COURSE. Row 0 is the bottom because cells are counted upward from the zone's
        // lower edge, which puts the upper courses at y 2.
        ZONE_CONVTBL[] conv_xy = new ZONE_CONVTBL[]
        {
            new ZONE_CONVTBL(){x = 0.0f, y = 2.0f},     //eBPC_LU
            new ZONE_CONVTBL(){x = 1.0f, y = 2.0f},     //eBPC_U
            new ZONE_CONVTBL(){x = 2.0f, y = 2.0f},     //eBPC_RU

            new ZONE_CONVTBL(){x = 0.0f, y = 1.0f},     //eBPC_L
            new ZONE_CONVTBL(){x = 1.0f, y = 1.0f},     //eBPC_C
            new ZONE_CONVTBL(){x = 2.0f, y = 1.0f},     //eBPC_R

            new ZONE_CONVTBL(){x = 0.0f, y = 0.0f},     //eBPC_LD
            new ZONE_CONVTBL(){x = 1.0f, y = 0.0f},     //eBPC_D
            new ZONE_CONVTBL(){x = 2.0f, y = 0.0f},     //eBPC_RD
        };

        // Each cell is a third of the zone's width and a third of its height. xx1..xx2 and
        // yy1..yy2 below therefore span one cell, measured from the zone's lower-left corner.
        float fw = xWidth / 3;
        float fh = yWidth / 3;

        float xx1 = fw * conv_xy[(int)selectedCourse].x;
        float yy1 = fh * conv_xy[(int)selectedCourse].y;
        float xx2 = xx1 + fw;
        float yy2 = yy1 + fh;

        Vector2 v2TargetPos = Vector2.zero;
        // The float overload of Random.Range includes both ends, so the point can land exactly on
        // a cell border shared with the next course.
        v2TargetPos.x = UnityEngine.Random.Range(xx1, xx2);
        v2TargetPos.y = UnityEngine.Random.Range(yy1, yy2);

        // Moves the point from grid coordinates into zone coordinates: x becomes centred on 0 and
        // y is raised by yHeight.
        v2TargetPos.x -= xWidth / 2;
        v2TargetPos.y += yHeight;

        // Each offset lies in -fControlWidth/2..+fControlWidth/2, so a width of 0.2 moves the
        // point at most 0.1 on each axis. The point can end up outside the chosen cell or the
        // zone.
        float randX = UnityEngine.Random.Range(0, fControlWidth) - (fControlWidth / 2);
        float randY = UnityEngine.Random.Range(0, fControlWidth) - (fControlWidth / 2);

        // The returned z is fixed at -1 for every course.
        Vector3 v3BallPos = new Vector3(v2TargetPos.x + randX, v2TargetPos.y + randY, -1.0f);

        return v3BallPos;
    }

    /// <summary>
    /// Like BatterAI_PitchingPosition, but aims at the border of the course's cell. It uses the
    /// same grid and shift but draws from a band of width fControlWidth along one edge of the cell
    /// instead of the whole cell, and adds no further scatter. PosType eATPT_UP places the point
    /// beyond that edge, outside the cell; any other value keeps it on the cell's side of the edge.
    /// fControlWidth is passed in here rather than read from the game rules.
    /// </summary>
    public static Vector3 BatterAI_PitchingPositionByConner(
        BPLAYER_COURSE selectedCourse, 
        float fControlWidth, 
        BPlayerCardBaseInfo pData,
        AI_PITCHER_THROWPOS_TYPE PosType)
    {
        float xWidth    = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
        float yWidth    = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
        float yHeight   = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

        ZONE_CONVTBL[] conv_xy = new ZONE_CONVTBL[]
        {
            new ZONE_CONVTBL(){x = 0.0f, y = 2.0f},     //eBPC_LU
            new ZONE_CONVTBL(){x = 1.0f, y = 2.0f},     //eBPC_U
            new ZONE_CONVTBL(){x = 2.0f, y = 2.0f},     //eBPC_RU

            new ZONE_CONVTBL(){x = 0.0f, y = 1.0f},     //eBPC_L
            new ZONE_CONVTBL(){x = 1.0f, y = 1.0f},     //eBPC_C
            new ZONE_CONVTBL(){x = 2.0f, y = 1.0f},     //eBPC_R

            new ZONE_CONVTBL(){x = 0.0f, y = 0.0f},     //eBPC_LD
            new ZONE_CONVTBL(){x = 1.0f, y = 0.0f},     //eBPC_D
            new ZONE_CONVTBL(){x = 2.0f, y = 0.0f},     //eBPC_RD
        };

        float fw = xWidth / 3;
        float fh = yWidth / 3;

        float xx1 = fw * conv_xy[(int)selectedCourse].x;
        float yy1 = fh * conv_xy[(int)selectedCourse].y;
        float xx2 = xx1 + fw;
        float yy2 = yy1 + fh;
        
        Vector2 v2TargetPos = Vector2.zero;
        // Corner courses first make a Utility.CheckRandomPer100(50.0f) check to choose between
        // their side edge and their top or bottom edge. U, D, L and R each use only the edge they
        // lie on.
        switch (selectedCourse)
        {
        case BPLAYER_COURSE.eBPC_LU:
            v2TargetPos = new Vector2(xx1, yy2); 
            if (Utility.CheckRandomPer100(50.0f))   // LU를 기준으로 조정
            {
                // Outer side of the left edge: x is drawn in xx1-fControlWidth..xx1, left of the
                // cell, while y covers the cell's full height.
                if (PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_UP)
                {
                    v2TargetPos.x = UnityEngine.Random.Range(xx1-fControlWidth, xx1);
                    v2TargetPos.y = UnityEngine.Random.Range(yy1, yy2);
                }
                else
                {
                    // Inner side: x is drawn in xx1..xx1+fControlWidth, a strip inside the cell
                    // along its left edge.
                    v2TargetPos.x = UnityEngine.Random.Range(xx1, xx1+fControlWidth);
                    v2TargetPos.y = UnityEngine.Random.Range(yy1, yy2);
                }
            }
            else        // U를 기준으로 조정
            {
                if (PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_UP)
                {
                    // Top-edge option: x spans the whole cell and y lies in the fControlWidth band
                    // above the cell's top edge yy2.
                    v2TargetPos.x = UnityEngine.Random.Range(xx1, xx2);
                    v2TargetPos.y = UnityEngine.Random.Range(yy2 + fControlWidth, yy2);
                }
                else
                {
                    // Inner counterpart: y is limited to yy1..yy2-fControlWidth, so the point
                    // stays at least fControlWidth below the top edge.
                    v2TargetPos.x = UnityEngine.Random.Range(xx1, xx2);
                    v2TargetPos.y = UnityEngine.Random.Range(yy1, yy2-fControlWidth);
                }
            }
            break;

        case BPLAYER_COURSE.eBPC_U:
            v2TargetPos = new Vector2(xx1, yy2); 
            if (PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_UP)
            {
                v2TargetPos.x = UnityEngine.Random.Range(xx1, xx2);
                v2TargetPos.y = UnityEngine.Random.Range(yy2+fControlWidth, yy2);
            }
            else
            {
                v2TargetPos.x = UnityEngine.Random.Range(xx1, xx2);
                v2TargetPos.y = UnityEngine.Random.Range(yy1, yy2 - fControlWidth);
            }
            break;

        case BPLAYER_COURSE.eBPC_RU:
            // RU mirrors LU on the right edge xx2: the outer band lies right of xx2 and the inner
            // band left of it, while its top option matches U.
            v2TargetPos = new Vector2(xx2, yy2);
            if (Utility.CheckRandomPer100(50.0f))   // RU를 기준으로 조정
            {
                if (PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_UP)
                {
                    v2TargetPos.x = UnityEngine.Random.Range(xx2, xx2 + fControlWidth);
                    v2TargetPos.y = UnityEngine.Random.Range(yy1, yy2);
                }
                else
                {
                    v2TargetPos.x = UnityEngine.Random.Range(xx2, xx2 - fControlWidth);
                    v2TargetPos.y = UnityEngine.Random.Range(yy1, yy2);
                }
            }
            else        // U를 기준으로 조정
            {
                if (PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_UP)
                {
                    v2TargetPos.x = UnityEngine.Random.Range(xx1, xx2);
                    v2TargetPos.y = UnityEngine.Random.Range(yy2+fControlWidth, yy2);
                }
                else
                {
                    v2TargetPos.x = UnityEngine.Random.Range(xx1, xx2);
                    v2TargetPos.y = UnityEngine.Random.Range(yy1, yy2-fControlWidth);
                }
            }
            break;

        case BPLAYER_COURSE.eBPC_L:
            // L and R use only their side edge. L's outer band is left of xx1 and R's is right of
            // xx2, each over the cell's full height.
            v2TargetPos = new Vector2(xx1, yy1); 
            if (PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_UP)
            {
                v2TargetPos.x = UnityEngine.Random.Range(xx1-fControlWidth, xx1);
                v2TargetPos.y = UnityEngine.Random.Range(yy1, yy2);
            }
            else
            {
                v2TargetPos.x = UnityEngine.Random.Range(xx1, xx1+fControlWidth);
                v2TargetPos.y = UnityEngine.Random.Range(yy1, yy2);
            }
            break;

        case BPLAYER_COURSE.eBPC_R:
            v2TargetPos = new Vector2(xx2, yy1); 
            if (PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_UP)
            {
                v2TargetPos.x = UnityEngine.Random.Range(xx2, xx2+fControlWidth);
                v2TargetPos.y = UnityEngine.Random.Range(yy1, yy2);
            }
            else
            {
                v2TargetPos.x = UnityEngine.Random.Range(xx2, xx2-fControlWidth);
                v2TargetPos.y = UnityEngine.Random.Range(yy1, yy2);
            }
            break;

        case BPLAYER_COURSE.eBPC_LD:
            // The bottom-row courses use yy1 as their horizontal edge. The outer band lies in
            // yy1-fControlWidth..yy1, below the cell, and the inner band in
            // yy1..yy1+fControlWidth, inside it.
            v2TargetPos = new Vector2(xx1, yy1);
            if (Utility.CheckRandomPer100(50.0f))   // RU를 기준으로 조정
            {
                if (PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_UP)
                {
                    v2TargetPos.x = UnityEngine.Random.Range(xx1 - fControlWidth, xx1);
                    v2TargetPos.y = UnityEngine.Random.Range(yy1, yy2);
                }
                else
                {
                    v2TargetPos.x = UnityEngine.Random.Range(xx1, xx1 + fControlWidth);
                    v2TargetPos.y = UnityEngine.Random.Range(yy1, yy2);
                }
            }
            else        // U를 기준으로 조정
            {
                if (PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_UP)
                {
                    v2TargetPos.x = UnityEngine.Random.Range(xx1, xx2);
                    v2TargetPos.y = UnityEngine.Random.Range(yy1-fControlWidth, yy1);
                }
                else
                {
                    v2TargetPos.x = UnityEngine.Random.Range(xx1, xx2);
                    v2TargetPos.y = UnityEngine.Random.Range(yy1, yy1+fControlWidth);
                }
            }
            break;

        case BPLAYER_COURSE.eBPC_D:
            v2TargetPos = new Vector2(xx1, yy1); 
            if (PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_UP)
            {
                v2TargetPos.x = UnityEngine.Random.Range(xx1, xx2);
                v2TargetPos.y = UnityEngine.Random.Range(yy1-fControlWidth, yy1);
            }
            else
            {
                v2TargetPos.x = UnityEngine.Random.Range(xx1, xx2);
                v2TargetPos.y = UnityEngine.Random.Range(yy1, yy1+fControlWidth);
            }
            break;

        case BPLAYER_COURSE.eBPC_RD:
            v2TargetPos = new Vector2(xx1, yy1); 
            // RD takes its side band at xx2, like RU, and its bottom band at yy1, like D.
            if (Utility.CheckRandomPer100(50.0f))   // RU를 기준으로 조정
            {
                if (PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_UP)
                {
                    v2TargetPos.x = UnityEngine.Random.Range(xx2, xx2 + fControlWidth);
                    v2TargetPos.y = UnityEngine.Random.Range(yy1, yy2);
                }
                else
                {
                    v2TargetPos.x = UnityEngine.Random.Range(xx2, xx2 - fControlWidth);
                    v2TargetPos.y = UnityEngine.Random.Range(yy1, yy2);
                }
            }
            else        // U를 기준으로 조정
            {
                if (PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_UP)
                {
                    v2TargetPos.x = UnityEngine.Random.Range(xx1, xx2);
                    v2TargetPos.y = UnityEngine.Random.Range(yy1-fControlWidth, yy1);
                }
                else
                {
                    v2TargetPos.x = UnityEngine.Random.Range(xx1, xx2);
                    v2TargetPos.y = UnityEngine.Random.Range(yy1, yy1+fControlWidth);
                }
            }
            break;
        }

        // Same shift into zone coordinates as BatterAI_PitchingPosition. No control scatter is
        // added here; fControlWidth has already been used for the band.
        v2TargetPos.x -= xWidth / 2;
        v2TargetPos.y += yHeight;

        Vector3 v3BallPos = new Vector3(v2TargetPos.x, v2TargetPos.y, -1.0f);

        return v3BallPos;
    }

    /// <summary>
    /// Returns a pitch type ID, chosen with equal chance among the pitcher's slots whose type is
    /// above 0. The first loop counts such slots so the array can be sized exactly; the second
    /// copies their type IDs in slot order. pitchPatternCount is reset between the loops and reused
    /// as the write index.
    /// </summary>
    public static int GetRandomBallType(BPlayerCardBaseInfo pData)            // 구종
    {
        sbyte pitchPatternCount = 0;
        for (int i = 0; i < (int)BPLAYER_PITCH.eBP_MAX; ++i)
        {
            if (pData.GetPitcherPitchType((BPLAYER_PITCH)i) > 0)
                ++pitchPatternCount;
        }
        
        int[] tempArray = new int[pitchPatternCount];
        pitchPatternCount = 0;
        for (int i = 0; i < (int)BPLAYER_PITCH.eBP_MAX; ++i)
        {
            int pitchType = pData.GetPitcherPitchType((BPLAYER_PITCH)i);
            if (pitchType > 0) // 구종중 0번째는 항상 직구 
            {
                tempArray[pitchPatternCount] = pitchType;
                ++pitchPatternCount;
            }
        }

        int selectBallIndex = 0;
        // The int overload of Random.Range excludes its upper bound, so the index falls in
        // 0..Length-1. With types in slots 0, 2 and 3, each has a one-in-three chance.
        if (tempArray.Length > 0)
            selectBallIndex = UnityEngine.Random.Range(0, tempArray.Length);

        return tempArray[selectBallIndex];
    }

    // 상태표에 따라 구종이 다를수 있도록 AI투구구종을 리턴 한다.
    public static int BatterAI_GetPitchingBallType(uint reportPitcherUID)
    {
        List<PitchAVG> list_avg = new List<PitchAVG>();

        // DB에 있는중에 실제 게임에 사용하는 구종만을 선별하고
        // 상태표의 값을 참조해서 랜덤대상에 삽입한다.
        BPlayerReportPitcherTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_REPORTPITCHER_TBL) as BPlayerReportPitcherTBL;
        BPlayerReportPitcher reportData = null;
        if (tbl.FindFromTBL(reportPitcherUID, out reportData) == false)
        {
            Debug.LogError("BatterAI_GetPitcherCourse, BPlayerReportPitcherTBL ID not Exist!! ID : " + reportPitcherUID);
        }

        int pitchValue = 0;
        int sumRandval = 0;
        for (BPLAYER_PITCH index = BPLAYER_PITCH.eBP_PITCH1; index < BPLAYER_PITCH.eBP_MAX; ++index)
        {
            pitchValue = reportData.GetPitchData(index);
            if ( pitchValue> 0)
            {
                PitchAVG onePitch = new PitchAVG();
                onePitch.index = (int)index;
                onePitch.RandValue = pitchValue;

                list_avg.Add(onePitch);
                sumRandval += pitchValue;
            }
        }

        // pitchValue is reused as the roll, in 0..sumRandval-1. When every weight is 0 the list is
        // empty, no range matches and -1 comes back.
        pitchValue = UnityEngine.Random.Range(0, sumRandval);
        int min = 0;
        int max = 0;

        int selectedFinalIndex = -1;
        foreach (PitchAVG var in list_avg)
        {
            max = min + var.RandValue ;
            if (pitchValue >= min && pitchValue < max)
            {
                selectedFinalIndex = var.index;
                break;
            }
            else
            {
                min = max;
            }
        }
        // Both paths return selectedFinalIndex; this branch only adds the log, so callers receive
        // -1 when nothing was chosen.
        if (selectedFinalIndex == -1)
        {
            Debug.LogError("BatterAI_GetPitchingBallType Result Failed!!");
            list_avg = null;
            return selectedFinalIndex;
        }
        list_avg = null;
        return selectedFinalIndex;
    }

    /// <summary>
    /// Maps the pitcher's current stamina rate to one of three eRD_BALLQUALITY_STRENGTH values, so
    /// it always equals CalcBallQualityApplyStrengthValue for the same player. The tests use strict
    /// less-than, so a rate exactly on eRD_STRENGTH_DIVIDE_2ND falls into the middle band and one
    /// exactly on eRD_STRENGTH_DIVIDE_1ST into the top band. The lower divider must be checked
    /// first for the bands to hold.
    /// </summary>
    public static float CalcPitchTime(AIPlayer playerPitcher)
    {
        float fCurStrengthRate = playerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();

          // 인간은 70%이상이 기준이다.
          if (fCurStrengthRate < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND))
          {
              return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_3RD);
          }

          // 정상은 80%~70%
          if (fCurStrengthRate < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST))
          {
              return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_2ND);
          }

          // 천하무적 80%이상
        return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_1ST);
    }

    /// <summary>
    /// Produces the release time that BatterAI_GetPitchTime grades. The spirits stat is normalised
    /// with 40 as 0 and 100 as 1, and Mathf.Lerp clamps that, so stats outside 40..100 act as the
    /// nearest end. The result is controlRelease * (1 - quality factor) minus a per-runner penalty.
    /// With controlRelease 2.0, a factor of 0.1 and a penalty of 0.2 with two runners, it is 2.0 -
    /// 0.2 - 0.4 = 1.4. Nothing clamps the result, so many runners can push it below 0.
    /// </summary>
    public static float BatterAI_GetPitchingTime(AIPlayer aiPitcher, int RunnerCount)
    {
        // 다시보정 
        float correctionSprits  = (aiPitcher.m_AIPlayerData.CommonSpirits() - 40.0f) / 60.0f;

        // 러너리스크
        float maxRunnerRelease  = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_RELEASE_RUNNER_100);
        float minRunnerRelease  = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_RELEASE_RUNNER_40);
        // The penalty is multiplied by the runner count, so with no runners this term is 0.
        float spiritRunnerRelease  = Mathf.Lerp(minRunnerRelease, maxRunnerRelease, correctionSprits) * RunnerCount;
        
        //릴리즈 시간
        float maxRelease = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_100);
        float minRelease = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_40);
        float controlRelease  = Mathf.Lerp(minRelease, maxRelease, correctionSprits);

        // 체력릴리은 제외
        float releaseBallQuality  =  controlRelease * CalcPitchTime(aiPitcher);
        
        float applyRelease = controlRelease - releaseBallQuality - spiritRunnerRelease;
        return applyRelease;

    }

    /// <summary>
    /// Grades a release time into a BPLAYER_PITCH_RELEASE. The time first picks one of four tiers
    /// by the global constants Relese1stRange, Relese2stRange and Relese3stRange, which the branch
    /// order treats as descending. A float roll in 0..100 is then compared with that tier's cutoffs
    /// from the top down, so each outcome's chance is the gap between two cutoffs. Tier 1 never
    /// yields BAD and tier 4 never yields PERFECT.
    /// </summary>
    public static BPLAYER_PITCH_RELEASE BatterAI_GetPitchTime(float fPitchingTime)
    {
        BGlobalConstTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GLOBAL_CONST_TBL) as BGlobalConstTBL;
        
        // AI 투구 상태는 총 4단계로 나누어진다.
        if (fPitchingTime >= tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stRange))   // 1단계
        {
            // With a Perfect cutoff of 80 and a Normal cutoff of 50, a roll of 85 is PERFECT, 60
            // is GOOD and 30 is NORMAL.
            float randValue = UnityEngine.Random.Range(0.0f, 100.0f);

            if (randValue > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stPerfect))      // eBPP_RELEASE_PERFECT
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;

            if ((randValue <= tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stPerfect)) && (randValue > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stNormal)))    // GOOD
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
            return  BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;  // 나머지는 "보통구사"
        }
        else if ((fPitchingTime < tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stRange)) && 
                 (fPitchingTime >= tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stRange)))              // 2단계
        {
            // Tiers 2 and 3 use three cutoffs, Perfect above Good above Normal, and return BAD for
            // a roll at or below the Normal cutoff.
            float randValue = UnityEngine.Random.Range(0.0f, 100.0f);
            if (randValue > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stPerfect))      
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;
            if ((randValue <= tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stPerfect)) && (randValue > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stGood)))     
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
            if ((randValue <= tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stGood)) && (randValue > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stNormal)))    
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
            return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;  // 잉간 70% 기본
        }
        else if ((fPitchingTime < tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stRange)) && 
                 (fPitchingTime >= tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stRange)))              // 3단계
        {
            float randValue = UnityEngine.Random.Range(0.0f, 100.0f);

            if (randValue > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stPerfect))
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;

            if ((randValue <= tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stPerfect)) && (randValue > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stGood)))
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;

            if ((randValue <= tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stGood)) && (randValue > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stNormal)))
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;

            return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;  // 잉간 70% 기본
        }
        else // 4단계
        {
            // Any time below Relese3stRange lands here, including values that every earlier test
            // rejects; the best this tier can give is GOOD.
            float randValue = UnityEngine.Random.Range(0.0f, 100.0f);

            if (randValue > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese4stGood)) 
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
            if ( (randValue <= tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese4stGood)) && (randValue > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese4stNormal)) )
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;

            return  BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;  // 마지막 어쩔수 없음
        }
    }

    /// <summary>
    /// Bends a spline so that point posCount-1 ends on targetPos. The x and y gap between that
    /// point and the target is spread linearly over the whole array, with point i receiving gap * i
    /// / (Length-1). Point 0 stays put and the last point moves by the full gap; with five points
    /// and an x gap of 0.4, the points move 0, 0.1, 0.2, 0.3 and 0.4. z is only set by the final
    /// assignment. The array passed in is changed in place and the same reference is returned.
    /// </summary>
    public static Vector3[] AdjustBallSplinePosition(int ID, Vector3 targetPos, int posCount, Vector3[] SPPosition)
    {
        Vector3 vPos = SPPosition[posCount - 1];
        vPos.x      = targetPos.x - vPos.x;
        vPos.y      = targetPos.y - vPos.y;

        int nLength = SPPosition.Length;

        for (int i = 0; i < SPPosition.Length; ++i)
        {
            // vPos.x * i is a float, so the division by nLength - 1 is a float division and does
            // not truncate.
            SPPosition[i].x += vPos.x * i / (nLength - 1);
            SPPosition[i].y += vPos.y * i / (nLength - 1);
        }

        // Writes targetPos, z included, over the point, so it lands exactly on the target whatever
        // the spread left there.
        SPPosition[posCount - 1] = targetPos;

        return SPPosition;
    }

    /// <summary>
    /// like Unordinariness
    /// </summary>
    public static float LHTargetArea(Vector3 ballPos, Vector2 centerPos, float fContactBoxSize, float fMin, float fMid, float fMax)
    {
        // origin is the box's lower-right corner, but only its y is used. fRange is therefore the
        // ball's height above the box's bottom edge, measured in box sizes: 0 at the bottom, 0.5
        // at the centre and 1 at the top.
        float fAreaMinRange = (fContactBoxSize / 2);

        Vector2 origin = new Vector2(centerPos.x + fAreaMinRange, centerPos.y - fAreaMinRange);

        float fRange = (ballPos.y - origin.y) / (fContactBoxSize);
        float fAngle = 0.0f;
        // Two linear pieces meet at fMid on the centre line. With a box of 0.4 centred at y 1.0
        // and a ball at 1.1, fRange is 0.75; with fMin 5, fMid 20 and fMax 40 the angle is 20 +
        // 0.5 * 20 = 30. fRange is not clamped, so points beyond the box extrapolate past fMin or
        // fMax.
        if (fRange >= 0.5f)
        {
            fAngle = fMid + ((fRange - 0.5f) / 0.5f) * (fMax - fMid);
        }
        else
        {
            fAngle = fMin + ((fRange / 0.5f) * (fMid - fMin));
        }

        return fAngle;
    }

    /// <summary>
    /// Horizontal counterpart of LHTargetArea. origin is the box's upper-left corner and only its x
    /// is used, so fRange runs from 0 at the left edge through 0.5 at the centre to 1 at the right
    /// edge, mapped onto fMin, fMid and fMax the same way.
    /// </summary>
    public static float LRTargetArea(Vector3 ballPos, Vector2 centerPos, float fContactBoxSize, float fMin, float fMid, float fMax)
    {
        float fAreaMinRange = (fContactBoxSize / 2);

        Vector2 origin = new Vector2(centerPos.x - fAreaMinRange, centerPos.y + fAreaMinRange);

        float fRange = (ballPos.x - origin.x) / (fContactBoxSize);
        float fAngle = 0.0f;
        if (fRange >= 0.5f)
        {
            fAngle = fMid + ((fRange - 0.5f) / 0.5f) * (fMax - fMid);
        }
        else
        {
            fAngle = fMin + ((fRange / 0.5f) * (fMid - fMin));
        }

        return fAngle;
    }

    /// <summary>
    /// Vertical hit angle for a swing point. The contact stat sets two box sizes; the vertical
    /// distance from the indicator decides which box's degree triple from the batter's
    /// hit-parameter row applies, and LHTargetArea interpolates inside that box. The inner box is
    /// tested first, so a point that qualifies for both uses the inner degrees; outside both, the
    /// method logs and returns 0. The distance is compared against the whole box size, not half of
    /// it.
    /// </summary>
    public static float CalcContactZoneOutLHHitAngle(BPlayerCardBaseInfo pData, Vector3 HitPos, Vector2 indicatorPos, float fContactL)
    {
        s_LevelManager gameManger = GlobalData.GetLevelManager();
        BPlayerHitParamTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL) as BPlayerHitParamTBL;
        BPlayerHitParam data = null;

        if (tbl.FindFromTBL(pData.GetHitParamID(), out data) == false)
        {
            Debug.LogError("CalcContactZoneOutLHHitAngle, BPlayerHitParamTBL ID not Exist!! ID : " + pData.GetHitParamID());
        }

        // Contact is normalised with 40 as 0 and 100 as 1, and Mathf.Lerp clamps it. With a
        // contact of 70, each box size is the average of its configured minimum and maximum.
        float fRange = (fContactL - 40.0f) / 60.0f;

        float fBoxSizeMax = gameManger.m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MAX); ;
        float fBoxSizeMin = gameManger.m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MIN); ;
        float fTemp = Mathf.Lerp(fBoxSizeMin, fBoxSizeMax, fRange);

        // 칠수 있는 존
        float fHammBoxSize = fTemp; // 100°와 40°사이의 칠수박스 크기

        //기타
        fBoxSizeMax = gameManger.m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX); ;
        fBoxSizeMin = gameManger.m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MIN); ;
        fTemp = Mathf.Lerp(fBoxSizeMin, fBoxSizeMax, fRange);

        // 칠수 있는 존
        float fFoolOrHomerunBoxSize = fTemp; // 100°와 40°사이의 칠수박스 크기

        float fHitAngle = 0.0f;
        // Only the absolute vertical offset matters for choosing the box; LHTargetArea still
        // receives the signed HitPos.
        float signVal = HitPos.y - indicatorPos.y;
        float yDist = (signVal > 0) ? (signVal) : (-signVal);

        if (yDist < fHammBoxSize)
        {
            float fMin = data.GetParam(HIT_PARAM.eHP_START);
            float fMid = data.GetParam(HIT_PARAM.eHP_CONTACT_MID_DEGREE);
            float fMax = data.GetParam(HIT_PARAM.eHP_CONTACT_HI_DEGREE);
            fHitAngle = LHTargetArea(HitPos, indicatorPos, fHammBoxSize, fMin, fMid, fMax);
        }
        else if (yDist < fFoolOrHomerunBoxSize)
        {
            float fMin = data.GetParam(HIT_PARAM.eHP_CONTACT_EXT_LO_DEGREE);
            float fMid = data.GetParam(HIT_PARAM.eHP_CONTACT_EXT_MID_DEGREE);
            float fMax = data.GetParam(HIT_PARAM.eHP_CONTACT_EXT_HI_DEGREE);
            fHitAngle = LHTargetArea(HitPos, indicatorPos, fFoolOrHomerunBoxSize, fMin, fMid, fMax);
        }
        else
        {
            Debug.LogError(" CalcContactZoneOutLHHitAngle, 칠수 없는 곳의 좌표가 들어왔음");
        }

        return fHitAngle;
    }

    /// <summary>
    /// Horizontal counterpart of CalcContactZoneOutLHHitAngle. It computes the same two box sizes,
    /// but the absolute x offset chooses between the left, centre and right degree triples, and
    /// LRTargetArea interpolates across the box's width.
    /// </summary>
    public static float CalcContactZoneOutLRHitAngle(BPlayerCardBaseInfo pData, Vector3 HitPos, Vector2 indicatorPos, float fContactR)
    {
        GameConfigReader gameReader = GlobalData.GetLevelManager().m_GameConfig;
        BPlayerHitParamTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL) as BPlayerHitParamTBL;
        BPlayerHitParam data = null;

        if (tbl.FindFromTBL(pData.GetHitParamID(), out data) == false)
        {
            Debug.LogError("CalcContactZoneOutLRHitAngle, BPlayerHitParamTBL ID not Exist!! ID : " + pData.GetHitParamID());
        }

        float fRange = (fContactR - 40.0f) / 60.0f;

        
        float fBoxSizeMax = gameReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_MAX); 
        float fBoxSizeMin = gameReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_MIN); 
        float fTemp = Mathf.Lerp(fBoxSizeMin, fBoxSizeMax, fRange);

        // 칠수 있는 존
        float fHammBoxSize = fTemp; 

        //기타
        fBoxSizeMax = gameReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX);
        fBoxSizeMin = gameReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MIN);
        fTemp       = Mathf.Lerp(fBoxSizeMin, fBoxSizeMax, fRange);

        float fFoolOrHomerunBoxSize = fTemp;

        float fHitAngle = 0.0f;
        float signVal = HitPos.x - indicatorPos.x;

        float xDist = (signVal > 0) ? (signVal) : (-signVal);

        if (xDist < fHammBoxSize)
        {
            float fMin = data.GetParam(HIT_PARAM.eHP_CONTACT_LEFT_DEGREE);
            float fMid = data.GetParam(HIT_PARAM.eHP_CONTACT_CENTER_DEGREE);
            float fMax = data.GetParam(HIT_PARAM.eHP_CONTACT_RIGHT_DEGREE);
            fHitAngle = LRTargetArea(HitPos, indicatorPos, fHammBoxSize, fMin, fMid, fMax);
        }
        else if (xDist < fFoolOrHomerunBoxSize)
        {
            float fMin = data.GetParam(HIT_PARAM.eHP_CONTACT_EXT_LEFT_DEGREE);
            float fMid = data.GetParam(HIT_PARAM.eHP_CONTACT_EXT_CENTER_DEGREE);
            float fMax = data.GetParam(HIT_PARAM.eHP_CONTACT_EXT_RIGHT_DEGREE);
            fHitAngle = LRTargetArea(HitPos, indicatorPos, fFoolOrHomerunBoxSize, fMin, fMid, fMax);
        }
        else
        {
            Debug.LogError(" CalcContactZoneOutLRHitAngle, 칠수 없는 곳의 좌표가 들어왔음");
        }


        return fHitAngle;
    }

    /// <summary>
    /// Extended contact box size for a contact stat; CalcHitPower and the hit-angle methods compute
    /// the same value inline. A stat of 40 or less gives eGC_CONTACTBOX_EXT_MIN, and 100 or more
    /// gives eGC_CONTACTBOX_EXT_MAX.
    /// </summary>
    public static float GetContactExtSize(float contact)
    {
        GameConfigReader gameReader = GlobalData.GetLevelManager().m_GameConfig;
        float fRange    = (contact - 40.0f) / 60.0f;
        float fBoxSizeMax = gameReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX);
        float fBoxSizeMin = gameReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MIN);

        float fTemp = Mathf.Lerp(fBoxSizeMin, fBoxSizeMax, fRange);

        return fTemp;
    }

    /// <summary>
    /// Guess box size from the batter power value, interpolated between eGC_PREDICTBOX_MIN at 40
    /// and eGC_PREDICTBOX_MAX at 100, and clamped there by Mathf.Lerp.
    /// </summary>
    public static float GetGuessBoxSize(BPlayerCardBaseInfo pData, float fBatterPower)
    {
        GameConfigReader gameReader = GlobalData.GetLevelManager().m_GameConfig;

        float fRange = (fBatterPower - 40.0f) / 60.0f;
        float fBoxSizeMax = gameReader.GetData(GAME_CONFIG.eGC_PREDICTBOX_MAX); 
        float fBoxSizeMin = gameReader.GetData(GAME_CONFIG.eGC_PREDICTBOX_MIN);
        float fTemp = Mathf.Lerp(fBoxSizeMin, fBoxSizeMax, fRange);

        return fTemp;
    }

    /// <summary>
    /// 계산 룰
    /// </summary>
    public static float CalcHitPower(float fThrowPower, float fHitPower, float fBallPower, BPlayerCardBaseInfo pData, Vector3 HitPos, Vector2 indicatorPos, float contact)
    {
        // Hit power for a swing point. Every result gets a bonus of the pitcher's throw power
        // times eGC_BATTER_HIT_ADD_POWER, minus fBallPower. Inside the contact box the batter's
        // full fHitPower applies; in the ring out to the extended box, each axis contributes its
        // own share of fHitPower; outside both, the method logs and returns 0.
        GameConfigReader gameReader = GlobalData.GetLevelManager().m_GameConfig;
        BPlayerHitParamTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL) as BPlayerHitParamTBL;
        BPlayerHitParam data = null;
        if (tbl.FindFromTBL(pData.GetHitParamID(), out data) == false)
        {
            Debug.LogError("CalcContactZoneOutLRHitAngle, BPlayerHitParamTBL ID not Exist!! ID : " + pData.GetHitParamID());
        }

        float fRange = (contact - 40.0f) / 60.0f;

        float fBoxSizeMax = gameReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_MAX);
        float fBoxSizeMin = gameReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_MIN);
        float fContactSize = Mathf.Lerp(fBoxSizeMin, fBoxSizeMax, fRange);

        //기타
        fBoxSizeMax = gameReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX);
        fBoxSizeMin = gameReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MIN);
        float fContactExtSize = Mathf.Lerp(fBoxSizeMin, fBoxSizeMax, fRange);

        // 투구력의 40%만큼 더해줌
        float fPitcherAddPower = fThrowPower * gameReader.GetData(GAME_CONFIG.eGC_BATTER_HIT_ADD_POWER);

        
        // Check ContactBox Inside
        if (CheckBoxInside(HitPos, indicatorPos, fContactSize) == true)
        {
            // CheckBoxInside works with half the size on each axis, so this covers a square of
            // side fContactSize centred on the indicator, borders included. HitPos converts to a
            // Vector2 in that call, dropping z.
            float fResult = fHitPower + fPitcherAddPower - fBallPower;
            return fResult;
        }
        // Check ContactBoxExtInside
        else if (CheckBoxInside(HitPos, indicatorPos, fContactExtSize) == true)
        {
            // In the ring, each axis distance is reduced by half the inner box, so it measures how
            // far the point sits outside the inner box on that axis. A negative value means that
            // axis is still within the inner band.
            float signVal = HitPos.y - indicatorPos.y;
            float fYDist = (signVal > 0) ? (signVal) : (-signVal);

            signVal = HitPos.x - indicatorPos.x;
            float fXDist = (signVal > 0) ? (signVal) : (-signVal);

            // 보정값 계산
            fXDist -= fContactSize * 0.5f;
            fYDist -= fContactSize * 0.5f;

            // An axis within the inner band keeps a share of 0.5, so two such axes add up to the
            // full fHitPower that the inner box grants.
            float GetPowerX = 0.5f;
            float GetPowerY = 0.5f;

            // 힛 파라메타에 있는 값으로 보정 
            float fSubv = (fContactExtSize - fContactSize) * 0.5f;
            if (fXDist > 0.0f)
            {
                GetPowerX = fXDist / fSubv;
                GetPowerX = Mathf.Lerp(data.GetParam(HIT_PARAM.eHP_SWING_POWER_LR_MIN), data.GetParam(HIT_PARAM.eHP_SWING_POWER_LR_MAX), GetPowerX);
            }

            if (fYDist > 0.0f)
            {
                GetPowerY = fYDist / fSubv;
                GetPowerY = Mathf.Lerp(data.GetParam(HIT_PARAM.eHP_SWING_POWER_LH_MIN), data.GetParam(HIT_PARAM.eHP_SWING_POWER_LH_MAX), GetPowerY);
            }
            // The shares become powers here, so the LR and LH swing-power parameters act as
            // multipliers of fHitPower.
            GetPowerX = fHitPower * GetPowerX;
            GetPowerY = fHitPower * GetPowerY;

            float fResult = GetPowerX + GetPowerY + fPitcherAddPower - fBallPower;
            return fResult;
        }
        else
        {
            Debug.LogError(" CalcHitPower, 칠수 없는 곳의 좌표가 들어왔음");
        }

        return 0.0f;
    }

    /// <summary>
    /// Square test: both the x and the y offset must be at most half of fBoxSize. A box of 0.4
    /// accepts offsets up to 0.2 on each axis, borders included.
    /// </summary>
    public static bool CheckBoxInside(Vector2 checkPos, Vector2 boxCenterPos, float fBoxSize)
    {
        float fAreaSizeHalf = fBoxSize * 0.5f;

        // 공의 Y좌표가 앞 또는 뒤인지 체크
        float signVal = checkPos.y - boxCenterPos.y;
        float fYDist = (signVal > 0) ? (signVal) : (-signVal);

        signVal = checkPos.x - boxCenterPos.x;
        float fXDist = (signVal > 0) ? (signVal) : (-signVal);

        if (fXDist <= fAreaSizeHalf && fYDist <= fAreaSizeHalf)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Contact box test for a contact stat. The size is built from eGC_CONTACTBOX_MIN and MAX the
    /// same way as in CalcHitPower, so both agree on what is inside.
    /// </summary>
    public static bool CheckContactBoxInside(float contact, Vector2 HitPos, Vector2 centerPos)
    {
        float fRange = (contact - 40.0f) / 60.0f;

        float fBoxSizeMax = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MAX); ;
        float fBoxSizeMin = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MIN); ;

        float fTemp = Mathf.Lerp(fBoxSizeMin, fBoxSizeMax, fRange);

        return CheckBoxInside(HitPos, centerPos, fTemp);
    }

    /// <summary>
    /// Same as CheckContactBoxInside, using the extended box sizes.
    /// </summary>
    public static bool CheckContactBoxExtInside(float contact, Vector2 HitPos, Vector2 centerPos)
    {
        float fRange = (contact - 40.0f) / 60.0f;

        float fBoxSizeMax = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX); 
        float fBoxSizeMin = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MIN);

        float fTemp = Mathf.Lerp(fBoxSizeMin, fBoxSizeMax, fRange);

        return CheckBoxInside(HitPos, centerPos, fTemp);
    }

    /// <summary>
    /// Strike-zone test from the config. The zone spans x from -xWidth/2 to +xWidth/2 and y from
    /// yHeight to yHeight + yWidth. All four comparisons are strict, so a point on the border
    /// counts as outside, unlike CheckBoxInside; with xWidth 0.6, a point at x 0.3 is outside.
    /// </summary>
    public static bool CheckStrikeZone(GameConfigReader reader, Vector3 HitPos)
    {
        float xWidth   = reader.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
        float yWidth   = reader.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);

        xWidth = reader.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * -0.5f;
        // yWidth now holds the zone's top edge; startPos is the upper-left corner and endPos the
        // lower-right corner.
        yWidth = yWidth + reader.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

        Vector2 startPos = new Vector2(xWidth, yWidth);
        Vector2 endPos   = new Vector2(startPos.x + reader.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH), reader.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT));

        if ((startPos.x < HitPos.x && startPos.y > HitPos.y) && (endPos.x > HitPos.x && endPos.y < HitPos.y))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The roll is 0..99 from the int overload of Random.Range, so rand &lt; n happens n times in
    /// 100. A strike count outside 0..2 never guesses.
    /// </summary>
    public static bool BatterAI_DoGuessHitting(int iStrikeCount)
    {
        int rand = UnityEngine.Random.Range(0, 100);
        switch (iStrikeCount)
        {
            case 0:            // 스트라이크가 0일때 50%
                return rand < 50;
            case 1:            // 스트라이크가 1일때 25%
                return rand < 25;
            case 2:            // 스트라이크가 2일때 10%
                return rand < 10;
            default:
                return false;
        }
    }

    /// <summary>
    /// Swing decision for the AI batter. A pitch inside the contact box is always swung at.
    /// Otherwise the chance depends on the strike count, whether the pitch is a strike and whether
    /// it is inside the extended box, and it rises as strikes pile up: a strike in the extended box
    /// is swung at 20 percent of the time with 0 strikes and 95 percent with 2. A strike count
    /// outside 0..2 never swings.
    /// </summary>
    public static bool BatterAI_DoHitting(bool bStrike, int iStrikeCount, int iBallCount, BPLAYER_BATTER_SWING_CONDITION eSwingCondition)
    {
        if (eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTBOX_IN)
        {
            return true;
        }

        // The roll is drawn only after the contact-box test, so a contact-box pitch consumes no
        // random value; rand < n below is an n percent chance.
        int rand = UnityEngine.Random.Range(0, 100);

        switch (iStrikeCount)
        {
            case 0:
                if (bStrike)
                {
                    if (eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN)
                    {
                        return rand < 20;
                    }
                    else
                    {
                        return rand < 5;
                    }
                }
                else
                {
                    return rand < 5;
                }

            // With 1 strike, even a ball inside the extended box is swung at 30 percent of the
            // time, against 7 percent for one outside it.
            case 1:
                if (bStrike)
                {
                    if (eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN)
                    {
                        return rand < 40;
                    }
                    else
                    {
                        return rand < 20;
                    }
                }
                else
                {
                    if (eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN)
                    {
                        return rand < 30;
                    }
                    else
                    {
                        return rand < 7;
                    }
                }

            case 2:
                if (bStrike)
                {
                    if (eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN)
                    {
                        return rand < 95;
                    }
                    else
                    {
                        return rand < 50;
                    }
                }
                else
                {
                    if (eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN)
                    {
                        return rand < 50;
                    }
                    else
                    {
                        return rand < 15;
                    }
                }

            default:
                return false;
        }
    }

    /// <summary>
    /// Random hit timing inside a window centred on the midpoint of the zone's start and end
    /// values; fRange is the window's share of the whole span. With start 0, end 10 and fRange 0.4,
    /// z is 4 and the window is 3..7. fRange 1 gives the whole span and fRange 0 always gives the
    /// midpoint. center holds the window's start, not its middle.
    /// </summary>
    public static float BatterAI_GetHitTiming(float fRange)
    {
        float startZ    = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
        float endZ      = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);

        float z      = (endZ - startZ) * fRange;
        float haldZ  = z * 0.5f;
        float center = (startZ + ((endZ - startZ) * 0.5f)) - haldZ;
        return UnityEngine.Random.Range(center, center + z);
    }

    /// <summary>
    /// Weighted course pick for the AI batter from the batter report row, using the same
    /// running-range method as BatterAI_GetPitcherCourse. A zero weight covers no roll, and a
    /// weight total of 0 ends in the logged eBPC_LU fallback.
    /// </summary>
    public static BPLAYER_COURSE BatterAI_GetHitCourse(uint reportBatterID)
    {
        Dictionary<BPLAYER_COURSE, byte> dicAIHit = new Dictionary<BPLAYER_COURSE, byte>();

        BPlayerReportBatterTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_REPORTBATTER_TBL) as BPlayerReportBatterTBL;
        BPlayerReportBatter reportData = null;
        // A missing ID is only logged; reportData is still read below.
        if (tbl.FindFromTBL(reportBatterID, out reportData) == false)
        {
            Debug.LogError("BatterAI_GetHitCourse, BPlayerReportBatterTBL ID not Exist!! ID : " + reportBatterID);
        }

        int sum = 0;
        for (BPLAYER_COURSE bData = BPLAYER_COURSE.eBPC_LU; bData < BPLAYER_COURSE.eBPC_MAX; ++bData)
        {
            byte course= reportData.GetCourse(bData);
            dicAIHit.Add(bData, course);
            sum += course;
        }

        int randResult = UnityEngine.Random.Range(0, sum);

        int min = 0;
        int max = 0;

        BPLAYER_COURSE selectedCourse = BPLAYER_COURSE.eBPC_LU;
        int selectedInt = -1;
        foreach (KeyValuePair<BPLAYER_COURSE, byte> var in dicAIHit)
        {
            selectedCourse = var.Key;
            max = min + (int)var.Value;

            if (randResult >= min && randResult < max)
            {
                selectedInt = (int)selectedCourse;
                break;
            }
            else
            {
                min = max;
            }
        }
        if (selectedInt == -1)
        {
            Debug.LogError("BatterAI_GetHitCource Result Failed!!");
            return BPLAYER_COURSE.eBPC_LU;
        }

        selectedCourse = (BPLAYER_COURSE)selectedInt;

        return selectedCourse;
    }

    /// <summary>
    /// Snaps a guess position to its 3 by 3 strike-zone cell and returns a fresh random point
    /// inside that cell, in the same coordinates as BatterAI_GetHitPosition. The column comes from
    /// the x offset, truncated and clamped to 0..2. The row compares y with the zone's centre: any
    /// point more than half a cell above it is row 2 and any more than half a cell below is row 0,
    /// however far outside the zone.
    /// </summary>
    public static Vector2 BatterAI_GetGuessPosition(Vector3 vGuessPos)
    {
        float xWidth   = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
        float yWidth   = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
        float yHeight  = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

        // Casting the Vector3 to a Vector2 drops z; the centre sits at x 0, halfway up the zone.
        Vector2 v2TargetCenterPos = (Vector2)new Vector3(0.0f, yHeight + (yWidth * 0.5f));

        float fw = xWidth / 3;
        float fh = yWidth / 3;

        // Moves x from centred coordinates to a 0..xWidth range, so dividing by fw gives the
        // column. With xWidth 0.6, x 0.25 becomes 0.55, and 0.55 / 0.2 = 2.75 truncates to column
        // 2.
        float fNewxWidth = vGuessPos.x + (xWidth * 0.5f); // 콘트롤이 오발좌표를 참주하므로 원점차이(+,-)를 수정
        
        int zoneXIndex  = (int)(fNewxWidth / fw);
        int zoneYIndex  = 0;

        // The clamp keeps points outside the zone in the edge columns. The int cast truncates
        // toward zero, so small negatives already give 0.
        if (zoneXIndex > 2)
            zoneXIndex = 2;
        if (zoneXIndex < 0)
            zoneXIndex = 0;

        float fOffsetFromCenterY = vGuessPos.y - v2TargetCenterPos.y;
        if (fOffsetFromCenterY> 0) // 중심에서 떨어진 오프셋이 위인지 아래인지 체크
        {
            if (fOffsetFromCenterY > fh*0.5f)
                zoneYIndex = 2;
            else
                zoneYIndex = 1;
        }
        else
        {
            if (Utility.FABS(fOffsetFromCenterY) > fh*0.5f)
                zoneYIndex = 0;
            else
                zoneYIndex = 1;
        }

        // The cell bounds are built from the snapped indices exactly as BatterAI_PitchingPosition
        // builds them from conv_xy.
        float xx1 = fw * zoneXIndex;
        float yy1 = fh * zoneYIndex;
        float xx2 = xx1 + fw;
        float yy2 = yy1 + fh;

        Vector2 v2TargetPos = Vector2.zero;
        v2TargetPos.x = UnityEngine.Random.Range(xx1, xx2);
        v2TargetPos.y = UnityEngine.Random.Range(yy1, yy2);

        v2TargetPos.x -= xWidth / 2;
        v2TargetPos.y += yHeight;

        return v2TargetPos;
    }

    /// <summary>
    /// Random point inside the course's cell, returned as a Vector2. It uses the same grid, cell
    /// table and shift as BatterAI_PitchingPosition, but without control scatter.
    /// </summary>
    public static Vector2 BatterAI_GetHitPosition(BPLAYER_COURSE selectedCourse)
    {
        float xWidth    = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
        float yWidth    = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
        float yHeight   = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

        ZONE_CONVTBL[] conv_xy = new ZONE_CONVTBL[]
        { 
            new ZONE_CONVTBL(){x = 0.0f, y = 2.0f},     //eBPC_LU
            new ZONE_CONVTBL(){x = 1.0f, y = 2.0f},     //eBPC_U
            new ZONE_CONVTBL(){x = 2.0f, y = 2.0f},     //eBPC_RU

            new ZONE_CONVTBL(){x = 0.0f, y = 1.0f},     //eBPC_L
            new ZONE_CONVTBL(){x = 1.0f, y = 1.0f},     //eBPC_C
            new ZONE_CONVTBL(){x = 2.0f, y = 1.0f},     //eBPC_R

            new ZONE_CONVTBL(){x = 0.0f, y = 0.0f},     //eBPC_LD
            new ZONE_CONVTBL(){x = 1.0f, y = 0.0f},     //eBPC_D
            new ZONE_CONVTBL(){x = 2.0f, y = 0.0f},     //eBPC_RD
        };

        float fw = xWidth / 3;
        float fh = yWidth / 3;

        float xx1 = fw * conv_xy[(int)selectedCourse].x;
        float yy1 = fh * conv_xy[(int)selectedCourse].y;
        float xx2 = xx1 + fw;
        float yy2 = yy1 + fh;

        Vector2 v2TargetPos = Vector2.zero;
        v2TargetPos.x = UnityEngine.Random.Range(xx1, xx2);
        v2TargetPos.y = UnityEngine.Random.Range(yy1, yy2);

        v2TargetPos.x -= xWidth / 2;
        v2TargetPos.y += yHeight;

        return v2TargetPos;
    }

    /// <summary>
    /// Scales a power by an enlarged maximum, then damps it by the angle. fMax is raised by 20
    /// percent, so a configured 100 becomes 120 and a power of 60 becomes 350 * 60 / 120 = 175.
    /// Angles up to 45 take off up to a tenth of that: the full tenth at 0 and nothing at 45, so at
    /// 0 degrees 175 becomes 157.5. Angles between 45 and 90 take off a share that grows toward a
    /// tenth near 90; 90 and above are left as is.
    /// </summary>
    private static float AdJustHValue(float fLHValue, float fPower)
    {
        float fMax   = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_HITFORCE_MAX); ;
        float fTemp  = fMax * 0.1f;
        float fTemp2 = fTemp * 2;
        fMax += fTemp2;

        fPower = (350*fPower)/fMax;


        if (fLHValue <= 45.0f)  // 5~45degree
        {
            fPower -= (1 - fLHValue / 45.0f) * (fPower * 0.1f);

            // fPower감속
        }
        else if (fLHValue > 45.0f && fLHValue < 90.0f) // 46~90
        {
            float fRange = fLHValue - 45;

            fPower -= (fRange / 45.0f) * (fPower * 0.1f);
        }
        return fPower;
    }

    /// <summary>
    /// Linear fade over the angle: the power is kept whole at 0, halved at 45 and close to 0 near
    /// 90. Negative angles and angles of 90 or more leave it unchanged.
    /// </summary>
    private static float AdJustHValue2(float fLHValue, float fPower)
    {
        if (fLHValue >= 0 && fLHValue < 90.0f)
        {
            fPower *= (1-(fLHValue/90.0f));
        }
        return fPower;
    }

    /// <summary>
    /// The factor is 1 - |angle| / 180 up to 90 degrees, which reaches 0.5 at 90, and a flat 0.5
    /// beyond that, so the curve has no jump. At 30 degrees, five sixths of the power is kept.
    /// </summary>
    private static float AdJustLValue(float fLHValue, float fPower)
    {
        float fValue = 0.0f;
        if (Utility.FABS(fLHValue) > 90.0f)
        {
            fValue = 0.5f;
        }
        else
        {
            fValue = 1.0f - Utility.FABS(fLHValue) / 180;
        }
        fPower *= fValue;

        return fPower;
    }

    /// <summary>
    /// Either sign reaches AdJustLValue, which works on the absolute angle, so -30 and 30 give the
    /// same result.
    /// </summary>
    public static float AdjustLHHitPower(float fLHValue, float fPower)
    {
        if (fLHValue > 0.0f)
        {
            return AdJustLValue(fLHValue, fPower);
        }
        return AdJustLValue(fLHValue, fPower);
    }

    /// <summary>
    /// Returns the pitch type ID of the first slot whose type is above 0, walking BPLAYER_STATPICTH
    /// values cast to BPLAYER_PITCH. If no slot qualifies, it logs and returns the constant
    /// 1000000.
    /// </summary>
    public static int GetDefaultPicherPitchPos(BPlayerCardBaseInfo pData)
    {
        for (BPLAYER_STATPICTH idx = BPLAYER_STATPICTH.eBPSP_PITCH1; idx < BPLAYER_STATPICTH.eBPSP_PITCH_MAX; ++idx)
        {
            int type = pData.GetPitcherPitchType((BPLAYER_PITCH)idx);
            if (type > 0)
            {
                return type;
            }
        }
        Debug.LogError("GetDefaultPicherPitchPos Error!!");
        return 1000000;
    }

    // 타자, 차후 공수교대시 수비용으로도 사용하도록 수정될 수 도 있음.
    public static Player CreatePlayerForDisplay(uint uniformID, uint cardID,  GAME_ROLE role)
    {
        // Builds a display Player. The card is initialised before the parts row is read, because
        // the row ID comes from pData.GetPartsID. A missing parts row returns null before anything
        // is instantiated; later misses return null after the display object exists.
        Player pPlayer = new Player();
        BPlayerCardBaseInfo pData = new BPlayerCardBaseInfo();
        pData.initialize(cardID);
        pPlayer.SetPlayerData(pData);

        BPlayerPartsTBL partsTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
        BPlayerParts partsTBLData = null;
        if (partsTBL.FindFromTBL(pData.GetPartsID(), out partsTBLData) == false)
        {
            Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + pData.GetPartsID());
            return null;
        }

        // Instantiated before the role switch because the batting and pitching branches add extra
        // animation clips to this object.
        GameObject newPlayer = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Player", g_PlayerDisplay));

        switch (role)
        {
            case GAME_ROLE.eGR_BATTER:
                BPartsFormHitTBL formHitTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL) as BPartsFormHitTBL;
                BPartsFormHit pHitData = null;
                if (formHitTBL.FindFromTBL((uint)partsTBLData.m_FormHit, out pHitData) == false)
                {
                    Debug.LogError("BPartsFormHitTBL ID Find Error!!, ID : " + partsTBLData.m_FormHit);
                    return null;
                }
                pPlayer.SetPlayerHitMotionTypeList(pHitData.HitmotionList);

                // Form indices above ePBM_BTR_LH_HIT carry their own motion file. The file is
                // instantiated from the bundle "AssetBundle_Player_" plus the file name, its clips
                // are copied onto the display object under their state names, and the temporary
                // object is destroyed.
                if (partsTBLData.m_FormHit > (int)PARTS_BATTER_MOTION_INDEX.ePBM_BTR_LH_HIT)
                {
                    string batterMotionFileName = g_PRBatter + partsTBLData.m_MotionFileNmae;
                    GameObject specialMotionFile = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Player_" + partsTBLData.m_MotionFileNmae, batterMotionFileName));
                    foreach (AnimationState state in specialMotionFile.animation)
                    {
                        newPlayer.animation.AddClip(state.clip, state.name);
                    }
                    UnityEngine.Object.Destroy(specialMotionFile);
                }
                break;

            case GAME_ROLE.eGR_PITCHER:
                BPartsFormPitchTBL formPitchTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL) as BPartsFormPitchTBL;
                BPartsFormPitch pPitcheData = null;
                if (formPitchTBL.FindFromTBL((uint)partsTBLData.m_FormThrow, out pPitcheData) == false)
                {
                    Debug.LogError("BPartsFormPitchTBL ID Find Error!!, ID : " + partsTBLData.m_FormThrow);
                    return null;
                }
                pPlayer.SetPlayerPitchMotionTypeList(pPitcheData.PitchmotionList);
                // Same special-form rule for pitchers, with ePPM_P_LP_UNDER as the last standard
                // throwing form.
                if (partsTBLData.m_FormThrow > (int)PARTS_PLATCHER_MOTION_INDEX.ePPM_P_LP_UNDER)
                {
                    string pitcherMotionFileName = g_PRPitcher+ partsTBLData.m_MotionFileNmae;
                    GameObject specialMotionFile = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Player_" + partsTBLData.m_MotionFileNmae, pitcherMotionFileName));
                    foreach (AnimationState state in specialMotionFile.animation)
                    {
                        newPlayer.animation.AddClip(state.clip, state.name);
                    }
                    UnityEngine.Object.Destroy(specialMotionFile);
                }
                break;
        }

        newPlayer.name = role.ToString();

        pPlayer.SetGameObject(newPlayer);
        pPlayer.m_eGameRole = role;

        // The linker is initialised and stored before BuildEquip and the scale step, both of which
        // come after it. Roles other than batter get the defender equipment set.
        BipedLinker linker = newPlayer.GetComponent<BipedLinker>();
        linker.Initialize();
        pPlayer.SetBipedLinker(linker);
        pPlayer.SetMotionEvent(newPlayer.GetComponent<MotionEvent>());

        BplayerTeamUniformTBL tblUniform = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
        BPlayerTeamUniform uniformData = null;
        if (tblUniform.FindFromTBL(uniformID, out uniformData) == false)
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + uniformID);
            return null;
        }

        if (role == GAME_ROLE.eGR_BATTER)
        {
            pPlayer.BuildEquip(pData, uniformData, PLAYER_EQUIP_TYPE.ePET_ATTACKER);
        }
        else
        {
            pPlayer.BuildEquip(pData, uniformData, PLAYER_EQUIP_TYPE.ePET_DEFENDER);
        }
        // A body type of 0 leaves the prefab's default scale.
        if (partsTBLData.m_BodyType > 0)
        {
            linker.LoadScaleData(partsTBLData.m_BodyType);
            linker.ActiveScaleData();
        }

        return pPlayer;
    }

    // 타자, 차후 공수교대시 수비용으로도 사용하도록 수정될 수 도 있음.
    public static Player CreatePlayer(uint uniformID, uint cardID, GAME_ROLE role)
    {
        // Builds a Player from the plain player prefab. Unlike CreatePlayerForDisplay, it equips
        // the uniform before reading the parts row and gives catchers their own equipment set. It
        // adds no extra motion clips and loads only the motion list for the batter or pitcher
        // role.
        Player pPlayer = new Player();
        BPlayerCardBaseInfo pData = new BPlayerCardBaseInfo();
        pData.initialize(cardID);
        pPlayer.SetPlayerData(pData);

        GameObject newPlayer = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Player", g_PlayerPrefab));

        newPlayer.name = role.ToString();

        pPlayer.SetGameObject(newPlayer);
        pPlayer.m_eGameRole = role;

        BipedLinker linker = newPlayer.GetComponent<BipedLinker>();
        linker.Initialize();
        pPlayer.SetBipedLinker(linker);
        pPlayer.SetMotionEvent(newPlayer.GetComponent<MotionEvent>());


        BplayerTeamUniformTBL tblUniform = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
        BPlayerTeamUniform uniformData = null;
        if (tblUniform.FindFromTBL(uniformID, out uniformData) == false)
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + uniformID);
            return null;
        }

        if (role == GAME_ROLE.eGR_BATTER)
        {
            pPlayer.BuildEquip(pData, uniformData, PLAYER_EQUIP_TYPE.ePET_ATTACKER);
        }
        else if (role == GAME_ROLE.eGR_CATCHER)
        {
            pPlayer.BuildEquip(pData, uniformData, PLAYER_EQUIP_TYPE.ePET_CATCHER);
        }
        else
        {
            pPlayer.BuildEquip(pData, uniformData, PLAYER_EQUIP_TYPE.ePET_DEFENDER);
        }

        BPlayerPartsTBL partsTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
        BPlayerParts partsTBLData = null;
        if (partsTBL.FindFromTBL(pData.GetPartsID(), out partsTBLData) == false)
        {
            Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + pData.GetPartsID());
            return null;
        }

        if (partsTBLData.m_BodyType > 0)
        {
            linker.LoadScaleData(partsTBLData.m_BodyType);
            linker.ActiveScaleData();
        }

        if (role == GAME_ROLE.eGR_BATTER)
        {
            BPartsFormHitTBL formHitTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL) as BPartsFormHitTBL;
            BPartsFormHit pHitData = null;
            if (formHitTBL.FindFromTBL((uint)partsTBLData.m_FormHit, out pHitData) == false)
            {
                Debug.LogError("BPartsFormHitTBL ID Find Error!!, ID : " + partsTBLData.m_FormHit);
                return null;
            }
            pPlayer.SetPlayerHitMotionTypeList(pHitData.HitmotionList);
        }
        
        if (role == GAME_ROLE.eGR_PITCHER)
        {
            BPartsFormPitchTBL formPitchTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL) as BPartsFormPitchTBL;
            BPartsFormPitch pPitcheData = null;
            if (formPitchTBL.FindFromTBL((uint)partsTBLData.m_FormThrow, out pPitcheData) == false)
            {
                Debug.LogError("BPartsFormPitchTBL ID Find Error!!, ID : " + partsTBLData.m_FormThrow);
                return null;
            }
            pPlayer.SetPlayerPitchMotionTypeList(pPitcheData.PitchmotionList);
        }

        return pPlayer;
    }

    // 수비시 1루, 2루, 3루는... 필요할경우 AI데이터를 넘겨서 border를 가져오도록 추후에 수정하자.
    public static GameObject CreateDefenderBasic(AIPlayer aiPlayer)
    {
        // Defender body: a copy of the left- or right-hand base prefab from the player cache,
        // chosen by the throwing hand on the card. No extra clips are added.
        GameObject basePlayer = null;

        if (IsLeftThrow(aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo().GetHand()) == true)
        {
            // The bundle name is "AssetBundle_Player_" plus the path's last segment, here
            // "AssetBundle_Player_PRDefender_L".
            basePlayer  = (GameObject)UnityEngine.Object.Instantiate(GlobalData.GetPlayerCacheManager().FindObj( "AssetBundle_Player_" + System.IO.Path.GetFileName(g_PRDefender_LHand), g_PRDefender_LHand));
        }
        else
        {
            basePlayer  = (GameObject)UnityEngine.Object.Instantiate(GlobalData.GetPlayerCacheManager().FindObj( "AssetBundle_Player_" + System.IO.Path.GetFileName(g_PRDefender_RHand), g_PRDefender_RHand));
        }
        return basePlayer;
    }

    public static GameObject CreateCatcherBasic()
    {
        // Catcher body: the right-hand defender base plus every clip of the cached catcher object,
        // with the throwing hand not consulted. The catcher object is read straight from the cache
        // rather than instantiated, so nothing is destroyed afterwards.
        GameObject basePlayer = null;
             basePlayer = (GameObject)UnityEngine.Object.Instantiate(GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Player_" + System.IO.Path.GetFileName(g_PRDefender_RHand), g_PRDefender_RHand));
             GameObject tempObj = GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Player_" + System.IO.Path.GetFileName(g_PRCatcher), g_PRCatcher);
            
            foreach (AnimationState state in tempObj.animation)
            {
                basePlayer.animation.AddClip(state.clip, state.name);
            }
        return basePlayer;
    }

    /// <summary>
    /// Path of a pitcher's own motion file, or an empty string for the standard throwing forms up
    /// to ePPM_P_LP_UNDER.
    /// </summary>
    public static string GetPitcherSpecialMotionFileName(BPlayerParts bPartsData)
    {
        if (bPartsData.m_FormThrow > (int)PARTS_PLATCHER_MOTION_INDEX.ePPM_P_LP_UNDER)
            return g_PRPitcher + bPartsData.m_MotionFileNmae;
        return string.Empty;
    }

    /// <summary>
    /// Motion path for a pitcher. A special throwing form uses its own file; otherwise the card's
    /// pitcher hand picks one of the six standard paths, and a hand value not listed falls back to
    /// the right-hand overhand path.
    /// </summary>
    public static string GetPitcherMotionFileName(AIPlayer aiPlayer, BPlayerParts bPartsData)
    {
         if (bPartsData.m_FormThrow > (int)PARTS_PLATCHER_MOTION_INDEX.ePPM_P_LP_UNDER)
             return g_PRPitcher + bPartsData.m_MotionFileNmae;

        BPlayerCardBaseInfo pData       = aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo();
        BPLAYER_PITCHER_HAND playerHand = pData.GetPitcherHand();
        switch (playerHand)
        {
            case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:
                return g_PRPitcher_RP_O;
            case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:
                return g_PRPitcher_RP_S;
            case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:
                return g_PRPitcher_RP_U;
            case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:
                return g_PRPitcher_LP_O;
            case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:
                return g_PRPitcher_LP_S;
            case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:
                return g_PRPitcher_LP_U;
         }
        return g_PRPitcher_RP_O;
    }
    /// <summary>
    /// Same rule as the overload above, reading the hand directly from a card base info instead of
    /// through an AIPlayer.
    /// </summary>
    public static string GetPitcherMotionFileName(BPlayerCardBaseInfo baseInfo, BPlayerParts bPartsData)
    {
        if (bPartsData.m_FormThrow > (int)PARTS_PLATCHER_MOTION_INDEX.ePPM_P_LP_UNDER)
            return g_PRPitcher + bPartsData.m_MotionFileNmae;

        switch (baseInfo.GetPitcherHand())
        {
            case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:
                return g_PRPitcher_RP_O;
            case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:
                return g_PRPitcher_RP_S;
            case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:
                return g_PRPitcher_RP_U;
            case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:
                return g_PRPitcher_LP_O;
            case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:
                return g_PRPitcher_LP_S;
            case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:
                return g_PRPitcher_LP_U;
        }
        return g_PRPitcher_RP_O;
    }
    public static GameObject CreatePitcherBasic(AIPlayer aiPlayer, BPlayerParts bPlayerParts)
    {
        // Pitcher body: the defender base for the card's throwing hand, plus the clips of the
        // motion file from GetPitcherMotionFileName. The motion object is instantiated, copied
        // from and destroyed, so only its clips remain on the body.
        GameObject basePlayer = null;

        BPlayerCardBaseInfo pData = aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo();

        if (IsLeftThrow(pData.GetHand()) == true)
        {
            basePlayer = (GameObject)UnityEngine.Object.Instantiate(GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Player_" + System.IO.Path.GetFileName(g_PRDefender_LHand), g_PRDefender_LHand));
        }
        else
        {
            basePlayer = (GameObject)UnityEngine.Object.Instantiate(GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Player_" + System.IO.Path.GetFileName(g_PRDefender_RHand), g_PRDefender_RHand));
        }

        string filename = GetPitcherMotionFileName(aiPlayer, bPlayerParts);
        // For the standard right-hand overhand path, the requested bundle is
        // "AssetBundle_Player_P11000000", built from the path's last segment.
        GameObject tempObj = (GameObject)UnityEngine.Object.Instantiate(GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Player_" + System.IO.Path.GetFileName(filename), filename));
        foreach (AnimationState state in tempObj.animation)
        {
            basePlayer.animation.AddClip(state.clip, state.name);
        }

        UnityEngine.Object.Destroy(tempObj);

        return basePlayer;
    }

    public static GameObject CreateBatterBasic(AIPlayer aiPlayer, BPlayerParts bPartsData)
    {
        // Batter body. A switch hitter bats on the side opposite the current pitcher's throwing
        // hand; other hitters bat left only for IsLeftHit hands. The form, base prefab and any
        // special motion clips all follow from that side.
        GameObject pBase = null;

        bool isLeftHit  = false;

        BPlayerCardBaseInfo pData   = aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo();

        if (IsSwitchHit(pData.GetHand()) == true) 
        {
            // This needs aiPlayer's manager and a pitcher already in place; CreateAIPlayer and
            // BuildAIPlayer both set the manager before calling BuildPlayerBasic.
            AIPlayer pitcher  = aiPlayer.GetAIManager().GetPitcher();
            var pitcherPlayerData   = pitcher.m_AIPlayerData.GetPlayerCardBaseInfo();
            if (IsLeftThrow(pitcherPlayerData.GetHand()) == true)
            {
                isLeftHit       = false;    // 우힛이 힛팅으로 간다.
            }
            else
            {
                isLeftHit       = true;     // 좌핏이 힛팅으로 간다.
            }
        }
        else if (IsLeftHit(pData.GetHand()) == true)
        {
            isLeftHit = true;
        }

        // A switch hitter batting left uses the parts row's second hit form. Its hit motion list
        // is reloaded from that form, replacing the list ApplyFormData set from m_FormHit.
        int formIndex = bPartsData.m_FormHit;
        
        if (IsSwitchHit(pData.GetHand()) == true)
        {
            if (isLeftHit == true)
            {
                formIndex = bPartsData.m_FormHit2;
            }

            var formHitTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL) as BPartsFormHitTBL;
            BPartsFormHit pHitData = null;
            if (formHitTBL.FindFromTBL((uint)formIndex, out pHitData) == false)
            {
                Debug.LogError("BPartsFormHitTBL ID Find Error!!, ID : " + bPartsData.m_FormHit);
                return null;
            }
            aiPlayer.SetPlayerHitMotionTypeList(pHitData.HitmotionList);
        }

        // The two standard forms only need the matching base prefab. Any other form takes the base
        // for the batting side and adds the clips of its own motion file, which is instantiated,
        // copied from and destroyed.
        switch ((PARTS_BATTER_MOTION_INDEX)formIndex)
        {
            case PARTS_BATTER_MOTION_INDEX.ePBM_BTR_RH_HIT:
                {
                    pBase = (GameObject)UnityEngine.Object.Instantiate(GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Player_" + System.IO.Path.GetFileName(g_PRBatter_RHand), g_PRBatter_RHand));
                }
                break;
            
            case PARTS_BATTER_MOTION_INDEX.ePBM_BTR_LH_HIT:
                {
                    pBase = (GameObject)UnityEngine.Object.Instantiate(GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Player_" + System.IO.Path.GetFileName(g_PRBatter_LHand), g_PRBatter_LHand));
                }
                break;

            default:
                {
                    if (isLeftHit == true)
                    {
                        pBase = (GameObject)UnityEngine.Object.Instantiate(GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Player_" + System.IO.Path.GetFileName(g_PRBatter_LHand), g_PRBatter_LHand));
                    }
                    else
                    {
                        pBase = (GameObject)UnityEngine.Object.Instantiate(GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Player_" + System.IO.Path.GetFileName(g_PRBatter_RHand), g_PRBatter_RHand));
                    }

                    string batterMotionFileName = g_PRBatter+ bPartsData.m_MotionFileNmae;
                    GameObject specialMotionFile = (GameObject)UnityEngine.Object.Instantiate(GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Player_" + System.IO.Path.GetFileName(bPartsData.m_MotionFileNmae), batterMotionFileName));
                    foreach (AnimationState state in specialMotionFile.animation)
                    {
                        pBase.animation.AddClip(state.clip, state.name);
                    }

                    UnityEngine.Object.Destroy(specialMotionFile);
                    specialMotionFile = null;
                }
                break;
        }
        return pBase;
    }


    /// <summary>
    /// Loads the hit, pitch and defence motion lists from the three form tables for the parts row.
    /// It stops at the first missing row and returns false, leaving any lists already set in place.
    /// </summary>
    private static bool ApplyFormData
        (
        AIPlayer                    newPlayer, 
        BPlayerParts                pPartsData
        )
    {
        BPartsFormHitTBL formHitTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL) as BPartsFormHitTBL;
        BPartsFormHit pHitData = null;
        if (formHitTBL.FindFromTBL((uint)pPartsData.m_FormHit, out pHitData) == false)
        {
            Debug.LogError("BPartsFormHitTBL ID Find Error!!, ID : " + pPartsData.m_FormHit);
            return false;
        }
        newPlayer.SetPlayerHitMotionTypeList(pHitData.HitmotionList);


        BPartsFormPitchTBL formPitchTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL) as BPartsFormPitchTBL;
        BPartsFormPitch pPitcheData = null;
        if (formPitchTBL.FindFromTBL((uint)pPartsData.m_FormThrow, out pPitcheData) == false)
        {
            Debug.LogError("BPartsFormPitchTBL ID Find Error!!, ID : " + pPartsData.m_FormThrow);
            return false;
        }
        newPlayer.SetPlayerPitchMotionTypeList(pPitcheData.PitchmotionList);           

        BPartsFormDefenceTBL formDefenceTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMDEFENCE_TBL) as BPartsFormDefenceTBL;
        BPartsFormDefence pDefenceData = null;
        if (formDefenceTBL.FindFromTBL((uint)pPartsData.m_FormDefence, out pDefenceData) == false)
        {
            Debug.LogError("BPartsFormPitchTBL ID Find Error!!, ID : " + pPartsData.m_FormDefence);
            return false;
        }

        newPlayer.SetPlayerDefenceMotionTypeList(pDefenceData.DefencemotionList);

    
        return true;
    }

    /// <summary>
    /// Creates the body for the player's current AI role, so SetAIRole must run first. Fielders,
    /// the catcher, the pitcher and the batter or runners each use their own builder; any other
    /// role gets the plain player prefab and a logged error.
    /// </summary>
    private static GameObject BuildPlayerBasic(AIPlayer buildPlayer, BPlayerParts bPartsData)
    {
        GameObject playerObj = null;

        AIPLAYER_ROLE role = buildPlayer.GetAIRole();
        switch (role)
        {
            case AIPLAYER_ROLE.eAPR_FBMAN:
            case AIPLAYER_ROLE.eAPR_SBMAN:
            case AIPLAYER_ROLE.eAPR_TBMAN:
            case AIPLAYER_ROLE.eAPR_SSMAN:
            case AIPLAYER_ROLE.eAPR_LFMAN:
            case AIPLAYER_ROLE.eAPR_CFMAN:
            case AIPLAYER_ROLE.eAPR_RFMAN:
                playerObj = CreateDefenderBasic(buildPlayer);
                break;
            case AIPLAYER_ROLE.eAPR_CATCHER:
                playerObj = CreateCatcherBasic();
                break;
            case AIPLAYER_ROLE.eAPR_PITCHER:
                playerObj = CreatePitcherBasic(buildPlayer, bPartsData);
                break;

            case AIPLAYER_ROLE.eAPR_HITTER:
            case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
            case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
            case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
                playerObj = CreateBatterBasic(buildPlayer, bPartsData);
                break;
            default:
                playerObj = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Player", g_PlayerPrefab));
                Debug.LogError(" BuildPlayerBasic Error!!");
                break;
        }

        // 쉐이더의 실시간 컬러 변경이 가능하게 세팅하는 부분 시작
        Renderer[] all_r = playerObj.GetComponentsInChildren<SkinnedMeshRenderer>();
        // For each skinned mesh material, a scene GameObject named exactly like the material's
        // shader is looked up, and the shader on that object's UIButton renderer replaces the
        // material's shader. GameObject.Find returns only active objects, so without such an
        // object the warning is logged and the material keeps its shader. Reading materials gives
        // this renderer its own material instances, so other objects sharing the asset are not
        // changed.
        for(int i = 0; i < all_r.Length; ++i)
        {
            for(int j = 0; j < all_r[i].materials.Length; ++j)
            {
                string shader_name = all_r[i].materials[j].shader.name;
                GameObject ui_button = GameObject.Find(shader_name);
                if(ui_button != null)
                {
                    Shader temp_shader = ui_button.GetComponent<UIButton>().renderer.sharedMaterial.shader;
                    if(temp_shader != null)
                    {
                        all_r[i].materials[j].shader = temp_shader;
                    }
                    else
                    {
                        Debug.LogWarning("unable to find shader : " + shader_name);
                    }                
                }
                else
                {
                    Debug.LogWarning("unable to find shader obj : " + shader_name);                
                }
            }
        }
        // 쉐이더의 실시간 컬러 변경이 가능하게 세팅하는 부분 끝

        return playerObj;
    }

    /// <summary>
    /// Works out the form IDs for a card without building anything. All three outputs start at 0,
    /// so a missing parts row leaves every form at 0. A card in the catcher defence position gets
    /// PDM_DEFENDER_0 as its defence form. Special batting and throwing forms are kept as they are;
    /// standard ones are replaced by the form that matches the card's hand.
    /// </summary>
    private static void GetPlayerFormData(PlayerCard card, BPlayerCardBaseInfo baseInfo, out uint formHit, out uint formPitch, out uint formDef)
    {
        formHit = 0;
        formPitch = 0;
        formDef = 0;

        BPlayerPartsTBL partsTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
        BPlayerParts partsTBLData = null;
        if (partsTBL.FindFromTBL(baseInfo.GetPartsID(), out partsTBLData) == false)
        {
            Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + baseInfo.GetPartsID());
            return;
        }

        formDef = (uint)partsTBLData.m_FormDefence;
        if (card.GetDefensePosition() == (byte)BPLAYER_DEF_POSITION.eBPDP_CATCHER)
        {
            formDef = (uint)PARTS_DEFENCE_MOTION_INDEX.PDM_DEFENDER_0;
        }

        if (partsTBLData.m_FormHit > (int)PARTS_BATTER_MOTION_INDEX.ePBM_BTR_LH_HIT)
        {
            formHit = (uint)partsTBLData.m_FormHit;
        }
        else
        {
            // Only the eBPH_RTRH and eBPH_LTRH hands get the right-hand batting form; the left and
            // switch values all get the left-hand form. A hand not listed leaves formHit at 0.
            switch (baseInfo.GetHand())
            {
                case BPLAYER_HAND.eBPH_RTRH:
                case BPLAYER_HAND.eBPH_LTRH:
                    formHit = (uint)PARTS_BATTER_MOTION_INDEX.ePBM_BTR_RH_HIT;
                    break;
                case BPLAYER_HAND.eBPH_RTLH:
                case BPLAYER_HAND.eBPH_LTLH:
                case BPLAYER_HAND.eBPH_RTBH:
                case BPLAYER_HAND.eBPH_LTBH:
                    formHit = (uint)PARTS_BATTER_MOTION_INDEX.ePBM_BTR_LH_HIT;
                    break;
            }
        }

        if (partsTBLData.m_FormThrow > (int)PARTS_PLATCHER_MOTION_INDEX.ePPM_P_LP_UNDER)
        {
            formPitch = (uint)partsTBLData.m_FormThrow;
        }
        else
        {
            // Each standard pitcher hand maps to its own throwing form; a value not listed leaves
            // formPitch at 0.
            switch (baseInfo.GetPitcherHand())
            {
                case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:
                    formPitch = (uint)PARTS_PLATCHER_MOTION_INDEX.ePPM_P_RP_OVERHAND;
                    break;
                case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:
                    formPitch = (uint)PARTS_PLATCHER_MOTION_INDEX.ePPM_P_RP_SIDE;
                    break;
                case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:
                    formPitch = (uint)PARTS_PLATCHER_MOTION_INDEX.ePPM_P_RP_UNDER;
                    break;
                case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:
                    formPitch = (uint)PARTS_PLATCHER_MOTION_INDEX.ePPM_P_LP_OVERHAND;
                    break;
                case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:
                    formPitch = (uint)PARTS_PLATCHER_MOTION_INDEX.ePPM_P_LP_SIDE;
                    break;
                case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:
                    formPitch = (uint)PARTS_PLATCHER_MOTION_INDEX.ePPM_P_LP_UNDER;
                    break;
            }
        }
    }

    // 선수에 따른 Border값을 Argement로 넘겨주게 변경되어야 한다.
    public static AIPlayer CreateAIPlayer(AIPlayerManager aiManager, uint uniformID, BPlayerCardBaseInfo baseInfo, AIPLAYER_ROLE role)          // 수비수
    {
        // Full build of a fielded AI player with a body, in a fixed order. Manager and card come
        // first, then the parts row and motion lists, then the role, which BuildPlayerBasic
        // switches on. After that come the body, linker, equipment, scale and dynamic state, and
        // last the LinkData back-reference from the body to the player. Any missing table row
        // returns null; a uniform miss does so after the body has been built.
        AIPlayer pPlayer = new AIPlayer();
        pPlayer.SetAIManager(aiManager);

        pPlayer.SetCardBaseInfo(baseInfo);

        BPlayerPartsTBL partsTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
        BPlayerParts partsTBLData = null;
        if (partsTBL.FindFromTBL(baseInfo.GetPartsID(), out partsTBLData) == false)
        {
            Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + baseInfo.GetPartsID());
            return null;
        }

        if (ApplyFormData(pPlayer, partsTBLData) == false)
        {
            return null;
        }

        pPlayer.SetAIRole(role);
        GameObject playerObj = BuildPlayerBasic(pPlayer, partsTBLData);


        playerObj.name = role.ToString();

        pPlayer.SetGameObject(playerObj);
        pPlayer.SetAIRole(role);

        BipedLinker linker = playerObj.GetComponent<BipedLinker>();
        linker.Initialize();
        // The name tag is coloured by card kind, and both the name card and the attribute card
        // start hidden.
        linker.SetNameText(baseInfo.GetName(), Utility.GetPlayerCardKindColor((PLAYERCARD_KIND)baseInfo.GetKind()));
        linker.ActiveNameCard(false);
        linker.ActiveAttrCard(false);
        pPlayer.SetBipedLinker(linker);
        pPlayer.SetRotator(playerObj.GetComponent<Rotator>());
        pPlayer.SetMotionEvent(playerObj.GetComponent<MotionEvent>());


        BplayerTeamUniformTBL tblUniform = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
        BPlayerTeamUniform uniformData = null;
        if (tblUniform.FindFromTBL(uniformID, out uniformData) == false)
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + uniformID);
            return null;
        }

        if (role == AIPLAYER_ROLE.eAPR_HITTER)
        {
            pPlayer.BuildEquip(uniformData, PLAYER_EQUIP_TYPE.ePET_ATTACKER);
        }
        else if (role == AIPLAYER_ROLE.eAPR_CATCHER)
        {
            pPlayer.BuildEquip(uniformData, PLAYER_EQUIP_TYPE.ePET_CATCHER);
        }
        else
        {
            pPlayer.BuildEquip(uniformData, PLAYER_EQUIP_TYPE.ePET_DEFENDER);
        }

        if (partsTBLData.m_BodyType > 0)
        {
            linker.LoadScaleData(partsTBLData.m_BodyType);
            linker.ActiveScaleData();
        }

        pPlayer.ApplyDynamicState();

        // The back-reference lets code that holds only the GameObject reach this AIPlayer.
        LinkData data = playerObj.GetComponent<LinkData>();
        data.SetAIPlayer(pPlayer);

        return pPlayer;
    }

    // 수비용
    public static AIPlayer CreateAIPlayer(uint uniformID, PlayerCard playerCard, BPlayerCardBaseInfo baseInfo)
    {
        // Data-only build from a card; no GameObject is made. Form IDs come from
        // GetPlayerFormData, so they follow the card's hands and defence position rather than the
        // raw parts row. Each missing form row returns null.
        AIPlayer pPlayer = new AIPlayer();
        pPlayer.SetCardBaseInfo(baseInfo);

        uint formHit, formPitch, formDef;
        GetPlayerFormData(playerCard, baseInfo, out formHit, out formPitch, out formDef);

         var formHitTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL) as BPartsFormHitTBL;
        BPartsFormHit pHitData = null;
        if (formHitTBL.FindFromTBL(formHit, out pHitData) == false)
        {
            Debug.LogError("BPartsFormHitTBL ID Find Error!!, ID : " + formHit);
            return null;
        }
        pPlayer.SetPlayerHitMotionTypeList(pHitData.HitmotionList);


        var formPitchTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL) as BPartsFormPitchTBL;
        BPartsFormPitch pPitcheData = null;
        if (formPitchTBL.FindFromTBL(formPitch, out pPitcheData) == false)
        {
            Debug.LogError("BPartsFormPitchTBL ID Find Error!!, ID : " + formPitch);
            return null;
        }
        pPlayer.SetPlayerPitchMotionTypeList(pPitcheData.PitchmotionList);


        var formDefenceTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMDEFENCE_TBL) as BPartsFormDefenceTBL;
        BPartsFormDefence pDefenceData = null;
        if (formDefenceTBL.FindFromTBL((uint)formDef, out pDefenceData) == false)
        {
            Debug.LogError("BPartsFormPitchTBL ID Find Error!!, ID : " + formDef);
            return null;
        }
        pPlayer.SetPlayerDefenceMotionTypeList(pDefenceData.DefencemotionList);

        

        return pPlayer;
    }

    // 타자, 주자
    public static AIPlayer CreateAIPlayer(uint uniformID, BPlayerCardBaseInfo baseInfo)             // 타자
    {
        // Data-only build that takes the hit, throw and defence forms straight from the parts row,
        // with no hand or position adjustment and no GameObject.
        AIPlayer pPlayer = new AIPlayer();
        pPlayer.SetCardBaseInfo(baseInfo);
        
        BPlayerPartsTBL partsTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
        BPlayerParts partsTBLData = null;
        if (partsTBL.FindFromTBL(baseInfo.GetPartsID(), out partsTBLData) == false)
        {
            Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + baseInfo.GetPartsID());
            return null;
        }

        var formHitTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL) as BPartsFormHitTBL;
        BPartsFormHit pHitData = null;
        if (formHitTBL.FindFromTBL((uint)partsTBLData.m_FormHit, out pHitData) == false)
        {
            Debug.LogError("BPartsFormHitTBL ID Find Error!!, ID : " + partsTBLData.m_FormHit);
            return null;
        }
        pPlayer.SetPlayerHitMotionTypeList(pHitData.HitmotionList);


        var formPitchTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL) as BPartsFormPitchTBL;
        BPartsFormPitch pPitcheData = null;
        if (formPitchTBL.FindFromTBL((uint)partsTBLData.m_FormThrow, out pPitcheData) == false)
        {
            Debug.LogError("BPartsFormPitchTBL ID Find Error!!, ID : " + partsTBLData.m_FormThrow);
            return null;
        }
        pPlayer.SetPlayerPitchMotionTypeList(pPitcheData.PitchmotionList);

        var formDefenceTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMDEFENCE_TBL) as BPartsFormDefenceTBL;
        BPartsFormDefence pDefenceData = null;
        if (formDefenceTBL.FindFromTBL((uint)partsTBLData.m_FormDefence, out pDefenceData) == false)
        {
            Debug.LogError("BPartsFormPitchTBL ID Find Error!!, ID : " + partsTBLData.m_FormDefence);
            return null;
        }

        pPlayer.SetPlayerDefenceMotionTypeList(pDefenceData.DefencemotionList);
        
        return pPlayer;
    }

    public static AIPlayer CreateJudgePlayer(AIPLAYER_ROLE eAIRole)
    {
        // Builds an umpire: the home judge uses prefab A and the three base judges use prefab B.
        // It gets the same shader swap as BuildPlayerBasic and the same linker, rotator, motion
        // event and LinkData setup, but no card, equipment or name text.
        AIPlayer pPlayer = new AIPlayer();
        pPlayer.SetAIRole(eAIRole);

        GameObject playerObj = null;

        switch (eAIRole)
        {
            case AIPLAYER_ROLE.eAPR_JUDGE_HOME:
                playerObj = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Judgment", g_PlayerJudgeAPrefab));
                break;
            case AIPLAYER_ROLE.eAPR_JUDGE_1ST:
            case AIPLAYER_ROLE.eAPR_JUDGE_2ST:
            case AIPLAYER_ROLE.eAPR_JUDGE_3ST:
                playerObj = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Judgment", g_PlayerJudgeBPrefab));
                break;
            default:
                Debug.LogError(" CreateJudgePlayer Error!! , " + eAIRole);
                break;
        }



        // 쉐이더의 실시간 컬러 변경이 가능하게 세팅하는 부분 시작
        Renderer[] all_r = playerObj.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < all_r.Length; ++i)
        {
            for (int j = 0; j < all_r[i].materials.Length; ++j)
            {
                string shader_name = all_r[i].materials[j].shader.name;
                GameObject ui_button = GameObject.Find(shader_name);
                if (ui_button != null)
                {
                    Shader temp_shader = ui_button.GetComponent<UIButton>().renderer.sharedMaterial.shader;
                    if (temp_shader != null)
                    {
                        all_r[i].materials[j].shader = temp_shader;
                    }
                    else
                    {
                        Debug.LogWarning("unable to find shader : " + shader_name);
                    }
                }
                else
                {
                    Debug.LogWarning("unable to find shader obj : " + shader_name);
                }
            }
        }
        // 쉐이더의 실시간 컬러 변경이 가능하게 세팅하는 부분 끝

        pPlayer.SetGameObject(playerObj);

        BipedLinker linker = playerObj.GetComponent<BipedLinker>();
        linker.Initialize();
        linker.ActiveNameCard(false);
        linker.ActiveAttrCard(false);
        pPlayer.SetBipedLinker(linker);
        pPlayer.SetRotator      (playerObj.GetComponent<Rotator>());
        pPlayer.SetMotionEvent  (playerObj.GetComponent<MotionEvent>());

        LinkData data = playerObj.GetComponent<LinkData>();
        data.SetAIPlayer(pPlayer);

        return pPlayer;
    }

    // 기존 포수 수비입장에서 타석 타자로 전환
    public static void BuildAIPlayer(AIPlayerManager aiManager, AIPlayer aiPlayer, AIPLAYER_ROLE role, uint UniformID)
    {
        // Rebuilds the body of an existing AI player for a new role. The parts row is read first,
        // and a miss returns before anything changes. For the hitter role, Clear runs before the
        // role and manager are set.
        BPlayerPartsTBL partsTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
        BPlayerParts partsTBLData = null;
        if (partsTBL.FindFromTBL(aiPlayer.GetCardBaseInfo().GetPartsID(), out partsTBLData) == false)
        {
            Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + aiPlayer.GetCardBaseInfo().GetPartsID());
            return;
        }

        if (role == AIPLAYER_ROLE.eAPR_HITTER)
        {
            aiPlayer.Clear();
        }

        // Role and manager must be set before BuildPlayerBasic: the role picks the builder, and a
        // switch hitter's side is read from the manager's pitcher.
        aiPlayer.SetAIRole      (role);
        aiPlayer.SetAIManager   (aiManager);

        GameObject playerObj = BuildPlayerBasic(aiPlayer, partsTBLData);
        playerObj.name = role.ToString();
        aiPlayer.SetGameObject(playerObj);

        BipedLinker linker = playerObj.GetComponent<BipedLinker>();
        linker.Initialize();
        linker.SetNameText(aiPlayer.GetCardBaseInfo().GetName(), Utility.GetPlayerCardKindColor((PLAYERCARD_KIND)aiPlayer.GetCardBaseInfo().GetKind()));
        linker.ActiveNameCard(false);
        linker.ActiveAttrCard(false);
        aiPlayer.SetBipedLinker (linker);
        aiPlayer.SetRotator     (playerObj.GetComponent<Rotator>());
        aiPlayer.SetMotionEvent (playerObj.GetComponent<MotionEvent>());

        // The back-reference is set before the uniform lookup, so a uniform miss returns with a
        // linked body that has no equipment built.
        LinkData data = playerObj.GetComponent<LinkData>();
        data.SetAIPlayer(aiPlayer);

        BplayerTeamUniformTBL tblUniform = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
        BPlayerTeamUniform uniformData = null;
        if (tblUniform.FindFromTBL(UniformID, out uniformData) == false)
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + UniformID);
            return;
        }

         if (role == AIPLAYER_ROLE.eAPR_HITTER)
         {
            aiPlayer.BuildEquip(uniformData, PLAYER_EQUIP_TYPE.ePET_ATTACKER);

            // Hitters and runners show their speed in the attribute text; everyone else shows
            // their defence.
            int value = (int)aiPlayer.m_AIPlayerData.CommonSpeed(role);
            string speedText = string.Format("주력{0}", value);
            linker.SetAttrText(speedText);

             // For the hitter, personal equipment is switched off and then on again right after
             // BuildEquip; runners leave it off.
             aiPlayer.ActivePersonalEquip(false);
             aiPlayer.ActivePersonalEquip(true);
         }
         else if (role == AIPLAYER_ROLE.eAPR_CATCHER)
         {
            aiPlayer.BuildEquip(uniformData, PLAYER_EQUIP_TYPE.ePET_CATCHER);

            int value = (int)aiPlayer.m_AIPlayerData.CommonDefence();
            string defText = string.Format("수비{0}", value);
            linker.SetAttrText(defText);
         }
         else if (role == AIPLAYER_ROLE.eAPR_1ST_RUNNER || role == AIPLAYER_ROLE.eAPR_2ST_RUNNER || role == AIPLAYER_ROLE.eAPR_3ST_RUNNER)
         {
            aiPlayer.BuildEquip(uniformData, PLAYER_EQUIP_TYPE.ePET_ATTACKER);
            aiPlayer.ActivePersonalEquip(false);

            int value = (int)aiPlayer.m_AIPlayerData.CommonSpeed(role);
            string speedText = string.Format("주력{0}", value);
            linker.SetAttrText(speedText);
         }
         else
         {
            aiPlayer.BuildEquip(uniformData, PLAYER_EQUIP_TYPE.ePET_DEFENDER);

            int value = (int)aiPlayer.m_AIPlayerData.CommonDefence();
            string defText = string.Format("수비{0}", value);
            linker.SetAttrText(defText);
         }
          
        if (partsTBLData.m_BodyType > 0)
        {
            linker.LoadScaleData(partsTBLData.m_BodyType);
            linker.ActiveScaleData();
        }
    }

    // 픽업까지의 시간을 구한다. 
    public static AIPlayer FindNearestPickBall(FindPlayerElement[] findPlayerList, AIPlayer[] playerList)
    {
        // Fills findPlayerList from index 0, one entry per player, storing the CalcReachDist
        // distance to the ball's position at its current live time in fTime; the smallest value
        // wins. findPlayerList needs at least as many entries as playerList. FindMinElement reads
        // the whole array, so entries past the ones written here must not hold stale players.
        BallPhysics3 physic = GlobalData.GetBallPhysic();
        float dist = 0.0f;
        int index = 0;
        
        for (int i=0; (i < playerList.Length); ++i)
        {
            dist = playerList[i].CalcReachDist(physic.GetPosition(physic.GetLiveTime()));
            findPlayerList[index].fTime     = dist;
            findPlayerList[index].aiPlayer  = playerList[i];
            ++index;
        }

        return FindMinElement(findPlayerList).aiPlayer;
    }

    // 중앙 낫볼중 가장 가까운 자
    public static AIPlayer FindPossible2MiddleCatchGroundBall(FindPlayerElement[] findPlayerList, AIPlayer[] playerList, AIPlayer aiExPlayer)
    {
        // Only infielders that are neither pitcher nor catcher, other than aiExPlayer, and that
        // pass CheckPossibleMiddleGroundCatch are listed, with the time it reports. If none
        // qualify, the result comes from the untouched entries, which is null for a cleared list.
        int index = 0;
        float fTime = 0.0f;
        for (int i = 0; (i < playerList.Length); ++i)
        {
            if ((playerList[i].IsInFielder() == true) &&
                  (playerList[i].GetAIRole() != AIPLAYER_ROLE.eAPR_PITCHER) &&
                  (playerList[i].GetAIRole() != AIPLAYER_ROLE.eAPR_CATCHER) )
            {
                if ((aiExPlayer != playerList[i]) && (playerList[i].CheckPossibleMiddleGroundCatch(out fTime) == true))
                {
                    findPlayerList[index].fTime = fTime;
                    findPlayerList[index].aiPlayer = playerList[i];
                    ++index;
                }
            }
        }

        return FindMinElement(findPlayerList).aiPlayer;
    }

    // 뒤에 핸드링해주는 곳에서 선수가 가는 목표지점이 이미 있기 때문에 2차로 간단하게 찾는다.
    public static AIPlayer FindPossible2CatchGroundBall(FindPlayerElement[] findPlayerList, AIPlayer[] playerList, AIPlayer aiExPlayer)
    {
        // Any player except aiExPlayer for which CheckGroundCatchPossible2 succeeds is ranked by
        // the time that check reports.
        Vector3 vCatchPos   = Vector3.zero;    // 가장 가깝게 캐치할 곳
        int index           = 0;
        float fTime = 0.0f;
        for (int i = 0; (i < playerList.Length); ++i)
        {
            if ((aiExPlayer != playerList[i]) && (playerList[i].CheckGroundCatchPossible2(out vCatchPos, out fTime) == true))
            {
                findPlayerList[index].fTime = fTime;
                findPlayerList[index].aiPlayer = playerList[i];
                ++index;
            }
        }

        return FindMinElement(findPlayerList).aiPlayer;
    }

    // 타자에게 직선상에 내리 꽂히는 공은 없다. 항상 약간의 리프팅이 있기때문에...
    // 해서 타자는 제외하고 찾는다.
    public static AIPlayer FindNeareastPlayer(AIPlayer[] playerList)
    {
        // Nearest player to the ball's first ground impact, counting only players whose z is
        // beyond that impact's z. Starting at 1000 means a player farther away than that is never
        // chosen, and null comes back when no player qualifies.
        float dist = 1000.0f;
        BallPhysics3 physic = GlobalData.GetSMHitBall().GetComponent<BallPhysics3>();
        Vector3 hittedPos = physic.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
        Vector3 v3Temp  = Vector3.zero;
        AIPlayer aiPlayer       = null;
        for (int i = 0; (i < playerList.Length); ++i)
        {
            v3Temp  = playerList[i].GetGameObject().transform.position;
            if (v3Temp.z > hittedPos.z)
            {
                float temp = Vector3.Distance(playerList[i].GetGameObject().transform.position, hittedPos);
                if (dist > temp)
                {
                    dist = temp;
                    aiPlayer = playerList[i];
                }
            }
        }
        return aiPlayer;
    }

    // 최고값을 찾는다. 
    public static FindPlayerElement FindMaxElement(FindPlayerElement[] findPlayerList)
    {
        // Largest fTime among entries that have a player. Starting at 0 with a strict comparison
        // means entries of 0 or less are never picked and ties keep the earliest entry; if none is
        // picked, aiPlayer stays null.
        FindPlayerElement element = new FindPlayerElement();
        element.fTime = 0.0f;
        element.aiPlayer = null;
        for (int i = 0; (i < findPlayerList.Length); ++i)
        {
            if ((findPlayerList[i].aiPlayer != null) && (element.fTime < findPlayerList[i].fTime))
            {
                element.fTime       = findPlayerList[i].fTime;
                element.aiPlayer    = findPlayerList[i].aiPlayer;
            }
        }

        return element;
    }

    // 최소값을 찾는다.
    public static FindPlayerElement FindMinElement(FindPlayerElement[] findPlayerList)
    {
        // Smallest fTime among entries that have a player. It starts from 10000000 with a strict
        // comparison, so ties keep the earliest entry and times at or above the start are ignored.
        // All the find methods above rank through this one.
        FindPlayerElement element = new FindPlayerElement();
        element.fTime       = 10000000.0f;
        element.aiPlayer    = null;
        for (int i = 0; (i < findPlayerList.Length); ++i)
        {
            if ((findPlayerList[i].aiPlayer != null) && (element.fTime > findPlayerList[i].fTime))
            {
                element.fTime       = findPlayerList[i].fTime;
                element.aiPlayer    = findPlayerList[i].aiPlayer;
            }
        }
        return element;
    }

    public static void FindPossible2MiddleCatchPlayer(FindPlayerElement[] findPlayerList, FindPlayerElement[] findHPlayerList, AIPlayer[] playerList, out AIPlayer rAIPlayer, out AIPlayer hAIPlayer)
    {
        // Sorts every player except the catcher and pitcher by CheckPossible2MiddleCatch.
        // eMCT_POSSIBLE goes to findPlayerList and eMCT_NEAREAST to findHPlayerList, each with its
        // own write index; other results leave the player out. The quickest of each list is
        // returned through rAIPlayer and hAIPlayer.
        float fTime                 = 0.0f;
        int rIndex                  = 0;
        int hIndex                  = 0;

        hAIPlayer                   = null;
        MIDDLE_CATCH_TYPE ret       = MIDDLE_CATCH_TYPE.eMCT_NONE;

        for (int i = 0; (i < playerList.Length); ++i)
        {
            if ((playerList[i].GetAIRole() != AIPLAYER_ROLE.eAPR_CATCHER) &&
                (playerList[i].GetAIRole() != AIPLAYER_ROLE.eAPR_PITCHER))
            {
                ret = playerList[i].CheckPossible2MiddleCatch(out fTime);
                if (ret == MIDDLE_CATCH_TYPE.eMCT_POSSIBLE)
                {
                    findPlayerList[rIndex].fTime    = fTime;
                    findPlayerList[rIndex].aiPlayer = playerList[i];
                    ++rIndex;

                }
                else if (ret == MIDDLE_CATCH_TYPE.eMCT_NEAREAST)
                {
                    findHPlayerList[hIndex].fTime       = fTime;
                    findHPlayerList[hIndex].aiPlayer    = playerList[i];
                    ++hIndex;
                }
            }
        }

        FindPlayerElement element = FindMinElement(findPlayerList);
        rAIPlayer                 = element.aiPlayer;

        element     = FindMinElement(findHPlayerList);
        hAIPlayer   = element.aiPlayer;
    }

	// 내야 타구 캐치가능?
    public static AIPlayer FindPossible2FlyCatchPlayer(FindPlayerElement[] findPlayerList, AIPlayer[] playerList)
    {
        // Every player for which CheckPossibleFlyCatch succeeds is ranked by the time it reports.
        int index           = 0;
        float fTime         = 0.0f;
        for (int i = 0; (i < playerList.Length); ++i)
        {
            if (playerList[i].CheckPossibleFlyCatch(out fTime) == true)
            {
                findPlayerList[index].fTime     = fTime;
                findPlayerList[index].aiPlayer  = playerList[i];
                ++index;
            }
        }

        return FindMinElement(findPlayerList).aiPlayer;
    }

    // 중앙 글러브 캐치
    public static AIPlayer FindPossible2MiddleGroudCatchPlayer(FindPlayerElement[] findPlayerList, AIPlayer[] playerList)
    {
        // Like FindPossible2MiddleCatchGroundBall, but over every player, with no role filter and
        // no excluded player.
        int index       = 0;
        float fTime     = 0.0f;
        for (int i = 0; (i < playerList.Length); ++i)
        {
            if (playerList[i].CheckPossibleMiddleGroundCatch(out fTime) == true)
            {
                findPlayerList[index].fTime     = fTime;
                findPlayerList[index].aiPlayer  = playerList[i];
                ++index;
            }
        }
        return FindMinElement(findPlayerList).aiPlayer;
    }


    /// <summary>
    /// Accepts body, pants, face, undershirt, shoes and both armbands; every other slot, listed or
    /// not, returns false.
    /// </summary>
    public static bool CheckCatcherItem(ITEM_EQUIP iEquip)
    {
        switch (iEquip)
        {
            case ITEM_EQUIP.eIE_BODY:
                return true;
            case ITEM_EQUIP.eIE_PANTS:
                return true;
            case ITEM_EQUIP.eIE_FACE:
                return true;
            case ITEM_EQUIP.eIE_UNDER_SHIRTS:
                return true;
            case ITEM_EQUIP.eIE_GLOVE_L:
                return false;
            case ITEM_EQUIP.eIE_GLOVE_R:
                return false;
            case ITEM_EQUIP.eIE_SHOSE:
                return true;
            case ITEM_EQUIP.eIE_GUARD_FOOT_L:
                return false;
            case ITEM_EQUIP.eIE_GUARD_FOOT_R:
                return false;
            case ITEM_EQUIP.eIE_CAP:
                return false;
            case ITEM_EQUIP.eIE_ARM_L:
                return false;
            case ITEM_EQUIP.eIE_ARM_R:
                return false;
            case ITEM_EQUIP.eIE_GOGGLE:
                return false;
            case ITEM_EQUIP.eIE_ARMBAND_L:
                return true;
            case ITEM_EQUIP.eIE_ARMBAND_R:
                return true;
            case ITEM_EQUIP.eIE_BAT_L:
                return false;
            case ITEM_EQUIP.eIE_BAT_R:
                return false;
            default:
                return false;
        }
    }

    /// <summary>
    /// Accepts every listed slot; only values outside the switch return false.
    /// </summary>
    public static bool CheckAttackerItem(ITEM_EQUIP iEquip)
    {
        switch (iEquip)
        {
            case ITEM_EQUIP.eIE_BODY:
                return true;
            case ITEM_EQUIP.eIE_PANTS:
                return true;
            case ITEM_EQUIP.eIE_FACE:
                return true;
            case ITEM_EQUIP.eIE_UNDER_SHIRTS:
                return true;
            case ITEM_EQUIP.eIE_GLOVE_L:
                return true;
            case ITEM_EQUIP.eIE_GLOVE_R:
                return true;
            case ITEM_EQUIP.eIE_SHOSE:
                return true;
            case ITEM_EQUIP.eIE_GUARD_FOOT_L:
                return true;
            case ITEM_EQUIP.eIE_GUARD_FOOT_R:
                return true;
            case ITEM_EQUIP.eIE_CAP:
                return true;
            case ITEM_EQUIP.eIE_ARM_L:
                return true;
            case ITEM_EQUIP.eIE_ARM_R:
                return true;
            case ITEM_EQUIP.eIE_GOGGLE:
                return true;
            case ITEM_EQUIP.eIE_ARMBAND_L:
                return true;
            case ITEM_EQUIP.eIE_ARMBAND_R:
                return true;
            case ITEM_EQUIP.eIE_BAT_L:
                return true;
            case ITEM_EQUIP.eIE_BAT_R:
                return true;
            default:
                return false;
        }
    }
    /// <summary>
    /// Accepts the listed slots except both foot guards, both armbands and both bats.
    /// </summary>
    public static bool CheckDefenderItem(ITEM_EQUIP iEquip)
    {
        switch (iEquip)
        {
            case ITEM_EQUIP.eIE_BODY:
                return true;
            case ITEM_EQUIP.eIE_PANTS:
                return true;
            case ITEM_EQUIP.eIE_FACE:
                return true;
            case ITEM_EQUIP.eIE_UNDER_SHIRTS:
                return true;
            case ITEM_EQUIP.eIE_GLOVE_L:
                return true;
            case ITEM_EQUIP.eIE_GLOVE_R:
                return true;
            case ITEM_EQUIP.eIE_SHOSE:
                return true;
            case ITEM_EQUIP.eIE_GUARD_FOOT_L:
                return false;
            case ITEM_EQUIP.eIE_GUARD_FOOT_R:
                return false;
            case ITEM_EQUIP.eIE_CAP:
                return true;
            case ITEM_EQUIP.eIE_ARM_L:
                return true;
            case ITEM_EQUIP.eIE_ARM_R:
                return true;
            case ITEM_EQUIP.eIE_GOGGLE:
                return true;
            case ITEM_EQUIP.eIE_ARMBAND_L:
                return false;
            case ITEM_EQUIP.eIE_ARMBAND_R:
                return false;
            case ITEM_EQUIP.eIE_BAT_L:
                return false;
            case ITEM_EQUIP.eIE_BAT_R:
                return false;
            default:
                return false;
        }
    }

    // 계산 룰
    private static float CalcBallSpeedApplyStrengthValue(AIPlayer aiPlayer)
    {
        // Same stamina bands as CalcPitchTime, but returning the eRD_BALLSPEED_STRENGTH values.
        // CalcBallSpeed multiplies the speed by the result and subtracts it, so each value acts as
        // the share of speed lost.
        float fCurStrengthRate = aiPlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();

        // 인간은 70%이상이 기준이다.
        if (fCurStrengthRate < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND))
        {
            fCurStrengthRate = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLSPEED_STRENGTH_3RD);
            return fCurStrengthRate;
        }
        
        // 정상은 80%~70%
        if (fCurStrengthRate < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST))
        {
            fCurStrengthRate = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLSPEED_STRENGTH_2ND);
            return fCurStrengthRate;
        }
        
        // 천하무적 80%이상
        fCurStrengthRate = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLSPEED_STRENGTH_1ST);
        return fCurStrengthRate;
    }

    private static float CalcBallSpeedApplyReleaseTime(BPLAYER_PITCH_RELEASE pitcherRelease)
    {
        // Share of speed lost for each release grade; any other value gives 0, meaning no loss.
        switch (pitcherRelease)
        {
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
                return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLSPEED_RELEASE_BAD);

            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
                return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLSPEED_RELEASE_NORMAL);

            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
                return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLSPEED_RELEASE_GOOD);

            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
                return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLSPEED_RELEASE_PERFECT);
        }
        return 0.0f;
    }

    private static float CalcBallQualityApplyReleaseTime(BPLAYER_PITCH_RELEASE pitcherRelease)
    {
        // Share of ball quality lost for each release grade, used the same way by CalcBallQuality;
        // any other value gives 0.
        switch (pitcherRelease)
        {
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
                return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_RELEASE_BAD);

            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
                return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_RELEASE_NORMAL);

            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
                return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_RELEASE_GOOD);

            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
                return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_RELEASE_PERFECT);
        }
        return 0.0f;
    }

    private static float CalcBallQualityApplyStrengthValue(AIPlayer aiPlayer)
    {
        // Same stamina bands with the ball-quality values; CalcPitchTime returns exactly these
        // values too.
        float fCurStrengthRate = aiPlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();

        // 인간은 70%이상이 기준이다.
        if (fCurStrengthRate < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND))
        {
            fCurStrengthRate = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_3RD);
            return fCurStrengthRate;
        }

        // 정상은 80%~70%
        if (fCurStrengthRate < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST))
        {
            fCurStrengthRate = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_2ND);
            return fCurStrengthRate;
        }

        // 천하무적 80%이상
        fCurStrengthRate = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_1ST);
        return fCurStrengthRate;
    }

    public static float GetBallTypeSate(AISimulationPlayer playerData, int ballTypeID)
    {
        // Value of the pitch slot whose type equals ballTypeID; the first match wins. 0 comes back
        // when no slot carries that type, and CalcBallQuality then turns it into (0 - 40) / 60.
        for (BPLAYER_STATPICTH type = BPLAYER_STATPICTH.eBPSP_PITCH1; type < BPLAYER_STATPICTH.eBPSP_PITCH_MAX; ++type)
        {
            if (ballTypeID == playerData.GetPlayerCardBaseInfo().GetPitcherPitchType((BPLAYER_PITCH)type))
            {
                return playerData.PitcherPitchValue((BPLAYER_PITCH)type);
            }
        }

        return 0.0f;
    }

    public static float GetBallTypeSate(BPlayerCardBaseInfo playerData, int ballTypeID)
    {
        // Same search on a card base info, reading GetPitcherPitchValue instead of
        // PitcherPitchValue.
        for (BPLAYER_STATPICTH type = BPLAYER_STATPICTH.eBPSP_PITCH1; type < BPLAYER_STATPICTH.eBPSP_PITCH_MAX; ++type)
        {
            if (ballTypeID == playerData.GetPitcherPitchType((BPLAYER_PITCH)type))
            {
                return playerData.GetPitcherPitchValue((BPLAYER_PITCH)type);
            }
        }

        return 0.0f;
    }

    public static void GetPitcherPitchTurnAndCount(AISimulationPlayer playerData, int ballTypeID, out byte turn, out byte count)
    {
        // Both outputs start at 0 and are written by each matching slot. The loop does not stop at
        // a match, so a later slot with the same type overwrites an earlier one.
        turn = 0;
        count = 0;
        for (BPLAYER_STATPICTH type = BPLAYER_STATPICTH.eBPSP_PITCH1; type < BPLAYER_STATPICTH.eBPSP_PITCH_MAX; ++type)
        {
            if (ballTypeID == playerData.GetPlayerCardBaseInfo().GetPitcherPitchType((BPLAYER_PITCH)type))
            {
                playerData.GetPlayerCardBaseInfo().GetPitcherPitchTurnAndCount((BPLAYER_PITCH)type, out turn, out count);
            }
        }
    }

    /// <summary>
    /// Grades a release from the pitch value and stamina. A pitch value below the first divider is
    /// PERFECT, and below the second it is GOOD, checked in that order. Otherwise, stamina above
    /// eRD_STRENGTH_DIVIDE_1ST gives NORMAL; below that, a 0..1 roll turns NORMAL into BAD with the
    /// STRENGTH2ND chance above eRD_STRENGTH_DIVIDE_2ND and the STRENGTH3RD chance otherwise.
    /// Stamina uses strict greater-than, so a rate exactly on a divider drops to the lower band,
    /// the opposite of CalcPitchTime.
    /// </summary>
    public static BPLAYER_PITCH_RELEASE CalcPitchRelease(float fCurStrengthRate, float fPitchValue)
    {
        // 릴리즈 1단계 (PERFECT) (상태표값 40이하일때) -----정지상태에서도 퍼펙트가 나오지만 한개 정도는 무시하도록 한다.
        if (fPitchValue < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_1ST))
            return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;

        // 릴리즈 2단계 (GOOD) (상태표값 60이하일때)
        if (fPitchValue < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_2ND))
            return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;

        // 릴리즈 3단계 (체력 80%이상)
        if (fCurStrengthRate > GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST))
            return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;

        // The roll is drawn only when the first three tests fail.
        float randValue = UnityEngine.Random.Range(0.0f, 1.0f);

        // 릴리즈 4단계 (체력 60%이상)
        if (fCurStrengthRate > GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND))
        {
            if (randValue < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_NORMAL_STRENGTH2ND_BAD_PER))
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
            return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
        }

        // 릴리즈 5단계 (체력 40%)
        if (randValue < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_NORMAL_STRENGTH3RD_BAD_PER))
            return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
        return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
    }

    /// <summary>
    /// Ball speed for a pitch. The pitcher speed stat, clamped to 40..100 by Mathf.Lerp, picks a
    /// raw speed between the ball's min and max. The release and stamina shares are both taken from
    /// that raw value, so the result is raw * (1 - release - stamina). fThrowPower is that speed as
    /// a share of eGC_THROWBALL_SPEED_MAX, times eGC_PITCHER_THROW_POWER_MAX.
    /// </summary>
    public static float CalcBallSpeed(AIPlayer aiPlayer, BALLDATA ballData, float fPSpeed, BPLAYER_PITCH_RELEASE pitcherRelease, out float fThrowPower)
    {
        // normalize
        float fRange     = (fPSpeed - 40.0f) / 60.0f;
        float speedDelta = Mathf.Lerp(ballData.fMinSpeed, ballData.fMaxSpeed, fRange);

        // 릴리즈 시간대에 의한 영향
        float ReleaseEffect = speedDelta * CalcBallSpeedApplyReleaseTime(pitcherRelease);
        float StrengthEffect = speedDelta * CalcBallSpeedApplyStrengthValue(aiPlayer);

        speedDelta -= ReleaseEffect;
        speedDelta -= StrengthEffect;

        fThrowPower         = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_PITCHER_THROW_POWER_MAX) * 
                              speedDelta / 
                              GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROWBALL_SPEED_MAX);

        // The speed becomes fViewAngle through a per-view ratio. The batter-view play scene and
        // any non-play manager use fHitViewThrowRatio; other play scene types use
        // fThrowViewThrowRatio.
        float fViewAngle  = 0.0f;

        MonoBehaviourExtend mb = GlobalData.GetGameManager();
        if (mb.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER)
        {
            HDLSceneManager hdlScene = (HDLSceneManager)mb;
                                if (hdlScene.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
            {
                fViewAngle = (float)speedDelta / ballData.fHitViewThrowRatio;
            }
            else
            {
                fViewAngle = (float)speedDelta / ballData.fThrowViewThrowRatio;
            }

        }
        else
        {
            fViewAngle = (float)speedDelta / ballData.fHitViewThrowRatio;
        }
        // The result is eGC_THROW_DISTANCE * 3600 / fViewAngle, so a distance of 18 with
        // fViewAngle 70 gives about 925.7. A speed of 0 makes fViewAngle 0, and the float division
        // then gives infinity.
        float fBallSpeed    = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE)/(fViewAngle/3600.0f);

        return fBallSpeed;
    }

    /// <summary>
    /// Speed for a card outside play: the same formula with the NORMAL release share and no stamina
    /// term.
    /// </summary>
    public static float CalcBallSpeed(BALLDATA ballData, BPlayerCardBaseInfo playerData, out float fThrowPower)
    {
        float fRange        = ((float)playerData.GetPitcherSpeed() - 40.0f) / 60.0f;
        float speedDelta    = Mathf.Lerp(ballData.fMinSpeed, ballData.fMaxSpeed, fRange);

        float ReleaseEffect = speedDelta * CalcBallSpeedApplyReleaseTime(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL);
        speedDelta -= ReleaseEffect;

        fThrowPower = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_PITCHER_THROW_POWER_MAX) *
                      speedDelta / 
                      GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROWBALL_SPEED_MAX);

        float fViewAngle  = 0.0f;
        MonoBehaviourExtend mb = GlobalData.GetGameManager();
        if (mb.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER)
        {
            HDLSceneManager hdlScene = (HDLSceneManager)mb;
            if (hdlScene.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
            {
                fViewAngle = (float)speedDelta / ballData.fHitViewThrowRatio;
            }
            else
            {
                fViewAngle = (float)speedDelta / ballData.fThrowViewThrowRatio;
            }

        }
        else
        {
            fViewAngle = (float)speedDelta / ballData.fHitViewThrowRatio;
        }
        float fBallSpeed    = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) / (fViewAngle / 3600.0f);

        return fBallSpeed;
    }

    /// <summary>
    /// Ball quality: the pitch slot's value normalised with 40 as 0 and 100 as 1, without clamping,
    /// minus the stamina and release shares of that same value. A value of 70 with shares of 0.1
    /// and 0.2 gives 0.5 * (1 - 0.3) = 0.35; values under 40 give a negative quality.
    /// </summary>
    public static float CalcBallQuality(AIPlayer aiPlayer, AISimulationPlayer playerData, BPLAYER_PITCH_RELEASE pitcherRelease, int ballTypeID)
    {
        float changeValue = (GetBallTypeSate(playerData, ballTypeID) - 40.0f) / 60.0f;

        float StrengthEffect    = changeValue * CalcBallQualityApplyStrengthValue(aiPlayer);
        float ReleaseEffect     = changeValue * CalcBallQualityApplyReleaseTime(pitcherRelease);
        
        changeValue             -= StrengthEffect;
        changeValue             -= ReleaseEffect;

        return changeValue;
    }

    /// <summary>
    /// Card-only version: the NORMAL release share and no stamina term.
    /// </summary>
    public static float CalcBallQuality(BPlayerCardBaseInfo playerData, int ballTypeID)
    {
        float changeValue = (GetBallTypeSate(playerData, ballTypeID) - 40.0f) / 60.0f;

        float ReleaseEffect = changeValue * CalcBallQualityApplyReleaseTime(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL);

        changeValue -= ReleaseEffect;

        return changeValue;

    }


    /// <summary>
    /// Centre of the strike zone: x 0 and y halfway up the zone. BatterAI_GetGuessPosition and
    /// CalcCatcherMotionType use the same centre for their rows.
    /// </summary>
    public static Vector2 GetStrikeZoneCenter()
    {
        float fYWidth = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
        float fYHeight = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

        Vector2 v2Center = (Vector2)new Vector3(0, fYHeight + (fYWidth * 0.5f));

        return v2Center;
    }

    /// <summary>
    /// Side of the swing from the ball's x. Within 0.525 of the zone width either side of 0, the
    /// result is the centre. Beyond that the sides are mirrored for a left-hander, so a large
    /// positive x gives eBP_RIGHT normally and eBP_LEFT when bLeft is set.
    /// </summary>
    public static BALL_POS GetHutSwingType(float fX, bool bLeft)
    {
        float fXWidth = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
        fXWidth *= 0.525f;

        if (fX > fXWidth)
        {
            if (bLeft)
            {
                return BALL_POS.eBP_LEFT;
            }
            else
            {
                return BALL_POS.eBP_RIGHT;
            }
        }
        else if (fX > (-fXWidth) && fX < fXWidth)
        {
            return BALL_POS.eBP_CENTER;
        }
        else
        {
            if (bLeft)
            {
                return BALL_POS.eBP_RIGHT;
            }
            else
            {
                return BALL_POS.eBP_LEFT;
            }
        }           
    }

    /// <summary>
    /// Numbers the nine cells 1 to 9, starting at the top-right cell (column 2, row 2) and moving
    /// left along each row, then down a row, so column 0, row 0 is 9. Indexes outside 0..2 give 0.
    /// </summary>
    private static int GetCatcherMotionNo(int xIndex, int yIndex)
    {
        switch (xIndex)
        {
            case 0:
                switch (yIndex)
                {
                    case 0:
                        return 9;
                    case 1:
                        return 6;
                    case 2:
                        return 3; 
                }
                break;
            case 1:
                switch (yIndex)
                {
                    case 0:
                        return 8;
                    case 1:
                        return 5;
                    case 2:
                        return 2; 
                }
                break;
                
            case 2:
                switch (yIndex)
                {
                    case 0:
                        return 7;
                    case 1:
                        return 4;
                    case 2:
                        return 1; 
                }
                break;
        }
        return 0;
    }

    /// <summary>
    /// Picks the catcher's catching motion for a ball position. The cell is found as in
    /// BatterAI_GetGuessPosition, but the grid is 1.4 times the strike zone in both directions
    /// while the row centre stays that of the unscaled zone. GetCatcherMotionNo then numbers the
    /// cell, and that number selects one of the nine catch motions.
    /// </summary>
    public static PLAYER_MOTION_TYPE CalcCatcherMotionType(Vector3 Pos)
    {
        float fXWidth = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
        float fYWidth = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
        float fYHeight = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

        Vector2 v2Center = (Vector2)new Vector3(0, fYHeight + (fYWidth * 0.5f));

        fXWidth *= 1.4f;
        fYWidth *= 1.4f;

        float fw                = fXWidth / 3;
        float fh                = fYWidth / 3;

        // With xWidth 0.5, the scaled width is 0.7 and each cell is 0.7 / 3 wide. x -0.3 becomes
        // 0.05, which is column 0; a ball near the centre height is row 1, which
        // GetCatcherMotionNo numbers 6, selecting ePMT_C_CATCH6_CA.
        float fNewx             = Pos.x + (fXWidth * 0.5f); // 콘트롤이 오발좌표를 참주하므로 원점차이(+,-)를 수정

        int zoneXIndex          = (int)(fNewx / fw);
        int zoneYIndex          = 0;

        if (zoneXIndex > 2)
            zoneXIndex = 2;
        if (zoneXIndex < 0)
            zoneXIndex = 0;

        float fOffsetFromCenterY = Pos.y - v2Center.y;
        if (fOffsetFromCenterY > 0) // 중심에서 떨어진 오프셋이 위인지 아래인지 체크
        {
            if (fOffsetFromCenterY > fh * 0.5f)
                zoneYIndex = 2;
            else
                zoneYIndex = 1;
        }
        else
        {
            if (Utility.FABS(fOffsetFromCenterY) > fh * 0.5f)
                zoneYIndex = 0;
            else
                zoneYIndex = 1;
        }

        switch (GetCatcherMotionNo(zoneXIndex, zoneYIndex))
        {
            case 1:
                return PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA;
            case 2:
                return PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA;
            case 3:
                return PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA;
            case 4:
                return PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA;
            case 5:
                return PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA;
            case 6:
                return PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA;
            case 7:
                return PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA;
            case 8:
                return PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA;
            case 9:
                return PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA;
        }
        // Only a number outside 1..9 reaches this line; with the clamped column and the row set to
        // 0, 1 or 2, that does not happen.
        return PLAYER_MOTION_TYPE.ePMT_NONE;
    }

    /// <summary>
    /// Release acceleration for a control stat: eRD_COTROL_RELEASE_ACCEL_40 at 40 or below,
    /// eRD_COTROL_RELEASE_ACCEL_100 at 100 or above, and linear in between.
    /// </summary>
    public static float GetPitchReleaseAccelValue(ushort pitcherControl)
    {
        float fMax0 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_ACCEL_40);
        float fMax1 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_ACCEL_100); 
        float fResult = Mathf.Lerp(fMax0, fMax1, (pitcherControl - 40.0f) / 60.0f);
        return fResult;
    }

    /// <summary>
    /// The bounds are passed to Mathf.Lerp in reverse, so higher control gives a smaller release
    /// size: 40 yields eRD_COTROL_RELEASE_SIZE_MAX, 100 yields SIZE_MIN and 70 their average.
    /// </summary>
    public static float GetPitchReleaseSize(ushort pitcherControl)
    {
        float fMin = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MIN);
        float fMax = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MAX);
        float fResult       = Mathf.Lerp(fMax, fMin, (pitcherControl - 40.0f) / 60.0f);
        return fResult;
    }


    /// <summary>
    /// Auto-tracking target: a random point in a square of half-width fRange around the pitch
    /// position. The half-width is a fixed config value inside the contact box or the extended box;
    /// outside both, it grows with contact between eGC_AUTOTRACKING_RANGE_OUT_MIN and MAX. Any
    /// other type leaves fRange at 0, so the pitch position comes back unchanged.
    /// </summary>
    public static Vector2 GetAutoTrackingPos(float contact, Vector2 PitchPos, AUTO_TRACKING_TYPE ATType)
    {
        float fRange = 0.0f;
        switch (ATType)
        {
            case AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTBOX:
                fRange = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_AUTOTRACKING_RANGE_CONTACTBOX);
                break;

            case AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTEXTBOX:
                fRange = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_AUTOTRACKING_RANGE_CONTACTBOX_EXT);
                break;

            case AUTO_TRACKING_TYPE.eATT_OUTSIDE_CONTACTEXTBOX:
                float fNormCon = (contact - 40.0f) / 60.0f;

                var gConfig = GlobalData.GetLevelManager().m_GameConfig;
                float fMax  = gConfig.GetData(GAME_CONFIG.eGC_AUTOTRACKING_RANGE_OUT_MAX);
                float fMin  = gConfig.GetData(GAME_CONFIG.eGC_AUTOTRACKING_RANGE_OUT_MIN);
                fRange = Mathf.Lerp(fMin, fMax, fNormCon);
                break;
        }

        Vector2 targetPos = Vector2.zero;
        targetPos.x = UnityEngine.Random.Range(PitchPos.x - fRange, PitchPos.x + fRange);
        targetPos.y = UnityEngine.Random.Range(PitchPos.y - fRange, PitchPos.y + fRange);

        return targetPos;
    }

    /// <summary>
    /// Auto-tracking move speed, interpolated by contact between the configured minimum at 40 and
    /// maximum at 100.
    /// </summary>
    public static float GetAutoTrackingSpeed(float contact)
    {
        float fRange = (contact - 40.0f) / 60.0f;

        var gConfig = GlobalData.GetLevelManager().m_GameConfig;
        float fMax = gConfig.GetData(GAME_CONFIG.eGC_AUTOTRACKING_MOVESPEED_MAX);
        float fMin = gConfig.GetData(GAME_CONFIG.eGC_AUTOTRACKING_MOVESPEED_MIN);

        return Mathf.Lerp(fMin, fMax, fRange);
	}

    // 공을 받을 글러브가 왼손인지 체크한다.
    public static bool IsLeftThrow(BPLAYER_HAND bHand)
    {
        // CreateDefenderBasic and CreatePitcherBasic use this to pick the left-hand base prefab.
        // CreateBatterBasic uses it on the pitcher to choose a switch hitter's side.
        if (bHand == BPLAYER_HAND.eBPH_LTLH || bHand == BPLAYER_HAND.eBPH_LTRH || bHand == BPLAYER_HAND.eBPH_LTBH)
        {
            return true;
        }
        return false;
    }

    // 힛팅시 어디 손이 한손인지 체크 한다.
    public static bool IsLeftHit(BPLAYER_HAND bHand)
    {
        // Switch values return false here; CreateBatterBasic tests IsSwitchHit before calling
        // this.
        if (bHand == BPLAYER_HAND.eBPH_LTLH || bHand == BPLAYER_HAND.eBPH_RTLH)
        {
            return true;
        }
        return false;
    }

    // 힛팅시 양손을 사용하는지 체크 한다. 왼손우타 또는 우손좌타의 경우 투구에 따라서 핏트아이템이 틀려진다.
    public static bool IsSwitchHit(BPLAYER_HAND bHand)
    {
        if (bHand == BPLAYER_HAND.eBPH_LTBH || bHand == BPLAYER_HAND.eBPH_RTBH)
        {
            return true;
        }
        return false;
    }

    // 유니폼 스탯을 가져오는 함수
    public static uint GetUniformItemStat(uint teamID, ItemStat.E_STAT_CATEGORY statCategory, bool bMyTeam)
    {
        // Uniform stat lookup. For the player's own team, it scans the equipped items for a
        // uniform in the slot for the venue and returns the first of its three stats in
        // statCategory. For the opponent in network battle mode, it reads the item in
        // g_OpponentUniformItemID instead. Everything else returns 0: a team ID of 0, a missing
        // stat or a missing item.
        if (teamID <= 0)
        {
            return 0;
        }
        var itemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

        if (bMyTeam)
        {
            // The venue comes from GlobalData.g_bMyHomeGround. An ItemEquipSlot - 1 of 0 means the
            // home uniform and 1 means the away uniform, that is, slots 1 and 2.
            bool bHome = false;
            if (GlobalData.g_bMyHomeGround && bMyTeam)
            {
                bHome = true;
            }

            List<InvenData> list = GlobalData.GetLevelManager().m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM);
            foreach (InvenData var in list)
            {
                ItemInfo pItemInfo = null;
                // One equipped item missing from the item table stops the whole scan with 0, even
                // if a later item would match.
                if (itemTBL.FindFromTBL(var.ItemUID, out pItemInfo) == false)
                {
                    Debug.LogError("GetUniformID BItemTBL ID not Exist!! ID : " + var.ItemUID);
                    return 0;
                }

                if (pItemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM)
                {
                    if (pItemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM)
                    {
                        if (bHome == false) // 어웨이
                        {
                            if ((var.ItemEquipSlot - 1) == 1)
                            {
                                for (int idx = 0; idx < 3; ++idx)
                                {
                                    if (pItemInfo.arrStat[idx].StatCategory == statCategory)
                                        return (uint)pItemInfo.arrStat[idx].StatValue;
                                }
                            }
                        }
                        else
                        {
                            if ((var.ItemEquipSlot - 1) == 0)
                            {
                                for (int idx = 0; idx < 3; ++idx)
                                {
                                    if (pItemInfo.arrStat[idx].StatCategory == statCategory)
                                        return (uint)pItemInfo.arrStat[idx].StatValue;
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (GlobalData.g_bNetworkBattleMode == true)
        {
            if (GlobalData.g_OpponentUniformItemID == 0)
            {
                return 0;
            }

            ItemInfo pItemInfo = null;
            if (itemTBL.FindFromTBL(GlobalData.g_OpponentUniformItemID, out pItemInfo) == false)
            {
                Debug.LogError("GetUniformID BItemTBL ID not Exist!! ID : " + GlobalData.g_OpponentUniformItemID);
                return 0;
            }

            if (pItemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM)
            {
                if (pItemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM)
                {
                    for (int idx = 0; idx < 3; ++idx)
                    {
                        if (pItemInfo.arrStat[idx].StatCategory == statCategory)
                            return (uint)pItemInfo.arrStat[idx].StatValue;
                    }
                }
            }
        }

        return 0;
    }

    public static uint GetUniformID(bool bHome)
    {
        // Uniform ID for the venue. An equipped uniform item in the matching slot wins, using its
        // EffectValue as the ID, with the same slot rule as GetUniformItemStat. Otherwise the team
        // table's home or away uniform for the player's team is used.
        List<InvenData> list = GlobalData.GetLevelManager().m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM);
        var noTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

        foreach (InvenData var in list)
        {
            ItemInfo pItemInfo = null;
            if (noTeamTBL.FindFromTBL(var.ItemUID, out pItemInfo) == false)
            {
                Debug.LogError("GetUniformID BItemTBL ID not Exist!! ID : " + var.ItemUID);
                return 0;
            }

            if (pItemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM)
            {
                if (pItemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM)
                {
                    if (bHome == false) // 어웨이
                    {
                        if ((var.ItemEquipSlot - 1) == 1)
                        {
                            return pItemInfo.EffectValue;
                        }
                    }
                    else
                    {
                        if ((var.ItemEquipSlot - 1) == 0)
                        {
                            return pItemInfo.EffectValue;
                        }
                    }
                }
            }
        }

        var tblTeam = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

        BTeam pTeam = null;
        if (tblTeam.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out pTeam) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
            return 0;
        }

        // The team uniform is returned only if a card sits in equip batter slot 3; without one,
        // the method logs and returns 0.
        PlayerCard pPlayer = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 3);
        if (pPlayer == null)
        {
            Debug.LogError("player data null!!");
            return 0;
        }
        return bHome ? pTeam.m_HomeUniform : pTeam.m_AwayUniform;
    }

    public static bool IsBallTrace(AI_STATUS aiStatus)
    {
        if (aiStatus == AI_STATUS.eAS_FLY_TRACE ||
            aiStatus == AI_STATUS.eAS_MIDDLE_TRACE ||
            aiStatus == AI_STATUS.eAS_GROUND_TRACE ||
            aiStatus == AI_STATUS.eAS_FOLLOW_TRACE)
        {
            return true;
        }

        return false;
    }

    public static bool IsBallTrace(AI_STATUS2 aiStatus)
    {
        if (aiStatus == AI_STATUS2.eAS2_FLY_OVER_TRACE ||
            aiStatus == AI_STATUS2.eAS2_FLY_MIDDLE_TRACE ||
            aiStatus == AI_STATUS2.eAS2_FLY_UNDER_TRACE ||
            aiStatus == AI_STATUS2.eAS2_GROUND_TRACE ||
            aiStatus == AI_STATUS2.eAS2_MIDDLE_TRACE || 
            aiStatus == AI_STATUS2.eAS2_FOLLOW_TRACE)
        {
            return true;
        }

        return false;
    }

    public static bool IsBasePlayer(AIBASE_PLAYER_ROLE aiBaseRole)
    {
        if (aiBaseRole == AIBASE_PLAYER_ROLE.eABPR_1STBASE ||
            aiBaseRole == AIBASE_PLAYER_ROLE.eABPR_2STBASE ||
            aiBaseRole == AIBASE_PLAYER_ROLE.eABPR_3STBASE ||
            aiBaseRole == AIBASE_PLAYER_ROLE.eABPR_HOME)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Decides whether a batted ball is foul; true means foul. A ball that goes over the fence
    /// inside the boundary is fair at once. Otherwise the first ground impact is used; if it lands
    /// closer than fFoollimit to the origin, it is pushed out along the line from the ball's start
    /// position to fFoollimit from that start. The ball is fair only if that point lies between the
    /// lines |x| = z and the vertical hit angle is between -45 and 90 degrees.
    /// </summary>
    public static bool CheckFoulBall()
    {
        float LHDegree                  = GlobalData.GetBallPhysic().GetLHDegree();
        BallBounceItem2 bounceItem      = GlobalData.GetBallPhysic().GetBallBounceItem(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);

        Vector3 impactPositon           = bounceItem.GetImpactPos();
        BALL_PHYSICS_STATUS ePhyStatus  = BALL_PHYSICS_STATUS.eBPS_NONE;
        if (GlobalData.GetBallPhysic().IsOverFence(out ePhyStatus))
        {
            // 공이 펜스에 걸려 넘어갔다면 
            if (ePhyStatus == BALL_PHYSICS_STATUS.eBPS_IN_BOUNDARY_FLY)    // fair Homer
            {
                return false;
            }  
        }

        // 타구지점이 홈에서 105도보다 큰 값에서 떨어진 놈인 경우에 대한 체크
        float fFoollimit        = 27.432f;
        // With the start at the origin and an impact at (2, 0, 1), the distance is about 2.24,
        // below the limit, so the point is pushed out to about (24.5, 0, 12.3). There |x| exceeds
        // z, so the ball is foul.
        float fDist             = Vector3.Distance(Vector3.zero, impactPositon);
        Vector3 impactPositon2  = Vector3.zero;

        if (fDist<fFoollimit)
        {
            impactPositon2 = impactPositon - bounceItem.m_v3StartPos;
            impactPositon2.Normalize();
            impactPositon2  *= fFoollimit;
            impactPositon2  += bounceItem.m_v3StartPos;
        }
        else
        {
            impactPositon2  = impactPositon;
        }

        // 아래 오른쪽의 타구는 파울이다.(방향성에 대한 처리는 완성되었다.)
        if ((Utility.FABS(impactPositon2.x) < impactPositon2.z) && (LHDegree > -45.0f && LHDegree < 90.0f))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Picks a random card from those whose player passes every filter; a filter value of 0 skips
    /// that filter. Year and team must match exactly. Positions 100 to 104 select a group, and
    /// smaller values must equal the main position. Returns null with no match and the lone card
    /// with one match.
    /// </summary>
    public static BPlayerCard FilterPlayerCard(Dictionary<BPlayerCard, BPlayer> dicPlayerData, ushort usYear, ushort usTeam, ushort usPosition)
    {
        List<BPlayerCard> findCard = new List<BPlayerCard>();

        foreach(var pair in dicPlayerData)
        {
            bool okay = false;
            if (usYear != 0)
            {
                if (pair.Value.m_Year == usYear)
                {
                    okay = true;
                }
                else
                {
                    continue;
                }
            }
            else
            {
                okay = true;
            }

            if (usTeam != 0)
            {
                if (pair.Value.m_TeamNo == (byte)usTeam)
                {
                    okay = true;
                }
                else
                {
                    continue;
                }
            }
            else
            {
                okay = true;
            }

            if (usPosition != 0)
            {
                // 기록표에서 특별히 필요한 선수만 필터링 사용
                if (usPosition >= 100)
                {
                    // Group codes: 100 accepts every main position in the first list, which has no
                    // eBPDP_PITCHER; 101 accepts the catcher, the three basemen, eBPDP_SSMAN and
                    // eBPDP_DH; 102 accepts the three outfield positions and eBPDP_DH; 103 accepts
                    // pitchers with eBPP_SPITCHER; 104 accepts pitchers with eBPP_RPITCHER or
                    // eBPP_CPITCHER.
                    switch (usPosition)
                    {
                        case 100: // 타자
                            {
                                ushort[] conv = new[]{
                                            (ushort)BPLAYER_DEF_POSITION.eBPDP_CATCHER,
                                            (ushort)BPLAYER_DEF_POSITION.eBPDP_1STBASE,
                                            (ushort)BPLAYER_DEF_POSITION.eBPDP_2STBASE,
                                            (ushort)BPLAYER_DEF_POSITION.eBPDP_3STBASE,
                                            (ushort)BPLAYER_DEF_POSITION.eBPDP_SSMAN,
                                            (ushort)BPLAYER_DEF_POSITION.eBPDP_LFMAN,
                                            (ushort)BPLAYER_DEF_POSITION.eBPDP_CFMAN,
                                            (ushort)BPLAYER_DEF_POSITION.eBPDP_RFMAN,
                                            (ushort)BPLAYER_DEF_POSITION.eBPDP_DH,
                                            };

                                bool find = false;
                                foreach (var var in conv)
                                {
                                    if (var == (ushort)pair.Value.m_MainPosition)
                                    {
                                        find = true;
                                        break;
                                    }
                                }
                                if (find)
                                {
                                    okay = true;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            break;

                        case 101: // 내야수
                            {
                                ushort[] conv = new[]{
                                            (ushort)BPLAYER_DEF_POSITION.eBPDP_CATCHER,
                                            (ushort)BPLAYER_DEF_POSITION.eBPDP_1STBASE,
                                            (ushort)BPLAYER_DEF_POSITION.eBPDP_2STBASE,
                                            (ushort)BPLAYER_DEF_POSITION.eBPDP_3STBASE,
                                            (ushort)BPLAYER_DEF_POSITION.eBPDP_SSMAN,
                                            (ushort)BPLAYER_DEF_POSITION.eBPDP_DH,
                                            };

                                bool find = false;
                                foreach (var var in conv)
                                {
                                    if (var == (ushort)pair.Value.m_MainPosition)
                                    {
                                        find = true;
                                        break;
                                    }
                                }
                                if (find)
                                {
                                    okay = true;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            break;

                        case 102: // 외야수
                            {
                                ushort[] conv = new[]{
                                            (ushort)BPLAYER_DEF_POSITION.eBPDP_LFMAN,
                                            (ushort)BPLAYER_DEF_POSITION.eBPDP_CFMAN,
                                            (ushort)BPLAYER_DEF_POSITION.eBPDP_RFMAN,
                                            (ushort)BPLAYER_DEF_POSITION.eBPDP_DH,
                                            };

                                bool find = false;
                                foreach (var var in conv)
                                {
                                    if (var == (ushort)pair.Value.m_MainPosition)
                                    {
                                        find = true;
                                        break;
                                    }
                                }
                                if (find)
                                {
                                    okay = true;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            break;

                        case 103: // SP
                            {
                                if (pair.Value.m_MainPosition == BPLAYER_DEF_POSITION.eBPDP_PITCHER &&
                                    pair.Value.m_SubPosition == BPLAYER_SUB_POSITION.eBPP_SPITCHER)
                                {
                                    okay = true;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            break;

                        case 104: // RP
                            {
                                if (
                                    (pair.Value.m_MainPosition == BPLAYER_DEF_POSITION.eBPDP_PITCHER && 
                                     pair.Value.m_SubPosition == BPLAYER_SUB_POSITION.eBPP_RPITCHER)
                                     ||
                                     (pair.Value.m_MainPosition == BPLAYER_DEF_POSITION.eBPDP_PITCHER && 
                                      pair.Value.m_SubPosition == BPLAYER_SUB_POSITION.eBPP_CPITCHER)
                                )
                                {
                                    okay = true;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            break;
                    }
                }
                else
                {
                    // 기록표 외 모든 선수중 조건에 맞는 선수만 필터링 사용
                    if ((ushort)pair.Value.m_MainPosition == usPosition)
                    {
                        okay = true;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            else
            {
                // 필요 조건이 따로 없는 모든 선수에 대한 필터
                okay = true;
            }

            if (okay)
            {
                findCard.Add(pair.Key);
            }
        }

        if (findCard.Count == 0)
        {
            return null;
        }
        else if (findCard.Count == 1)
        {
            return findCard[0];
        }

        return findCard[(int)UnityEngine.Random.Range(0f, findCard.Count)];
    }


    public static string GetCardKindStringKR(uint uiKind)
    {
        // Korean display label for a card kind; any other value gives "-".
        var iKind = (PLAYERCARD_KIND)uiKind;
        
        switch (iKind)
        {
            case PLAYERCARD_KIND.BASIC: return "베이직";      
            case PLAYERCARD_KIND.REGULAR: return "레귤러";      
            case PLAYERCARD_KIND.STAR: return "스타";           
            case PLAYERCARD_KIND.GOLDEN: return "골든";         
            case PLAYERCARD_KIND.LEGEND: return "레젼드";        
            case PLAYERCARD_KIND.CAREERHIGH: return "커리어하이";
        }
        return "-";
    }


    /// <summary>
    /// 각 능력치별로 초기 스탯 + 스탯 증가 + 스탯 증가 * 장비스탯% + 스탯 증가 * 컨디션 효과% 의 계산값을 반환
    /// </summary>
    public static float CalcStat(int nBase, int nAdd, int nItemStat, int nCondition)
    {
        // The maths is integer until the condition step. With base 50, add 10 and item 15, the
        // item effect is 60 * 15 / 100 = 9, giving 69; a condition factor of 1.1 makes 75.9,
        // truncated to 75, then clamped to 40..100. An unlisted condition leaves the factor at 0,
        // so the stat falls to the floor of 40; eBPCS_MAX uses 1, leaving it unchanged.
        int nPlayerStat = nBase + nAdd;

        int stat_itemEffect = (nPlayerStat * nItemStat) / 100;
        float fValue = nPlayerStat + stat_itemEffect;

         float correctionValue = 0.0f;
         switch ((BPLAYER_CONDITION_STATE)nCondition)
         {
             case BPLAYER_CONDITION_STATE.eBPCS_WORST:          // 최악
                 correctionValue = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_WORST);
                 break;
             case BPLAYER_CONDITION_STATE.eBPCS_BAD:            // 나쁨
                 correctionValue = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_BAD);
                 break;
             case BPLAYER_CONDITION_STATE.eBPCS_NORMAL:         // 보통
                 correctionValue = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_NORMAL);
                 break;
             case BPLAYER_CONDITION_STATE.eBPCS_GOOD:           // 좋음
                 correctionValue = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_GOOD);
                 break;
             case BPLAYER_CONDITION_STATE.eBPCS_BEST:           // 최고
                 correctionValue = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_BEST);
                 break;
             case BPLAYER_CONDITION_STATE.eBPCS_MAX:            // 헤딩    
                 correctionValue = 1.0f;
                 break;
         }

         // The cast truncates toward zero before the clamp, so results are whole numbers.
         fValue = (int)(fValue * correctionValue);


        if (fValue > 100.0f)        fValue = 100.0f;
        if (fValue < 40.0f)         fValue = 40.0f;

        return fValue;
    }

    /// <summary>
    /// Scales a stat by one of five stamina multipliers, with band edges at 0.81, 0.61, 0.41 and
    /// 0.21, so a stamina of 0.805 falls into the second band. The result is floored at 40 but not
    /// capped.
    /// </summary>
    public static float CalcBatterStaminaStat(float stat, float stamina)
    {
        float mul = 0.0f;
        if (stamina >= 0.81f)
        {
            mul = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STRENGTH_EFFECT_1ST);
        }
        else
        if (stamina >= 0.61f)
        {
            mul = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STRENGTH_EFFECT_2ND);
        }
        else
        if (stamina >= 0.41f)
        {
            mul = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STRENGTH_EFFECT_3RD);
        }
        else
        if (stamina >= 0.21f)
        {
            mul = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STRENGTH_EFFECT_4TH);
        }
        else
        {
            mul = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STRENGTH_EFFECT_5TH);
        }

        float final = stat * mul;

        if (final < 40.0f)
        {
            final = 40.0f;
        }

        return final;
    }

    /// <summary>
    /// Pitch start offset for a pitch type ID. x and y are each interpolated between the row's
    /// values at 40 and at 100 by the pitch value, clamped by Mathf.Lerp; a missing row logs and
    /// returns (0, 0).
    /// </summary>
    public static Vector2 GetPitchStartPosValue(int ballID, float ballPitchValue)
    {
        Vector2 v2Stat = Vector2.zero;

        BPlayerStatePitcherPitchTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
        BPlayerStatePitcherPitch Data = null;
        if (tbl.FindFromTBL((uint)ballID, out Data) == false)
        {
            Debug.LogError("GetPitchStartPosValue, BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + ballID);
            return v2Stat;
        }

        v2Stat.x =Mathf.Lerp(Data.m_PitchStartX40, Data.m_PitchStartX100,  (ballPitchValue - 40f)/ 60f);
        v2Stat.y =Mathf.Lerp(Data.m_PitchStartY40, Data.m_PitchStartY100, (ballPitchValue - 40f)/ 60f);

        return v2Stat;
    }
}
