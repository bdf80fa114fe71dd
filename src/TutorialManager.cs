/*
 * Shows a tutorial image popup per tutorial index, fading it in, freezing the game, and fading it
 * out when the image is tapped. ActiveTutorial builds the shared popup once, checks the saved read
 * record, loads the mapped texture and enters ActiveStart. FixedUpdate then steps the image alpha
 * and advances the TutorialSeq states. The time scale in force at activation is backed up in
 * m_TimeSclae and put back on dismissal. PauseTutorial and UnPauseTutorial move the popup around a
 * pause and re-freeze time afterwards, while the tutorial button reopens the last index through
 * ActiveSavedTutorial.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    //튜토리얼 띄우는것의 상태.
    enum TutorialSeq
    {
        None = 0,
        ActiveStart,        //튜토리얼 활성화 시작
        Active,             //튜토리얼 활성화 상태
        DeactiveStart,      //튜토리얼 비활성화 시작
    };

    private TutorialSeq m_ActiveSeq = TutorialSeq.None;     //튜토리얼 띄우는것의 상태.

    private GameObject m_TutorialBtn;               //튜토리얼 버튼오브젝트
    /// <summary>
    /// Set when the fade-in completes; DeactiveTutorial ignores taps until more than 50 rendered
    /// frames have passed since then.
    /// </summary>
    private int m_ActiveTime;               //튜토리얼 띄워진 시간(프레임)
    private int m_SavedTutorial = -1;               //튜토리얼 Index
    private GameObject m_TutorialPopup;             //튜토리얼 팝업오브젝트
    private GameObject m_TutorialImgObj;            //튜토리얼 이미지 오브젝트
    private UIButton m_TutorialImg;             //튜토리얼 이미지 컴포넌트
    private float m_TimeSclae;              //튜토리얼 활성화 직전 타임스케일을 백업
    private bool m_bPaused = false;                 //타임스케일이 멈춘뒤 돌아왔을때 튜토리얼이 될때 체크용.
    private GameScene m_ActivedScene;               //활성화된 튜토리얼이 있는 씬

    /// <summary>
    /// Maps each tutorial index (0-26) to the number appended to UITexture/tutorial; filled in
    /// Initialize.
    /// </summary>
    private ushort[] m_ImgIndex = new ushort[27];            //튜토리얼 페이지에 쓰여질 이미지

    void Awake()
    {
        // The manager survives scene loads, so the saved index, popup reference and m_ActivedScene
        // carry over between scenes.
        DontDestroyOnLoad(gameObject);
        Initialize();
    }

    //초기화
    public void Initialize()
    {
        for (int i = 0; i < 18; ++i)
        {
            m_ImgIndex[i] = (ushort)i;
        }
        // Indices 0-17 keep their own number, 22-26 map to 18-22 and 18-21 map to 23-26; for
        // example index 19 loads UITexture/tutorial24.
        m_ImgIndex[22]      = 18;
        m_ImgIndex[23]      = 19;
        m_ImgIndex[24]      = 20;
        m_ImgIndex[25]      = 21;
        m_ImgIndex[26]      = 22;
        m_ImgIndex[18]      = 23;
        m_ImgIndex[19]      = 24;
        m_ImgIndex[20]      = 25;
        m_ImgIndex[21]      = 26;
    }

    //일시정지 해제시 튜토리얼 재활성화
    public void ActiveSavedTutorial()
    {
        // Reopens only in the scene where the popup was built; a saved index of -1 is rejected by
        // ActiveTutorial's range check, and bSaved true skips the read record.
        if (m_ActivedScene != GlobalData.GetLevelManager().GetCurrentScene())
        {
            return;
        }

        ActiveTutorial(m_SavedTutorial, true);
    }

    //초기화
    public void ReInit()
    {
        m_ActiveSeq = TutorialSeq.None;
        ClearSavedTutorial();
    }

    //해당 튜토리얼 데이터저장 삭제
    public void ClearSavedTutorial()
    {
        m_SavedTutorial = -1;
        if (m_TutorialPopup != null)
        {
            // A visible image means time is frozen, or about to be frozen by FixedUpdate, so the
            // backed-up scale is put back.
            if (m_TutorialImgObj.activeSelf == true)
            {
                Time.timeScale = m_TimeSclae;
            }
            m_TutorialPopup.SetActive(false);
            m_ActiveSeq = TutorialSeq.None;
        }
    }

    //튜토리얼 이미지 생성, 몇번뮤토리얼인지에 따라 이미지는 다름.
    public void ActiveTutorial(int idx, bool bSaved = false)
    {
        if (idx < 0 || idx >= 27) return;
        // A tutorial that is fading in, shown or fading out blocks a new one.
        if (IsOnTutorial() == true) return;

        m_bPaused = false;
        m_SavedTutorial = idx;
        //팝업오브젝트 생성
        if (m_TutorialPopup == null)
        {
            m_TutorialPopup = Instantiate(Resources.Load("UI/TutorialPrefab")) as GameObject;
            m_TutorialBtn = GameObject.Find("tuto_Btn");
            UIAdjustTool tool = new UIAdjustTool();
            tool.LoadUIInfoInObject("TutorialPrefab_UIInfo", m_TutorialPopup);

            // The popup is built once, so this setup follows the index of the first call only: 1-6
            // and 25 keep tuto_Btn visible at 0.6 alpha, while other indices hide it and enable
            // the shortcut button instead.
            if (( idx >= 1 && idx <= 6 ) || (idx == 25) )
            {
                UIButton t = m_TutorialBtn.GetComponent<UIButton>();
                t.SetColor(new Color(1.0f, 1.0f, 1.0f, 0.6f));
            }

            else
            {
                m_TutorialBtn.SetActive(false);

                GameObject shortCutObj = GameObject.Find("Shortcut_TutorialButton");
                if (shortCutObj)
                {
                    UIButton tsb = shortCutObj.GetComponent<UIButton>();
                    if (tsb)
                    {
                        tsb.controlIsEnabled = true;
                    }
                }
            }

            m_ActivedScene = GlobalData.GetLevelManager().GetCurrentScene();
        }

        m_TutorialPopup.SetActive(true);

        GameObject camObj = GameObject.Find("UICamera");
        if (camObj != null)
        {
            if (( idx >= 1 && idx <= 6 ) || (idx == 25))
            {
                m_TutorialPopup.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            }
            else
            {
                // Other indices sit 0.1 beyond the UI camera's near clip plane on z.
                m_TutorialPopup.transform.localPosition = new Vector3(0.0f, 0.0f, camObj.transform.localPosition.z + camObj.camera.nearClipPlane + 0.1f);
            }
        }

        //튜토리얼 이미지 오브젝트 없으면 찾아줌
        if (m_TutorialImgObj == null)
        {
            m_TutorialImgObj = GameObject.Find("tuto_Image");
        }

        //튜토리얼 버튼 달기(초기 튜토리얼에서만 작용)
        UIButton tutorialBtn = m_TutorialBtn.GetComponent<UIButton>();
        if (bSaved == false)
        {
            tutorialBtn.scriptWithMethodToInvoke = this;
            tutorialBtn.methodToInvoke = "ActiveSavedTutorial";

            //한번 튜토리얼을 읽은 인덱스라면 다시 읽지 않음.
            if (idx >= 0 && idx < 22 && GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_bTutorialRecord[idx] == false)
            {
                GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_bTutorialRecord[idx] = true;
            }
            else
            {
                m_TutorialImgObj.SetActive(false);
                return;
            }

            GlobalData.GetLevelManager().m_GameDataStorage.WriteGameConfigData();
        }

        m_ActiveSeq = TutorialSeq.ActiveStart;

        m_TutorialImgObj.SetActive(true);

        m_TutorialImg = m_TutorialImgObj.GetComponent<UIButton>();
        m_TutorialImg.scriptWithMethodToInvoke = this;
        m_TutorialImg.methodToInvoke = "DeactiveTutorial";
        // Alpha starts at 0 for the fade-in that FixedUpdate runs.
        m_TutorialImg.SetColor(new Color(1.0f, 1.0f, 1.0f, 0.0f));
        m_TutorialImg.SetTexture(Resources.Load("UITexture/tutorial" + m_ImgIndex[idx]) as Texture2D);

        //튜토리얼 띄우면 타임스케일 영향을 안받아서 타임스케일 0으로 만들기 전 백업해줌.
        m_TimeSclae = Time.timeScale;
    }
    
    public void ForceDeactiveTutorial()
    {
        // Restores time and hides the image at once, with no fade-out.
        Time.timeScale = m_TimeSclae;
        m_ActiveSeq = TutorialSeq.None;
        m_TutorialImgObj.SetActive(false);
    }

    //튜토리얼 지우기, 띄우기와 비슷한 구조, 페이드인 아웃의 효과가 있음.
    public void DeactiveTutorial()
    {
        //튜토리얼을 띄우면서 이전 프레임의 이미지들을 전부 그려낼 수 있도록 프레임 보장.
        if (Time.renderedFrameCount > m_ActiveTime + 50)
        {
            Time.timeScale = m_TimeSclae;
            m_ActiveSeq = TutorialSeq.DeactiveStart;
        }
        
    }

    public void PauseTutorial()
    {
        if (IsOnTutorial() == true)
        {
            GameObject camObj = GameObject.Find("UICamera");
            if (camObj != null)
            {
                if ((m_SavedTutorial >= 1 && m_SavedTutorial <= 6) || ( m_SavedTutorial == 25 ))
                {
                    m_TutorialPopup.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                }
                else
                {
                    // While paused, the popup sits 3.0 past the near clip plane instead of 0.1.
                    m_TutorialPopup.transform.localPosition = new Vector3(0.0f, 0.0f, camObj.transform.localPosition.z + camObj.camera.nearClipPlane + 3.0f);
                }
            }

            m_bPaused = true;
        }
    }

    public void UnPauseTutorial()
    {
        if (IsOnTutorial() == true && m_bPaused == true)
        {
            GameObject camObj = GameObject.Find("UICamera");
            if (camObj != null)
            {
                if ((m_SavedTutorial >= 1 && m_SavedTutorial <= 6) || (m_SavedTutorial == 25))
                {
                    m_TutorialPopup.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                }
                else
                {
                    m_TutorialPopup.transform.localPosition = new Vector3(0.0f, 0.0f, camObj.transform.localPosition.z + camObj.camera.nearClipPlane + 0.1f);
                }
            }

            // Re-freezes time only if the tutorial was showing when paused; the flag is cleared
            // either way.
            Time.timeScale = 0.0f;
        }

        m_bPaused = false;
    }

    void FixedUpdate()
    {
        switch (m_ActiveSeq)
        {

            case TutorialSeq.ActiveStart:
                // 띄우는 시작이면 이미지 UI의 색을 바꿔 페이드 인 효과를 줌.
                if (m_TutorialPopup && m_TutorialImg)
                {
                    // Alpha rises 0.3 per fixed step (0, 0.3, 0.6, 0.9, 1.2), so the fifth step
                    // freezes time; with the scale at 0, FixedUpdate stops and the Active state
                    // holds until DeactiveTutorial.
                    if(m_TutorialImg.Color.a >= 1.0f)
                    {
                        Time.timeScale = 0.0f;
                        m_ActiveTime = Time.renderedFrameCount;
                        m_ActiveSeq = TutorialSeq.Active;
                        
                    }
                    else
                    {
                        m_TutorialImg.SetColor(new Color(1.0f, 1.0f, 1.0f, m_TutorialImg.Color.a+0.3f));
                    }
                }
                break;


            case TutorialSeq.DeactiveStart:
                //지우는 시작이면 이미지 UI의 색을 바꿔 페이드 아웃 효과를 줌.
                if (m_TutorialPopup && m_TutorialImg)
                {
                    // The fade-out subtracts 0.3 per step until alpha is at or below 0, then
                    // returns to None and hides the image.
                    if (m_TutorialImg.Color.a <= 0.0f)
                    {
                        m_ActiveSeq = TutorialSeq.None;
                        m_TutorialImgObj.SetActive(false);
                    }
                    else
                    {
                        m_TutorialImg.SetColor(new Color(1.0f, 1.0f, 1.0f, m_TutorialImg.Color.a - 0.3f));
                    }
                }
                break;
        };
    }

    public bool IsOnTutorial()
    {
        // True in ActiveStart, Active and DeactiveStart.
        return m_ActiveSeq > 0;
    }

}
