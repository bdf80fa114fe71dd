using UnityEngine;

public class FPS : MonoBehaviour
{
    public float updateInterval = 0.5f;
    public bool bGUI = false;
    private float accum   = 0.0f;	// 프레임 레이트
    private int   frames  = 0;		// 프레임 업데이트 갯수
    private float timeleft;			// 업데이트 간격을 위한 시간 카운팅 변수
    private float fps = 0.0f;		// 한 프레임의 maxframe이 반영된 per 수치
    public float FrameRate
    {
        get
        {
            return fps;
        }
        set
        {
            fps = value;
        }
    }


    SpriteText m_Text = null;

    // Use this for initialization
    void Start()
    {
        timeleft = updateInterval;
        m_Text = GetComponent<SpriteText>() as SpriteText;
    }

    // Update is called once per frame
    void Update()
    {
        timeleft -= Time.deltaTime;
        // Sums the per-frame rates, e.g. a deltaTime of 0.02 at timeScale 1 adds 50; fps is their
        // mean over the interval.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        if (timeleft <= 0.0)
        {
            // frame rate 계산법
            fps = accum / frames;
            // Overshoot past zero is dropped rather than carried into the next interval.
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
           // The value is truncated, so 59.9 shows "59FPS".
           int i_fps = (int)fps;
           if (m_Text != null)
           {
               m_Text.Text = i_fps.ToString() + "FPS";
           }
        }
    }

    void OnGUI()
    {
        if (bGUI)
        {
            GUI.Label(new Rect(10, 90, 400, 30), "FPS : " + fps.ToString());
        }
    }
}
