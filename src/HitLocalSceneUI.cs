/*
 * Drives the on-screen controls and readouts of a batting scene. Initialize finds the scene's UI
 * objects by name, fills their labels from the common string table, and hooks a right joystick
 * whose press, release and change events go straight to the scene manager. It then centres the
 * contact box. Each Update reads the mouse in the editor or when GlobalData.g_SKTV is set, and
 * touches otherwise, turning a drag on the left stick board into a world position for the hit
 * indicator and both batting boxes. The public setters show or hide parts, move pickers and
 * gauges, and write scores, counts, distances and the batter lineup. Initialize must run before
 * Update or any setter, because the fields they use are filled there.
 */
using UnityEngine;
using System;
using System.Runtime;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// A SceneUI that reports eSUT_HIT_LOCALSCENE as its class type; most of its public methods toggle
/// or move GameObjects that Initialize looked up.
/// </summary>
public class HitLocalSceneUI : SceneUI
{
    private const float fContactBoxUIScale = 0.6f;

    /// <summary>
    /// Slider for the hit gauge; both UpdateHitGuage overloads keep the value they write inside
    /// 0..1.
    /// </summary>
    protected UISlider m_UIHitGuage;
    private UIButton m_UIBallType;
    private GameObject m_UIBallSpeed;

    /// <summary>
    /// Filled by AttachUI, which runs at the end of Initialize through AdjustUI; game config
    /// values, ball data and tables are all read through it.
    /// </summary>
    protected s_LevelManager LEVEL_MANAGER;    
    /// <summary>
    /// The "RedPicker" object; its x and y are the world point that the left stick maps into the
    /// strike zone area, and GetHitIndicatorPosition reads it back.
    /// </summary>
    protected GameObject m_HitIndicator;
    protected GameObject m_RedPicker2;
    protected GameObject m_GuessBox;
    protected GameObject m_ContactExtBox;
    protected GameObject m_StrikPicker;
    protected GameObject m_StrikeGauge;
    /// <summary>
    /// -1 while no finger owns the left stick; PollTouchpad sets it on a Began touch inside the
    /// board and puts it back to -1 when that finger ends or is cancelled.
    /// </summary>
    protected int m_nLeftStickTouchId = -1;
    /// <summary>
    /// The left stick board; its pixelInset is both the hit-test area for input and the rectangle
    /// that pointer positions are turned into 0..1 fractions against.
    /// </summary>
    protected GUITexture m_StickBackBoard;
    protected GUITexture m_Stick;
    protected GUITexture m_RightStickBackBoard;
    protected GUITexture m_RightStick;
    MonoBehaviourExtend m_SceneManager;

    private GameObject m_PredictCourse;
    private GameObject m_BatterZone;
    private GameObject m_BallPicker;
    private GameObject m_FlyDisObj;
    private GameObject m_TotalFlyDisObj;
    private GameObject m_CurComboCountObj;
    private GameObject m_PlayUIBestScore;
    private GameObject m_MenuButton;
    private GameObject m_NormalHitGroupObj;
    private GameObject[] m_NormalPoint;
    private GameObject m_HomerunGroupObj;
    private GameObject m_HomerunComboGroupObj;
    private GameObject[] m_HomeRunPoint;
    private GameObject[] m_HomeRunComboPoint;
    private GameObject[] m_HomeRunCombo;
    private GameObject m_FoulGroupObj;
    private GameObject m_FoulImg;
    private GameObject m_SwingImg;
    private GameObject m_BallImg;
    private GameObject m_StrikeImg;
    /// <summary>
    /// Owned by this class and advanced once per frame at the end of Update; its events are routed
    /// to the three RJoy handlers below.
    /// </summary>
    private RJoyStick m_RjoyStick;
    /// <summary>
    /// Indexed by eRSTICK_TYPE and sized to eRT_MAX; SetRStickTexture picks an entry from it.
    /// </summary>
    private Texture[] m_RightStickTexture;
    private GameObject m_SecondCount;
    /// <summary>
    /// One marker per out, indexed by eOUT_TYPE; UpdateOutCount turns on the first nCount of them.
    /// </summary>
    private GameObject[] m_OutCount;
    private GameObject m_BatterList;
    private float m_HitResultRenderTime;
    /// <summary>
    /// When true, the mouse paths in Update stop moving the hit indicator; set from outside through
    /// SetHitIndicatorLock.
    /// </summary>
    private bool m_HitIndicatorLock;
    private float m_fImpactFastPos;
    private float m_fImpactSlowPos;
    /// <summary>
    /// Holds the "EventClick2" control of each lineup row in the order rows were added, so
    /// GetSelectBatter can turn a clicked control back into a row index.
    /// </summary>
    private List<GameObject> m_BatterObjectList;
    private GameObject m_BestScore;
    private GameObject m_Score;
    private GameObject m_HomerunCount;
    private GameObject m_MaxDist;
    private GameObject m_MaxCombo;
    /// <summary>
    /// True while a press or touch that began on the left stick board is still being dragged.
    /// </summary>
    private bool m_bOnLeftStick;
    private BCommonStringTBL m_CommonStringTBL;

    public HitLocalSceneUI()
    {
    }
    public override int GetClassType()
    {
        return (int)SCENEUI_TYPE.eSUT_HIT_LOCALSCENE;
    }

    //------------------------------------------------------------------------------------
    /**
     @brief   Destructor
     @param   none
     @return  none
     */
    //------------------------------------------------------------------------------------
    ~HitLocalSceneUI()
    {
    }

    /// <summary>
    /// Looks up the level manager and the four stick GUITextures, then centres the right knob over
    /// its board. For a board at x 100 with width 200 and a knob 50 wide, the knob x becomes (200 -
    /// 50) * 0.5 + 100 = 175; y is done the same way with heights.
    /// </summary>
    void AttachUI()
    {
        LEVEL_MANAGER = GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
        m_HitIndicator = GameObject.Find("RedPicker");
        m_StickBackBoard = GameObject.Find("LeftStick").GetComponent<GUITexture>();
        m_Stick = GameObject.Find("LeftControl").GetComponent<GUITexture>();
        m_RightStickBackBoard = GameObject.Find("RightStick").GetComponent<GUITexture>();
        m_RightStick = GameObject.Find("RightControl").GetComponent<GUITexture>();

        Rect rcSubStick = m_RightStick.pixelInset;
        Rect rcMainStickBack = m_RightStickBackBoard.pixelInset;

        rcSubStick.x = (rcMainStickBack.width - rcSubStick.width) * 0.5f + rcMainStickBack.x;
        rcSubStick.y = (rcMainStickBack.height - rcSubStick.height) * 0.5f + rcMainStickBack.y;
        // The Rect is a copy, so the changed inset has to be written back for the knob to move.
        m_RightStick.pixelInset = rcSubStick;

        // Hit 게이지
        m_UIHitGuage = GameObject.Find("HitGauge").GetComponent<UISlider>();

        // 망구 Ball Type
        m_UIBallType = GameObject.Find("BallType").GetComponent<UIButton>();
        m_UIBallSpeed = GameObject.Find("BallSpeed");
        m_BatterList = GameObject.Find("BatterList");
    }

    /// <summary>
    /// AttachUI must come first because AdjustContactBox reads LEVEL_MANAGER, m_StickBackBoard and
    /// m_Stick. With bCenter true the passed Vector2.zero is ignored and the indicator, boxes and
    /// knob all go to the centre of the board.
    /// </summary>
    void AdjustUI()
    {
        AttachUI();
        AdjustContactBox(Vector2.zero, true);
        // Hands the batter strike zone object and the main camera to GameUI so it can fit the zone
        // UI to that camera.
        GameUI.AdjustStrikeZoneUI(GameObject.Find("BatterSzone"), GameObject.Find("Main Camera"));
    }

    /// <summary>
    /// This handler and the next two are registered with m_RjoyStick in Initialize and only pass
    /// the stick on to the scene manager, so joystick behaviour lives there.
    /// </summary>
    void RJoystickOnPress(RJoyStick stick)
    {
        m_SceneManager.RJoystickOnPress(stick);
    }

    void RJoyStickOnRelease(RJoyStick stick)
    {
        m_SceneManager.RJoyStickOnRelease(stick);
    }

    void RJoyStickOnChange(RJoyStick stick)
    {
        m_SceneManager.RJoyStickOnChange(stick);
    }

    /// <summary>
    /// Finds every UI object by name, sets up the right joystick and its textures, writes the
    /// localized labels, and ends with AdjustUI so the contact box starts centred. It returns true
    /// without checking whether any lookup succeeded.
    /// </summary>
    public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
    {

        // Stored first because the joystick handlers and AdjustZoneBox call through it.
        m_SceneManager = manager;

        UIAdjustTool adjust = new UIAdjustTool();
        adjust.LoadUIInfo();

        m_PredictCourse = GameObject.Find("PredictCourse");
        m_BatterZone = GameObject.Find("BatterSzone");
        m_BallPicker = GameObject.Find("BallPicker");
        m_FlyDisObj = GameObject.Find("FlyDist");
        m_TotalFlyDisObj = GameObject.Find("TotalFlyDist");

        m_NormalHitGroupObj = GameObject.Find("NormalHitGroup");
        // Digit slots for a normal hit score: index 0 holds the ones digit, 1 the tens and 2 the
        // hundreds, as UpdateHitScore fills them.
        m_NormalPoint = new GameObject[3];
        for (int i = 0; i < 3; ++i )
        {
            m_NormalPoint[i] = GameObject.Find("hitDisNum" + i.ToString());
        }

        m_HomerunGroupObj = GameObject.Find("HomerunGroup");
        m_HomerunComboGroupObj = GameObject.Find("hrComboGroup");
        m_HomeRunCombo = new GameObject[3];
        m_HomeRunPoint = new GameObject[3];
        // The combo score is nCombo * 100, so it gets four digit slots; a combo of 99 gives 9900,
        // which needs all four.
        m_HomeRunComboPoint = new GameObject[4];
        for (int i = 0; i < 3; ++i)
        {
            m_HomeRunCombo[i] = GameObject.Find("hrComboNum" + i.ToString());
            m_HomeRunPoint[i] = GameObject.Find("hrPointNum" + i.ToString());           
        }
        for (int i = 0; i < 4; ++i)
        {            
            m_HomeRunComboPoint[i] = GameObject.Find("hrComboPointNum" + i.ToString());
        }

        m_FoulGroupObj = GameObject.Find("FoulGroup");
        m_FoulImg = GameObject.Find("ImgFoul");
        m_SwingImg = GameObject.Find("ImgSwing");
        m_StrikeImg = GameObject.Find("ImgStrike");
        m_BallImg = GameObject.Find("ImgBall");


        m_CurComboCountObj = GameObject.Find("CurComboCount");
        m_PlayUIBestScore = GameObject.Find("PlayUIBestScore");
        m_RedPicker2 = GameObject.Find("redPicker2");
        m_GuessBox = GameObject.Find("GuessBox");
        m_ContactExtBox = GameObject.Find("ContactExtBox");
        m_StrikPicker = GameObject.Find("StrikePicker");
        m_StrikeGauge = GameObject.Find("StrikeGauge");
        // The countdown object that SetShowCount shows or hides and SetCount re-textures.
        m_SecondCount = GameObject.Find("5SecondCount");

        m_BestScore = GameObject.Find("BestScore");
        m_Score = GameObject.Find("Score");
        m_HomerunCount = GameObject.Find("HomerunCount");
        m_MaxDist = GameObject.Find("MaxDist");
        m_MaxCombo = GameObject.Find("MaxCombo");
        m_MenuButton = GameObject.Find("UIMenuButton");


        // R Joystick 설정
        m_RjoyStick = new RJoyStick();
        // Attaches the same RightStick and RightControl textures that AttachUI later stores in
        // m_RightStickBackBoard and m_RightStick.
        m_RjoyStick.AttachStick(GameObject.Find("RightStick").GetComponent<GUITexture>(), GameObject.Find("RightControl").GetComponent<GUITexture>());
        m_RjoyStick.SetInputPressDelegate(this.RJoystickOnPress);
        m_RjoyStick.SetInputReleaseDelegate(this.RJoyStickOnRelease);
        m_RjoyStick.SetInputSelectChangeDelegate(this.RJoyStickOnChange);
        m_RjoyStick.m_bMoveLock = true;

        // Entries without a texture loaded below stay null, and SetRStickTexture would then assign
        // null.
        m_RightStickTexture = new Texture[(int)eRSTICK_TYPE.eRT_MAX];
        m_RightStickTexture[(int)eRSTICK_TYPE.eRT_NORMAL] = Resources.Load("UITexture/joystick_img") as Texture;
        m_RightStickTexture[(int)eRSTICK_TYPE.eRT_BATTING_READY] = Resources.Load("UITexture/btn_ready_active") as Texture;
        m_RightStickTexture[(int)eRSTICK_TYPE.eRT_BATTING_SWING] = Resources.Load("UITexture/btn_swing_active") as Texture;
        m_RightStickTexture[(int)eRSTICK_TYPE.eRT_PITCHING_SELECT] = Resources.Load("UITexture/btn_selectball_active") as Texture;
        m_RightStickTexture[(int)eRSTICK_TYPE.eRT_PITCHING_THROW] = Resources.Load("UITexture/btn_pitching_active") as Texture;
        m_RightStickTexture[(int)eRSTICK_TYPE.eRT_PITCHING_RELAY] = Resources.Load("UITexture/btn_relay_active") as Texture;
        m_RightStickTexture[(int)eRSTICK_TYPE.eRT_SKIP] = Resources.Load("UITexture/btn_skip_active") as Texture;

        m_BatterObjectList = new List<GameObject>();

        // Each marker is stored at its eOUT_TYPE index, which is the order UpdateOutCount counts
        // them in.
        m_OutCount = new GameObject[(int)eOUT_TYPE.MAX_OUT];
        m_OutCount[(int)eOUT_TYPE.FIRST] = GameObject.Find("OutBall1");
        m_OutCount[(int)eOUT_TYPE.SECOND] = GameObject.Find("OutBall2");
        m_OutCount[(int)eOUT_TYPE.THIRD] = GameObject.Find("OutBall3");
        m_OutCount[(int)eOUT_TYPE.FOURTH] = GameObject.Find("OutBall4");
        m_OutCount[(int)eOUT_TYPE.FIFTH] = GameObject.Find("OutBall5");

        // 문자열 로드
        m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;


        //주의: 세션 끝나고 결과 화면
        GameObject.Find("ResultTitle").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220492);
        //주의: 인게임 메뉴 화면 타이틀
        GameObject.Find("MenuTitle").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220469);
        //주의: 콤보
        GameObject.Find("CurComboCountName").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220572);
        //주의: 비거리
        GameObject.Find("FlyDistName").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220573);
        //주의: 아웃
        GameObject.Find("OutCountName").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220574);
        //주의: 플레이화면  상단에 베스트스코어
        GameObject.Find("PlayUIBestScoreName").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220575);
        //주의: 총 비거리
        GameObject.Find("TotalFlyDistName").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220576);
        //주의: 홈런 횟수
        GameObject.Find("HomerunCountName").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220577);
        //주의: 최고 콤보
        GameObject.Find("MaxComboName").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220578);
        //주의: 최고 비거리
        GameObject.Find("MaxDistName").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220579);
        //주의: 최종 점수
        GameObject.Find("ScoreName").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220580);
        //주의: Best
        GameObject.Find("BestScoreName").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220575);
        //주의: 포지션 선수 선택
        GameObject.Find("ResultStrinBatterSel").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220581);
        //주의: 메인 메뉴
        GameObject.Find("ResultStringMainMenu").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220582);
        //주의: 다시 시작
        GameObject.Find("ResultStringRestart").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220583);
        //주의: 홈런 시작 화면 타이틀
        GameObject.Find("ResultTitle").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220584);
        //주의: 라인업 화면 메인 메뉴 버튼
        GameObject.Find("LineupMainMenuButton").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220585);
        //주의: 라인업 화면 시작 버튼
        GameObject.Find("LineupStartButton").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220586);
        //주의: 타자 포지션 선택 화면
        GameObject.Find("LineupTitle").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220587);
        //인게임 메뉴 화면 - 선수 포지션 선택 버튼   
        GameObject.Find("MenuStringBatterSel").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220588);
        //주의: 메인 메뉴
        GameObject.Find("MenuStringMainMenu").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220582);
        //주의: 다시 시작
        GameObject.Find("MenuStringRestart").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220583);
        //주의: 인게임 화면 복귀
        GameObject.Find("MenStringReturn").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220589);

        // Called last because AttachUI, which AdjustUI runs first, fills LEVEL_MANAGER and the
        // stick fields that AdjustContactBox needs.
        AdjustUI();

        return true;
    }

    //------------------------------------------------------------------------------------
    /**
     @brief   Destroy
     @param   none
     @return  none
     */
    //------------------------------------------------------------------------------------
    public override void Destroy()
    {
    }

    //------------------------------------------------------------------------------------
    /**
     @brief   GetControl
     @param   eGAME_UI
     @return  AutoSpriteControlBase
     */
    //------------------------------------------------------------------------------------
    public override AutoSpriteControlBase GetControl(eGAME_UI eUI)
    {
        return null;
    }


    public void SetRStickTexture(eRSTICK_TYPE rsType)
    {
        // Swaps only the knob texture; the board texture and knob position stay as they are.
        m_RightStick.texture = m_RightStickTexture[(int)rsType];
    }


    //------------------------------------------------------------------------------------
    /**
        @Count애니 보여줄지 말지 

        @param  bShow : 
        @param  
        @return 없음
    */
    //------------------------------------------------------------------------------------
    public void SetShowCount(bool bShow)
    {
        // SetActiveThrowCount calls this as well, so both names control the same countdown object.
        m_SecondCount.SetActive(bShow);
    }
    public void SetCount(int count)
    {
        // For count 3 the path is "UITexture/Materials/ready_count_3_mat"; Resources.Load returns
        // null when no such asset exists, and that null is what reaches SetMaterial.
        string name = "UITexture/Materials/ready_count_" + count + "_mat";
        Material mat = Resources.Load(name) as Material;
        m_SecondCount.GetComponent<UIButton>().SetMaterial(mat);
    }


    public void SetActivePredictButton(int index, bool bActive)
    {
    }

    public void ApplyPlayerDataToPredictGroup(BPlayerCardBaseInfo pData)
    {        
    }


    public void ShowPredictGroup(bool bShow)
    {
    }
    //------------------------------------------------------------------------------------
    /**
        @Batting 박스와 HitIndicator 위치 동기화

        @param  contact : contact
        @return 없음
    */
    //------------------------------------------------------------------------------------
    public void RepositionBattingArea(float contact)
    {
        // Passes the contact value and the hit indicator to GameUI, which does the positioning.
        GameUI.RepositionBattingArea(contact, m_HitIndicator);
    }

    //------------------------------------------------------------------------------------
    /**
        @Batting 컨택박스 사이즈 조절

        @param  fSize : contact
        @return 없음
    */
    //------------------------------------------------------------------------------------
    public void SetContactBoxSize(float fSize)
    {
        // fSize scales x and y equally and z is flattened to 0; AdjustContactBox moves the box but
        // never changes this scale.
        m_ContactExtBox.transform.localScale = new Vector3(fSize, fSize, 0.0f);
    }

    //------------------------------------------------------------------------------------
    /**
        @Batting 가이드 박스 사이즈 조절

        @param  fSize : contact
        @return 없음
    */
    //------------------------------------------------------------------------------------
    public void SetGuessBoxSize(float fSize)
    {
        m_GuessBox.transform.localScale = new Vector3(fSize, fSize, 0.0f);
    }

    public void SetHitIndicatorLock( bool bLock )
    {
        // Read only by the editor and g_SKTV mouse branches of Update; PollTouchpad moves the
        // indicator without looking at it.
        m_HitIndicatorLock = bLock;
    }


	//------------------------------------------------------------------------------------
	/**
		@prief  cursor 활성화/비활성화
		@param  bActive : 활성여부
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public void SetActiveBattingArea(bool bActive)
	{
		// The indicator and redPicker2 are shown and hidden together.
		m_HitIndicator.SetActive(bActive);

        m_RedPicker2.SetActive(bActive);
	}

	//------------------------------------------------------------------------------------
	/**
     @brief  cursor 좌우 회전 
     @param  
     @return 없음
	*/
	//------------------------------------------------------------------------------------
    public void RedPickerLeftRightChange(bool bLeft)
    {
        // Left uses no rotation, right turns the picker 180 degrees about Y, which mirrors it
        // horizontally.
        if (bLeft)
        {
            Vector3 vRotate = Vector3.zero;

            m_RedPicker2.transform.rotation = Quaternion.Euler(vRotate);
        }
        else
        {
            Vector3 vRotate = new Vector3(0, 180, 0);
            m_RedPicker2.transform.rotation = Quaternion.Euler(vRotate);
        }
    }
	//------------------------------------------------------------------------------------
	/**
		@prief  BattingBox 가이드박스,컨택박스 보여줄지 말지
		@param  bActive : 활성여부
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public void SetActiveBattingBox(bool bActive)
	{
		// Shows or hides both boxes together; ChangeBattingBox below toggles only the guess box.
		m_GuessBox.SetActive(bActive);
		m_ContactExtBox.SetActive(bActive);
	}

	public void ChangeBattingBox(bool bGuessActive)
	{
		// The contact box keeps whatever active state it already had.
		m_GuessBox.SetActive(bGuessActive);
	}

	//------------------------------------------------------------------------------------
	/**
		@prief  BattingBox 위치 설정
		@param  Pos : 정해질 Y값
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public void SetBattingBoxPos(Vector2 Pos)
	{
		// Only x and y come from Pos; each box gets its own fixed z, 0.2 for the guess box and
		// 0.001 for the contact box, so the two sit at different depths. AdjustContactBox passes a
		// Vector3 here, which converts to Vector2 and drops its z.
		m_GuessBox.transform.position = new Vector3(Pos.x, Pos.y, 0.2f);
		m_ContactExtBox.transform.position = new Vector3(Pos.x, Pos.y, 0.001f);
	}

	//------------------------------------------------------------------------------------
	/**
		@prief  스트라이크 카운트 보여줄지 말지 설정
		@param  bConstraining : 스트라이크 카운트 보여줄지 여부
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public void SetActiveThrowCount(bool bActive)
	{
        // Same object and effect as SetShowCount.
        SetShowCount(bActive);
	}

	//------------------------------------------------------------------------------------
	/**
		@prief  스트라이크 카운트 보여주기
		@param  trCount : 스트라이크 카운트 수
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public void UpdateThrowCount(int trCount)
	{
		// Same as SetCount: the count picks which countdown material is loaded.
		SetCount(trCount);
	}

	public void ShowGuessButton(bool bShow)
	{
	}

	public int GetGuessBtnStateNum()
	{
		return 0;
	}

	public void SetGuessBtnState(int iState)
	{
	}

	public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
	{
		return false;
	}

    public override bool ProcessEvent(eGAME_UI_EVENT eUIEvent, AutoSpriteControlBase control, ref POINTER_INFO ptr)
    {
        return false;
    }

	void AdjustZoneBox(Vector2 mousePos, bool bCenter)
	{
        // Nothing is moved before Initialize has stored a scene manager.
        if (m_SceneManager == null)
            return;

        // Either manager type leads to AdjustContactBox with the same arguments.
        if(m_SceneManager.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_HIT_LOCALMANAGER)
        {
            AdjustContactBox(mousePos, bCenter);
        }
        else
        {
            AdjustContactBox(mousePos, bCenter);
        }
	}

    /// <summary>
    /// 컨텍박스가 예측박스 역할도 수행
    /// </summary>
    private void AdjustPredictBox(Vector2 mousePos, bool bCenter)
    {
        // Maps a board position to the strike zone like AdjustContactBox but with no
        // s_BattingAdjust scaling, then sizes a box from batter power and projects its two corners
        // to screen pixels to place the predict course texture; the knob is moved last.
        Vector2 boardStartPoint = new Vector2(m_StickBackBoard.pixelInset.x, m_StickBackBoard.pixelInset.y);
        float mousePosX = 0.0f;
        float mousePosY = 0.0f;

        if (bCenter)
        {
            mousePosX = m_StickBackBoard.pixelInset.width * 0.5f;
            mousePosY = m_StickBackBoard.pixelInset.height * 0.5f;
        }
        else
        {
            mousePosX = mousePos.x - boardStartPoint.x;
            mousePosY = mousePos.y - boardStartPoint.y;
        }

        float currTouchPos = mousePosX / m_StickBackBoard.pixelInset.width;
        float currTouchPos2 = mousePosY / m_StickBackBoard.pixelInset.height;

        float hitIndicateWorldPositionX = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * currTouchPos;
        float hitIndicateWorldPositionY = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH) * currTouchPos2;

        hitIndicateWorldPositionX -= LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * 0.5f;
        hitIndicateWorldPositionY += LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

        Camera mainCamera = null;
        float fPower = 0.0f;
        // Power and camera come from the HitLocalSceneManager's batter and main camera; for other
        // manager types power stays 0.
        if (m_SceneManager.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_HIT_LOCALMANAGER)
        {
            fPower = (m_SceneManager as HitLocalSceneManager).m_PlayerBatter.m_AIPlayerData.BatterPower();
            mainCamera = (m_SceneManager as HitLocalSceneManager).m_MainCamera;
        }

        // Power 40 gives 0 and power 100 gives 1; with power 70 the fraction is 0.5 and the size
        // is halfway between PREDICTBOX_MIN and PREDICTBOX_MAX. Mathf.Lerp clamps its fraction, so
        // powers below 40 give the minimum and above 100 the maximum.
        float fPecent = (fPower - 40.0f) / 60.0f;
        float fMax = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_PREDICTBOX_MAX);
        float fMin = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_PREDICTBOX_MIN);
        float fContactBoxSize = Mathf.Lerp(fMin, fMax, fPecent);

        Debug.Log(" POWER : " + fPower);
        Debug.Log(" fContactBoxSize : " + fContactBoxSize);
       
        // The box is centred on the mapped point, so its lower-left corner is half the size below
        // and left of it and the upper-right corner half the size above and right.
        float posX = hitIndicateWorldPositionX - (fContactBoxSize * 0.5f);
        float posY = hitIndicateWorldPositionY - (fContactBoxSize * 0.5f);

        Vector3 vWorldTemp = new Vector3(posX, posY, 0.0f);
        Vector3 screenPos = mainCamera.WorldToScreenPoint(vWorldTemp);

        posX = hitIndicateWorldPositionX + (fContactBoxSize * 0.5f);
        posY = hitIndicateWorldPositionY + (fContactBoxSize * 0.5f);
        vWorldTemp.x = posX;
        vWorldTemp.y = posY;
        Vector3 screenPos2 = mainCamera.WorldToScreenPoint(vWorldTemp);

        // The difference of the two projected corners is the box width and height in screen
        // pixels; the lower-left corner becomes the texture's origin.
        posX = screenPos2.x - screenPos.x;
        posY = screenPos2.y - screenPos.y;
        SetPredictCoursePos(new Vector2(screenPos.x, screenPos.y), new Vector2(posX, posY));


        Rect controlRect = m_Stick.pixelInset;
        Rect boardRect = m_StickBackBoard.pixelInset;
        // Centres the knob on the same fraction of the board that was used for the world position.
        controlRect.x = boardRect.width * currTouchPos - controlRect.width * 0.5f + boardRect.x;
        controlRect.y = boardRect.height * currTouchPos2 - controlRect.height * 0.5f + boardRect.y;

        m_Stick.pixelInset = controlRect;
    }

    /// <summary>
    /// 기존 AdjustZoneBox에서 예측박스코드를 뺌
    /// </summary>
    private void AdjustContactBox(Vector2 mousePos, bool bCenter)
    {
        // Turns a pointer position on the left stick board into a fraction of the board, maps that
        // fraction into strike zone world coordinates from the game config, moves the hit
        // indicator and both batting boxes there, and puts the stick knob under the same fraction.
        // With bCenter set, the pointer is ignored and the fraction is 0.5 on both axes.
        Vector2 boardStartPoint = new Vector2(m_StickBackBoard.pixelInset.x, m_StickBackBoard.pixelInset.y);
        float mousePosX = 0.0f;
        float mousePosY = 0.0f;

        if (bCenter)
        {
            mousePosX = m_StickBackBoard.pixelInset.width * 0.5f;
            mousePosY = m_StickBackBoard.pixelInset.height * 0.5f;
        }
        else
        {
            // Offsets are measured from the board's pixelInset x and y, so a pointer on that
            // corner gives 0.
            mousePosX = mousePos.x - boardStartPoint.x;
            mousePosY = mousePos.y - boardStartPoint.y;

            // -0.5, 0.5
            mousePosX -= m_StickBackBoard.pixelInset.width * 0.5f;
            mousePosX *= GameUI.s_BattingAdjust;
            mousePosX += m_StickBackBoard.pixelInset.width * 0.5f;

            mousePosY -= m_StickBackBoard.pixelInset.height * 0.5f;
            mousePosY *= GameUI.s_BattingAdjust;
            mousePosY += m_StickBackBoard.pixelInset.height * 0.5f;

        }

        // Fractions of board width and height; a fraction of 0.5 is the board centre.
        float currTouchPos = mousePosX / m_StickBackBoard.pixelInset.width;
        float currTouchPos2 = mousePosY / m_StickBackBoard.pixelInset.height;

        // X is centred on 0: a fraction of 0.5 gives 0 and 0.875 gives 0.375 * SZONE_XWIDTH. Y is
        // SZONE_YWIDTH times the fraction, raised by SZONE_YHEIGHT, so the bottom of the board
        // maps to SZONE_YHEIGHT.
        float hitIndicateWorldPositionX = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * currTouchPos;
        float hitIndicateWorldPositionY = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH) * currTouchPos2;

        hitIndicateWorldPositionX -= LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * 0.5f;
        hitIndicateWorldPositionY += LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

        // The indicator keeps its current z; only x and y are replaced.
        Vector3 currPointerPos = m_HitIndicator.transform.position;
        currPointerPos.x = hitIndicateWorldPositionX;
        currPointerPos.y = hitIndicateWorldPositionY;
        m_HitIndicator.transform.position = currPointerPos;
        // The boxes follow the indicator so they stay centred on the same point.
        SetBattingBoxPos(currPointerPos);

        Rect controlRect = m_Stick.pixelInset;
        Rect boardRect = m_StickBackBoard.pixelInset;
        // The knob rectangle is centred on the fraction point by subtracting half its own size.
        controlRect.x = boardRect.width * currTouchPos - controlRect.width * 0.5f + boardRect.x;
        controlRect.y = boardRect.height * currTouchPos2 - controlRect.height * 0.5f + boardRect.y;

        m_Stick.pixelInset = controlRect;
    }


    public void SetActivePredictCourse(bool bActive)
    {
        m_PredictCourse.SetActive(bActive);        
    }

    public void SetPredictCoursePos(Vector2 LT, Vector2 WH)
    {
        // LT is used as the Rect's x,y origin and WH as its width and height, all in pixels.
        m_PredictCourse.GetComponent<GUITexture>().pixelInset = new Rect(LT.x,LT.y,WH.x,WH.y);
    }

	//------------------------------------------------------------------------------------
	/**
		@prief  스트라이크존 보일지 말지 설정
		@param  bOff : 스트라이크존 보일지 말지
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public void OnOffBatterZone(bool bOff)
	{
		// Whatever bOff is, the predict course is hidden.
		m_BatterZone.SetActive(bOff);
        SetActivePredictCourse(false);
	}

	//------------------------------------------------------------------------------------
	/**
		@prief  UI의 온 오프 처리
		@param  bOff : 온 오프여부
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public void OnOffGUI(bool bOff)
	{
		// Only the batter zone and, through it, the predict course are affected.
		OnOffBatterZone(bOff);
	}
	
	//------------------------------------------------------------------------------------
	/**
		@prief  게이지의 온 오프 처리
		@param  bOff : 온 오프여부
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public void OnOffHitGauge(bool bOff, bool isHit)
	{
		// The gauge is switched before the ball lookup, so it stays shown even when that lookup
		// fails below.
		m_UIHitGuage.gameObject.SetActive(bOff);

        if (bOff)
        {
            int nBallSpeed = 0;
            string strError = string.Empty;

            // Assumes the scene manager is a HitLocalSceneManager; its current ball type ID picks
            // the ball data.
            HitLocalSceneManager sceneMgr = m_SceneManager as HitLocalSceneManager;
            BALLDATA ballData = LEVEL_MANAGER.m_BallDataManager.GetBallData(sceneMgr.GetCurrBallTypeID());
            // The speed is computed before the table check, but it is only written to the label
            // once the table row is found.
            GetBallSpeed(ballData, out nBallSpeed);

            // Ball 테이블 Open
            BPlayerStatePitcherPitchTBL pitcherTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;

            BPlayerStatePitcherPitch ballType = null;

            // 현재의 구종에 해당되는 볼 데이터 체크
            bool bCheck = pitcherTBL.FindFromTBL((uint)ballData.ID, out ballType);

            // When the ball ID has no pitch table row, an error is logged and the method returns,
            // leaving the previous ball icon and speed text on screen.
            if (bCheck == false)
            {
                strError = "SetCurrPitcher, BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + ballData.ID;
                Debug.LogError(strError);

                strError = "none";
                return;
            }

            // The material path is built from the table row's icon name, e.g. an icon "x" loads
            // "UITexture/Materials/x_black_mat".
            strError = "UITexture/Materials/"+ ballType.m_Icon + "_black_mat";

            Material mat = Resources.Load(strError) as Material;
            m_UIBallType.SetMaterial(mat);

            // The label shows the whole number from GetBallSpeed followed by "km/h".
            m_UIBallSpeed.GetComponent<SpriteText>().Text = nBallSpeed.ToString() + "km/h";
        }

	}

    /// <summary>
    /// Computes the speed shown beside the ball icon: throw distance times 3600, divided by the
    /// scene manager's m_fSecPrtMeter, times a per-ball ratio, then divided by 1000. The
    /// batter-view ratio is used unless the global game manager is a play manager in a non-batter
    /// play type.
    /// </summary>
    private void GetBallSpeed(BALLDATA ballData, out int _outBallSpeed)
    {        
        HitLocalSceneManager sceneMgr = m_SceneManager as HitLocalSceneManager;

        float m_fThrowDistance = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE);

        // 미터당 이동거리 * 초당 미터이동거리 --> m/s( 1미터 이동당 초를 초당 미터 이동거리에 곱하여 1초의 미터단위 이동거리를 구함. ) x60: m/min, x60: m/h / 1000: km/h
        float fKiloPerSec = (m_fThrowDistance * 3600.0f) / sceneMgr.m_fSecPrtMeter;

        // Read from GlobalData, not m_SceneManager, so the choice of ratio follows the global game
        // manager.
        MonoBehaviourExtend m_GameManager = GlobalData.GetGameManager();

        if (m_GameManager.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER)
        {
            HDLSceneManager HomerunMgr = m_GameManager as HDLSceneManager;

            if (HomerunMgr.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
            {
                // With a distance of 20, m_fSecPrtMeter 0.5 and a ratio of 1, the product is
                // 144000 and the result is 144; the cast to int happens before the division, so
                // the division is an integer one and drops any remainder.
                _outBallSpeed = (int)(fKiloPerSec * ballData.fHitViewThrowRatio) / 1000;
            }
            else 
            {
                _outBallSpeed = (int)(fKiloPerSec * ballData.fThrowViewThrowRatio) / 1000;
            }
        }
        else 
        {
            // Any other game manager type uses the batter-view ratio.
            _outBallSpeed = (int)(fKiloPerSec * ballData.fHitViewThrowRatio) / 1000;
        }
        
    }
    /// <summary>
    /// With nCount 2, OutBall1 and OutBall2 are shown and the rest hidden; 0 or less hides all, and
    /// MAX_OUT or more shows all.
    /// </summary>
    public void UpdateOutCount( int nCount )
    {
        for (int i = 0; i < (int)eOUT_TYPE.MAX_OUT; ++i )
        {
            m_OutCount[i].SetActive(i < nCount ? true : false);
        }
    }

    public void UpdateComboCount( int nCount )
    {
        SpriteText comboText = m_CurComboCountObj.GetComponent<SpriteText>();
        // Shows the current combo count.
        comboText.Text = nCount.ToString(); 
    }


    public void UpdateBestScore( int nScore )
    {
        SpriteText bestScoreText = m_PlayUIBestScore.GetComponent<SpriteText>();
        bestScoreText.Text = nScore.ToString();
    }

    /// <summary>
    /// Shows one result display for a pitch. All result groups are hidden first so only the one for
    /// Type is visible, then the matching case turns on its group and, for hits and homeruns,
    /// writes the score as digit textures. Every type except eHST_CLEAR also schedules OnClearScore
    /// on the scene manager.
    /// </summary>
    public void UpdateHitScore(eHIT_SCORE_TYPE Type, int nRange, int nScore, int nCombo)
    {
        //=============================================
        // SetActive off
        //=============================================
        m_NormalHitGroupObj.SetActive(false);
        m_HomerunGroupObj.SetActive(false);
        m_FoulGroupObj.SetActive(false);
        // m_BallImg is hidden here because the ball case shows it outside the groups hidden above.
        m_BallImg.SetActive(false);
        //=============================================
        

        switch (Type)
        {
            // A normal hit shows up to three digits of nScore.
            case eHIT_SCORE_TYPE.eHST_HIT:
                m_NormalHitGroupObj.SetActive(true);
                m_NormalPoint[0].SetActive(false);
                m_NormalPoint[1].SetActive(false);
                m_NormalPoint[2].SetActive(false);
                // Digit i is nScore % 10^(i+1) / 10^i. For nScore 57: i 0 gives 57 % 10 / 1 = 7; i
                // 1 gives 57 % 100 / 10 = 5, and since 57 < 100 the loop stops, leaving the
                // hundreds slot hidden.
                for (int i = 0; i < 3; ++i)
                {
                    m_NormalPoint[i].SetActive(true);
                    int nMutiple = 10;
                    int nNum = 1;
                    for (int j = 0; j < i; ++j)
                    {
                        nMutiple *= 10;
                        nNum *= 10;
                    }
                    int nResultNum = nScore % nMutiple / nNum;
                    m_NormalPoint[i].GetComponent<UIButton>().SetTexture(Resources.Load("UITexture/font_num_" + nResultNum.ToString()) as Texture2D);
                    // Stops once the remaining slots would only hold leading zeros, so 0 shows a
                    // single "0"; a score of 1000 or more never hits this break and shows only its
                    // lowest three digits.
                    if (nScore < nMutiple)
                    {
                        break;
                    }
                }
                break;
            // A homerun shows its score the same way in three slots, and the combo group stays
            // hidden unless nCombo is positive.
            case eHIT_SCORE_TYPE.eHST_HOMERUN:
                m_HomerunGroupObj.SetActive(true);
                m_HomerunComboGroupObj.SetActive(false);
                m_HomeRunPoint[0].SetActive(false);
                m_HomeRunPoint[1].SetActive(false);
                m_HomeRunPoint[2].SetActive(false);
                for (int i = 0; i < 3; ++i)
                {
                    m_HomeRunPoint[i].SetActive(true);
                    int nMutiple = 10;
                    int nNum = 1;
                    for (int j = 0; j < i; ++j)
                    {
                        nMutiple *= 10;
                        nNum *= 10;
                    }
                    int nResultNum = nScore % nMutiple / nNum;
                    m_HomeRunPoint[i].GetComponent<UIButton>().SetTexture(Resources.Load("UITexture/font_num_" + nResultNum.ToString()) as Texture2D);
                    if (nScore < nMutiple)
                    {
                        break;
                    }
                }
                // With a combo the count and a combo score of nCombo * 100 are both drawn digit by
                // digit, again starting from the ones slot.
                if (nCombo > 0)
                {
                    m_HomerunComboGroupObj.SetActive(true);
                    m_HomeRunCombo[0].SetActive(false);
                    m_HomeRunCombo[1].SetActive(false);
                    m_HomeRunCombo[2].SetActive(false);
                    for (int i = 0; i < 3; ++i)
                    {
                        m_HomeRunCombo[i].SetActive(true);
                        int nMutiple = 10;
                        int nNum = 1;
                        for (int j = 0; j < i; ++j)
                        {
                            nMutiple *= 10;
                            nNum *= 10;
                        }
                        int nResultNum = nCombo % nMutiple / nNum;
                        m_HomeRunCombo[i].GetComponent<UIButton>().SetTexture(Resources.Load("UITexture/font_num_" + nResultNum.ToString()) as Texture2D);
                        if (nCombo < nMutiple)
                        {
                            break;
                        }
                    }
                    m_HomeRunComboPoint[0].SetActive(false);
                    m_HomeRunComboPoint[1].SetActive(false);
                    m_HomeRunComboPoint[2].SetActive(false);
                    m_HomeRunComboPoint[3].SetActive(false);
                    // For nCombo 3 the combo score is 300: slots 0 and 1 get 0 and slot 2 gets 3,
                    // then 300 < 1000 stops the loop and the thousands slot stays hidden.
                    int nComboPoint = nCombo * 100;
                    for (int i = 0; i < 4; ++i)
                    {
                        m_HomeRunComboPoint[i].SetActive(true);
                        int nMutiple = 10;
                        int nNum = 1;
                        for (int j = 0; j < i; ++j)
                        {
                            nMutiple *= 10;
                            nNum *= 10;
                        }
                        int nResultNum = nComboPoint % nMutiple / nNum;
                        m_HomeRunComboPoint[i].GetComponent<UIButton>().SetTexture(Resources.Load("UITexture/font_num_" + nResultNum.ToString()) as Texture2D);
                        if (nComboPoint < nMutiple)
                        {
                            break;
                        }
                    }
                }
                break;
            // Foul, strike and swing-strike share the foul group and differ only in which of its
            // three images is on.
            case eHIT_SCORE_TYPE.eHST_FOUL:
                m_FoulGroupObj.SetActive(true);
                m_FoulImg.SetActive(true);
                m_StrikeImg.SetActive(false);
                m_SwingImg.SetActive(false);
                break;
            case eHIT_SCORE_TYPE.eHST_STRIKE:
                m_FoulGroupObj.SetActive(true);
                m_FoulImg.SetActive(false);
                m_StrikeImg.SetActive(true);
                m_SwingImg.SetActive(false);
                break;
            // A ball shows only m_BallImg; the foul group stays hidden from the reset above.
            case eHIT_SCORE_TYPE.eHST_BALL:
                {
                    m_BallImg.SetActive(true);
                }            
                break;
            case eHIT_SCORE_TYPE.eHST_SWINGSTRIKE:
                m_FoulGroupObj.SetActive(true);
                m_FoulImg.SetActive(false);
                m_StrikeImg.SetActive(false);
                m_SwingImg.SetActive(true);
                break;
            // Clear shows nothing, so after the reset every result display is hidden.
            case eHIT_SCORE_TYPE.eHST_CLEAR:
                break;
        }
        // MonoBehaviour.Invoke calls OnClearScore by name on the scene manager after 1.5 seconds.
        if( Type != eHIT_SCORE_TYPE.eHST_CLEAR)
            m_SceneManager.Invoke("OnClearScore", 1.5f);
    }

    public void UpdateFlyDist( float fDist )
    {
        SpriteText distText = m_FlyDisObj.GetComponent<SpriteText>();
        // The cast truncates, so 123.9 is shown as "123M".
        int nDist = (int)fDist;
        distText.Text = nDist.ToString() + "M" ;
    }


    public void UpdateTotalScore( float fScore )
    {
        SpriteText dist = m_TotalFlyDisObj.GetComponent<SpriteText>();
        // Truncated the same way before it is shown, with no unit.
        int nScore = (int)fScore;
        dist.Text = nScore.ToString();
    }

    /// <summary>
    /// Writes the five end-of-session values into their labels; only the max distance gets an "M"
    /// suffix.
    /// </summary>
    public void UpdateResult( int nBestScore, int nScore, int nHomerunCount, int nMaxDist , int nMaxCombo )
    {
        SpriteText dist = m_BestScore.GetComponent<SpriteText>();
        int nTemp = nBestScore;
        dist.Text = nTemp.ToString();

        dist = m_Score.GetComponent<SpriteText>();
        nTemp = nScore;
        dist.Text = nTemp.ToString();

        dist = m_HomerunCount.GetComponent<SpriteText>();
        nTemp = nHomerunCount;
        dist.Text = nTemp.ToString();

        dist = m_MaxDist.GetComponent<SpriteText>();
        nTemp = nMaxDist;
        dist.Text = nTemp.ToString() + "M";

        dist = m_MaxCombo.GetComponent<SpriteText>();
        nTemp = nMaxCombo;
        dist.Text = nTemp.ToString();
    }

	//------------------------------------------------------------------------------------
	/**
		@prief  BallPicker의 활성화/비활성화 처리
		@param  bActive : 활성여부
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public void SetActiveBallPicker(bool bActive, Vector2 pitchPos)
	{
		// The position is set whether the picker is being shown or hidden, with a fixed z of
		// -0.06.
		m_BallPicker.SetActive(bActive);
		m_BallPicker.transform.position = new Vector3(pitchPos.x, pitchPos.y, -0.06f);
	}

	public void SetActiveImpactRange(bool bActive)
	{
	}

	//------------------------------------------------------------------------------------
	/**
		@prief  스트라이크 존 보일지 말지 처리
		@param  bActive : 활성여부
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public void SetActiveStrikePicker(bool bActive)
	{
		m_StrikPicker.SetActive(bActive);
	}

	//------------------------------------------------------------------------------------
	/**
		@prief  스트라이크존 위치 Set
		@param  Pos : 정해진 위치
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public void SetStrikePickerPosition(Vector3 Pos)
	{
        // Only x and y of Pos are used; z is fixed at 0.1.
        m_StrikPicker.transform.position = new Vector3(Pos.x, Pos.y, 0.1f);
	}

	//------------------------------------------------------------------------------------
	/**
		@prief  스트라이크 게이지 표시 / 비표시
		@param  bActive : 보이고/안보이고
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public void SetActiveStrikeGauge(bool bActive)
	{
		//초기화 먼저 하고 표시 안한거 보기 싫어..
		if (!bActive)
			m_StrikeGauge.transform.localScale = new Vector3(0.1f, 0.1f, 0.0f);

		// Hiding resets the scale to 0.1 first, so the next time the gauge is shown it starts from
		// that small size until UpdateStrikeGauge sets another.
		m_StrikeGauge.SetActive(bActive);
	}

	//------------------------------------------------------------------------------------
	/**
		@prief  스트라이크 게이지 위치 설정
		@param  
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public void SetStrikeGaugePosition(Vector3 pos)
	{
        // Same fixed z of 0.1 as the strike picker.
        m_StrikeGauge.transform.position = new Vector3(pos.x, pos.y, 0.1f);
	}

	//------------------------------------------------------------------------------------
	/**
		@prief  스트라이크 게이지 스케일 변화 
		@param  fScale : Scale 값
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public void UpdateStrikeGauge(float fScale)
	{
		// x and y take fScale, z is flattened to 0.
		m_StrikeGauge.transform.localScale = new Vector3(fScale, fScale, 0.0f);
	}

	//------------------------------------------------------------------------------------
	/**
		@prief  게임 UI 메뉴 버튼 activeFalse, true
		@param  bActive : ActiveFalse, True 여부
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public void SetActiveMenuButton(bool bActive)
	{
	    m_MenuButton.SetActive(bActive);
	}
	//------------------------------------------------------------------------------------
	/**
		@prief  히트 게이지
		@param  rate : 값
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public void UpdateHitGuage(float rate)
	{
		// Out-of-range rates are clamped: 1.3 becomes 1 and -0.2 becomes 0.
		if (rate > 1.0f)
			rate = 1.0f;
		else if (rate < 0.0f)
			rate = 0.0f;
		m_UIHitGuage.GetComponent<UISlider>().Value = rate;
	}

	//------------------------------------------------------------------------------------
	/**
		@prief  히트 게이지
		@param  vPos : 위치 벡터
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public void UpdateHitGuage(Vector3 vPos)
	{
		// Positions at or beyond HIT_GUAGE_LENGTH - 1 along z leave the gauge unchanged.
		if (vPos.z > LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_HIT_GUAGE_LENGTH) - 1)
			return;

		// With HIT_GUAGE_LENGTH 10, z 4 gives a percent of 0.5 and a value of 0.5; z -1 gives a
		// full gauge of 1 and z 9 is rejected by the check above. The gauge therefore empties as z
		// grows.
		float percent = (vPos.z + 1) / LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_HIT_GUAGE_LENGTH);
		m_UIHitGuage.GetComponent<UISlider>().Value = 1.0f - percent;
	}

	//------------------------------------------------------------------------------------
	/**
		@prief  히트 게이지 리셋
		@param  없음
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public void ResetHitGuage()
	{
		m_UIHitGuage.GetComponent<UISlider>().Value = 0f;
	}

	//------------------------------------------------------------------------------------
	/**
		@prief  히트 인디케이터의 포지션 불러오기
		@param  없음
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public Vector2 GetHitIndicatorPosition()
	{
		// The Vector3 position converts to Vector2, dropping z.
		return m_HitIndicator.transform.position;
	}

	//------------------------------------------------------------------------------------
	/**
		@prief  히트 인디케이터의 포지션 세팅
		@param  pos : 정해진 Position
		@return 없음
	*/
	//------------------------------------------------------------------------------------
	public void SetHitIndicatorPosition(Vector2 pos)
	{
		// Only x and y change; the indicator keeps its z.
		Vector3 currPointerPos = m_HitIndicator.transform.position;
		currPointerPos.x = pos.x;
		currPointerPos.y = pos.y;

		m_HitIndicator.transform.position = currPointerPos;
	}

    /// <summary>
    /// Touch input for the left stick: a touch that begins inside the board claims the stick, moves
    /// of that same finger drag the indicator, and its end or cancel releases it and recentres
    /// everything. Stationary touches are ignored.
    /// </summary>
    protected void PollTouchpad()
    {
        // At most the first five touches are looked at each frame.
        int iAble = Mathf.Min(5, Input.touchCount);

        for (int i = 0; i < iAble; i++)
        {
            Touch t = Input.GetTouch(i);
            switch (t.phase)
            {
                case TouchPhase.Moved:
                    {
                        // Only the finger that claimed the stick moves it; the out overload of
                        // CheckStickOnMouse rewrites the position before it is mapped.
                        if (t.fingerId == m_nLeftStickTouchId && m_bOnLeftStick)
                        {
                            // Shut off events triggered by GUI items on screen
                            Vector2 mousePos = t.position;
                            GameUI.CheckStickOnMouse(m_StickBackBoard.pixelInset, mousePos, out mousePos, false);
                            AdjustZoneBox(mousePos, false);
                        }
                    }
                    break;
                case TouchPhase.Began:
                    {
                        // The bool overload tests whether the touch starts on the board. A later
                        // finger that begins on the board replaces the tracked finger ID.
                        if (GameUI.CheckStickOnMouse(m_StickBackBoard.pixelInset, t.position, false) == true)
                        {
                            // Shut off events triggered by GUI items on screen
                            Vector2 mousePos = t.position;
                            GameUI.CheckStickOnMouse(m_StickBackBoard.pixelInset, mousePos, out mousePos, false);
                            m_nLeftStickTouchId = t.fingerId;
                            m_bOnLeftStick = true;
                            AdjustZoneBox(mousePos, false);
                        }
                    }
                    break;
                case TouchPhase.Canceled:
                case TouchPhase.Ended:
                    {
                        // Releasing the owning finger clears the claim and recentres the
                        // indicator, boxes and knob.
                        if (t.fingerId == m_nLeftStickTouchId && m_bOnLeftStick == true)
                        {
                            m_nLeftStickTouchId = -1;
                            m_bOnLeftStick = false;
                            AdjustContactBox(Vector2.zero, true);
                        }
                    }
                    break;
            }
        }
    }

    public override void Update()
    {
       // Editor and GlobalData.g_SKTV builds read the left mouse button; other builds read touches
       // through PollTouchpad. The right joystick is updated last on every path.
       if(Application.isEditor)
        {
            if (Input.GetMouseButton(0))
            {
                Vector2 mousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

                //최초로 터치한후 드래그 중인지 확인
                if (m_bOnLeftStick)
                {
                    // Shut off events triggered by GUI items on screen
                    GameUI.CheckStickOnMouse(m_StickBackBoard.pixelInset, mousePos, out mousePos, false);

                    if (m_HitIndicatorLock == false)
                        AdjustZoneBox(mousePos, false);
                }
                else
                {
                    // A new drag only starts when the press lands on the board; m_bOnLeftStick is
                    // set even when the lock stops the indicator from moving.
                    if (GameUI.CheckStickOnMouse(m_StickBackBoard.pixelInset, mousePos, false) == true)
                    {
                        // Shut off events triggered by GUI items on screen
                        Vector2 fixedPos = mousePos;
                        GameUI.CheckStickOnMouse(m_StickBackBoard.pixelInset, fixedPos, out fixedPos, false);
                        m_bOnLeftStick = true;

                        if (m_HitIndicatorLock == false)
                            AdjustZoneBox(fixedPos, false);
                    }
                }
            }
            else
            {
                // Releasing the button only ends the drag; unlike the touch path, the indicator
                // and knob stay where they were.
                m_bOnLeftStick = false;
            }
        }
        else if (GlobalData.g_SKTV)
        {
            // Same logic as the editor branch above.
            if (Input.GetMouseButton(0))
            {
                Vector2 mousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

                //최초로 터치한후 드래그 중인지 확인
                if (m_bOnLeftStick)
                {
                    // Shut off events triggered by GUI items on screen
                    GameUI.CheckStickOnMouse(m_StickBackBoard.pixelInset, mousePos, out mousePos, false);

                    if (m_HitIndicatorLock == false)
                        AdjustZoneBox(mousePos, false);
                }
                else
                {
                    if (GameUI.CheckStickOnMouse(m_StickBackBoard.pixelInset, mousePos, false) == true)
                    {
                        // Shut off events triggered by GUI items on screen
                        Vector2 fixedPos = mousePos;
                        GameUI.CheckStickOnMouse(m_StickBackBoard.pixelInset, fixedPos, out fixedPos, false);
                        m_bOnLeftStick = true;

                        if (m_HitIndicatorLock == false)
                            AdjustZoneBox(fixedPos, false);
                    }
                }
            }
            else
            {
                m_bOnLeftStick = false;
            }
        }
        else
        {
            // Touch handling does not check m_HitIndicatorLock.
            PollTouchpad();        
        }											
        	

        // Pumped every frame on every input path so its press, release and change delegates can
        // fire.
        m_RjoyStick.Update();
    }

    /// <summary>
    /// Builds one scroll list row per equipped batter card. If the player card manager has not
    /// loaded, default team data for the team UID is set first. Each row's click control is
    /// appended to m_BatterObjectList in lineup order, which is how GetSelectBatter maps a click
    /// back to a lineup index.
    /// </summary>
    public void SetBatterLineUp()
    {
        uint myTeamUID = (uint)LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
        if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded() == false)
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.SetDefaultMyTeamData(myTeamUID);

        // One info object is reused for every row; initialize reloads it from each card ID.
        BPlayerCardBaseInfo _info = new BPlayerCardBaseInfo();
        
        PlayerCard[] lineup;
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out lineup);
        for (int i = 0; i < lineup.Length; ++i)
        {
            // The row is instantiated from the "UI/HomerunModeBatterInfo" resource.
            GameObject go0 = UnityEngine.Object.Instantiate(Resources.Load("UI/HomerunModeBatterInfo")) as GameObject;

            UIListItemContainer ui0 = go0.GetComponent<UIListItemContainer>();
            _info.initialize(lineup[i].GetCardID());

            string pos = Utility.GetCardPositionCompactName ((int)_info.GetMainPosition());
            // Substring(2) keeps the year's last two digits, so a year of 2013 and a position "C"
            // give "13 Name (C)".
            ui0.GetTextElement("Info_Name").Text = _info.GetYear().ToString().Substring(2) + " " + _info.GetName() + " (" + pos + ")";
            ui0.GetElement("Info_Grade").gameObject.GetComponent<UIButton>().Text = _info.GetGrade().ToString();
            // Power combines the card's base batter power with its B_POWER bonus through
            // GameRule.CalcStat, then truncates to an int.
            int nPower = (int)GameRule.CalcStat(_info.GetBatterPower(), lineup[i].GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER),0, 5);
            ui0.GetTextElement("Info_Power").Text = "POW " + nPower.ToString();

			
			UIAdjustTool adjust = new UIAdjustTool();
			// Applies the "HomerunModeBatter_UIInfo" layout data to the new row before it is added
			// to the list.
			adjust.LoadUIInfoInObject("HomerunModeBatter_UIInfo",go0);
			
            m_BatterList.GetComponent<UIScrollList>().AddItem(ui0);
            GameObject eventControl = ui0.GetElement("EventClick2").gameObject;
            eventControl.GetComponent<UIRadioBtn>().soundToPlay = GameObject.Find("Eff_Select").GetComponent<AudioSource>() ;
            // Entries are only appended here, so an entry's index is the order in which its row
            // was added.
            m_BatterObjectList.Add(eventControl);
        }
    }

    /// <summary>
    /// Returns the index in m_BatterObjectList of the scroll list's last clicked control, or -1
    /// when nothing has been clicked or the control is not one of the stored rows.
    /// </summary>
    public int GetSelectBatter()
    {        
        IUIObject child = m_BatterList.GetComponent<UIScrollList>().LastClickedControl;
        if(child != null)
        {
            for(int i = 0; i < m_BatterObjectList.Count; ++i)
            {
                if(m_BatterObjectList[i] == child.gameObject)
                {
                    return i;
                }
            }
        }

        return -1;
    }

    public GameObject GetBatterZoneObj()
    {
        return m_BatterZone;
    }
}
