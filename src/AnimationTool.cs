/*
 * Runs a Unity test scene for viewing a player's animation clips and editing per-bone scale. Start
 * creates a player and a catcher through GameRule, lists the player's clips, and starts the first
 * one. OnGUI buttons step through clips, switch loop, auto-advance and cross-fade modes, change
 * playback speed, and chain a short player, catcher and ball sequence. ScaleData records each
 * bone's scale, position and parent in m_BoneScaleList. That list is filled by walking the
 * player's hierarchy or by loading a text file, written back to a file, and reapplied every
 * LateUpdate while scale updating is on.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Holds one bone's transform values and parent by hand, separate from the live Transform, so the
/// values survive detaching and reattaching the bone. Loaded entries never get a parent.
/// </summary>
public class ScaleData
{
    GameObject m_GameObject;
    /// <summary>
    /// Starts at unit scale, the value SaveScaleData treats as unchanged.
    /// </summary>
    Vector3 m_localScale = new Vector3(1f,1f,1f);
    Vector3 m_localPosition;
    GameObject m_Parent;

    public void SetGameObject( GameObject go )
    {
        m_GameObject = go;
    }

    public GameObject GetGameObject()
    {
        return m_GameObject;
    }

    public void SetParent( GameObject parent )
    {
        m_Parent = parent;
    }

    public GameObject GetParent()
    {
        return m_Parent;
    }


    public void SetLocalScale( Vector3 scale )
    {
        m_localScale = scale;
    }

    public Vector3 GetLocalScale()
    {
        return m_localScale;
    }

    public void SetLocalPosition( Vector3 pos )
    {
        m_localPosition = pos;
    }

    public Vector3 GetLocalPosition()
    {
        return m_localPosition;
    }
}

public class AnimationTool : MonoBehaviourExtend
{
    string currAniName;
    /// <summary>
    /// Set once in Start from the clip count and used as the upper bound for currAnimNo.
    /// </summary>
    new int animationCount;
    int currAnimNo;

    /// <summary>
    /// Clip names in the order the Animation component enumerates them; currAnimNo indexes this
    /// list.
    /// </summary>
    System.Collections.Generic.List<string> animationList;

    string LoopButtonString;
    bool bLoop;
    bool bAniCircleMode;
    private string CircleButtonString;
    bool bInterpolate;
    bool bScaleUpdate;

    Player m_Player;
    Player m_CatcherPlayer;


    public bool m_bAttacker;

    public string m_FileName = string.Empty;

    GameObject m_HDBall;

    /// <summary>
    /// Keyed by bone name. ApplyScale and LoadScaleData clear and refill it, and LateUpdate,
    /// DettachObject, AttachObject and SaveScaleData read it.
    /// </summary>
    Dictionary<string, ScaleData> m_BoneScaleList;

    public int m_TeamNo = 100000;
    public int m_PlayerID = 10000100;

    public PLAYER_MOTION2 m_CurrMotion = PLAYER_MOTION2.NoMotion;

    public string m_strCurrMotion = string.Empty;
    float fAnimSpeed = 1.0f;

    Vector3 hitPos = Vector3.zero;

    public override int GetClassType() { return 8; }
    public override void RJoystickOnPress(RJoyStick stick)
    {

    }
    public override void RJoyStickOnRelease(RJoyStick stick)
    {
    }
    public override void RJoyStickOnChange(RJoyStick stick)
    {
    }
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    {
    }
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
    {
    }

    /// <summary>
    /// Pushes fAnimSpeed onto every animation state of the player, not just the current one, so a
    /// later clip change keeps the chosen speed.
    /// </summary>
    void ApplyAnimSpeed()
    {
        foreach (AnimationState state in m_Player.GetGameObject().animation)
        {
            state.speed = fAnimSpeed;
        }
    }


    // Use this for initialization
    void Start()
    {
        // Created before anything else because LateUpdate and the scale buttons read it from the
        // first frame.
        m_BoneScaleList = new Dictionary<string, ScaleData>();

        animationList = new List<string>();

        // Make player
        GlobalData.SetLevelManager(GameObject.Find("LevelManager").GetComponent<s_LevelManager>());
        // The edited player is a batter or a pitcher depending on m_bAttacker. The catcher always
        // uses the same team and player IDs.
        if (m_bAttacker)
        {
            m_Player = GameRule.CreatePlayer((uint)m_TeamNo, (uint)m_PlayerID, GAME_ROLE.eGR_BATTER);
        }
        else
        {
            m_Player = GameRule.CreatePlayer((uint)m_TeamNo, (uint)m_PlayerID, GAME_ROLE.eGR_PITCHER);
        }

        m_CatcherPlayer = GameRule.CreatePlayer((uint)m_TeamNo, (uint)m_PlayerID, GAME_ROLE.eGR_CATCHER);

        // Catcher sits at z = -1.8 and the player at z = 18.44, both on the x = 0 line, and the
        // player is turned to face the catcher.
        m_CatcherPlayer.SetPosition(new Vector3(0.0f, 0.0f, -1.8f));
        m_Player.SetPosition(new Vector3(0.0f, 0.0f, 18.44f));

        m_Player.LookAt(m_CatcherPlayer.GetGameObject().transform.position);

        animationCount = m_Player.GetGameObject().animation.GetClipCount();
        // Enumeration order decides which number each clip gets in the PREV/NEXT display.
        foreach (AnimationState state in m_Player.GetGameObject().animation)
        {

            animationList.Add(state.name);
        }
        bLoop = false;
        LoopButtonString = "ONCE";

        bAniCircleMode = false;
        CircleButtonString = "CIRCLE ONCE";

        m_HDBall = GameObject.Find("HDBall");

        // Index 0 assumes the player has at least one clip, since PlayCurrentAnimation reads
        // animationList[0].
        currAnimNo = 0;
        PlayCurrentAnimation();
        ApplyAnimSpeed();

        GlobalData.g_LODObject = GameObject.Find("MainCamera");
    }



    // Update is called once per frame
    void Update()
    {
        // In circle mode the player moves on to the next clip once the current state is no longer
        // enabled, which happens when a clip played once finishes.
        if (bAniCircleMode)
        {
            AnimationState state = m_Player.GetGameObject().animation[currAniName];
            if (!state.enabled)
            {
                NextAnimation();
            }
        }

        Picking();
    }

    /// <summary>
    /// Steps back one clip and stops at 0 instead of wrapping. Pressing PREV on clip 0 restarts
    /// clip 0.
    /// </summary>
    void PrevAnimation()
    {
        currAnimNo--;

        if (currAnimNo < 0)
        {
            currAnimNo = 0;
        }

        PlayCurrentAnimation();
    }
    /// <summary>
    /// Steps forward one clip and stops at the last index. With 5 clips, index 4 stays at 4 and
    /// that clip is played again, which also happens each time circle mode reaches the end.
    /// </summary>
    void NextAnimation()
    {
        currAnimNo++;

        if (currAnimNo > animationCount - 1)
        {
            currAnimNo = animationCount - 1;
        }


        PlayCurrentAnimation();

    }

    /// <summary>
    /// Sets the wrap mode on the player's Animation component from bLoop. PlayCurrentAnimation
    /// calls it before starting a clip.
    /// </summary>
    void LoopMode()
    {
        if (bLoop)
        {
            m_Player.GetGameObject().animation.wrapMode = WrapMode.Loop;
        }
        else
        {
            m_Player.GetGameObject().animation.wrapMode = WrapMode.Once;
        }
    }

    /// <summary>
    /// Every mode or speed change goes through here. The speed and wrap mode are applied first,
    /// then the clip at currAnimNo is started, either instantly or by a 0.1 second cross-fade when
    /// bInterpolate is set.
    /// </summary>
    void PlayCurrentAnimation()
    {
        ApplyAnimSpeed();

        LoopMode();
        currAniName = animationList[currAnimNo];

        if (!bInterpolate)
        {
            m_Player.GetGameObject().animation.Play(currAniName);
        }
        else
        {
            m_Player.GetGameObject().animation.CrossFade(currAniName, 0.1f);
        }
    }

    /// <summary>
    /// Only flips the flag and button text. The new wrap mode takes effect the next time
    /// PlayCurrentAnimation runs.
    /// </summary>
    void LoopAnimation()
    {
        bLoop = !bLoop;

        if (bLoop)
        {
            LoopButtonString = "LOOP";
        }
        else
        {
            LoopButtonString = "ONCE";
        }
    }
    /// <summary>
    /// Unlike LoopAnimation, it restarts the current clip right away.
    /// </summary>
    void CircleAnimation()
    {
        bAniCircleMode = !bAniCircleMode;
        if (bAniCircleMode)
        {
            CircleButtonString = "CIRCLE LOOP";
        }
        else
        {
            CircleButtonString = "CIRCLE ONCE";
        }

        PlayCurrentAnimation();
    }

    /// <summary>
    /// Read only when the next clip starts.
    /// </summary>
    void InterpolateAnimation()
    {
        bInterpolate = !bInterpolate;
    }
    void EnableScaleUpdate()
    {
        bScaleUpdate = !bScaleUpdate;
    }
    /// <summary>
    /// Lowers speed by 0.1. A result that falls below zero becomes 0.01, so the speed never goes
    /// negative.
    /// </summary>
    void AdjustSubAnimation()
    {
        fAnimSpeed -= 0.1f;

        if ( fAnimSpeed < 0.0f)
        {
            fAnimSpeed = 0.01f;
        }

        PlayCurrentAnimation();
    }
    /// <summary>
    /// Raises speed by 0.1, capped at 1.2. For example, 1.15 becomes 1.25 and is cut back to 1.2.
    /// </summary>
    void AdjustPlusAnimation()
    {
        fAnimSpeed += 0.1f;
        if ( fAnimSpeed > 1.2f )
        {
            fAnimSpeed = 1.2f;
        }

        PlayCurrentAnimation();
    }

    public void MotionEvent()
    {

    }

    /// <summary>
    /// Callback for GameObjectUtil.IterateChildren. It snapshots one bone's current local scale,
    /// position and parent. Dictionary.Add throws if two bones share a name, which ends the walk at
    /// that point.
    /// </summary>
    public void ChildSaveScaleHandler(GameObject child)
    {
        string childName = child.name;
        ScaleData scale = new ScaleData();

        scale.SetGameObject          (child);
        scale.SetLocalScale(child.transform.localScale);
        scale.SetLocalPosition(child.transform.localPosition);
        if (child.transform.parent != null)
        {
            scale.SetParent(child.transform.parent.gameObject);
        }
        else
        {
            // The entry is still stored without a parent, so AttachObject will skip it.
            Debug.LogError(" Parent == null ");
        }

        m_BoneScaleList.Add(childName, scale);
    }


    /// <summary>
    /// Throws away any loaded or earlier entries and rebuilds the list from the player's live
    /// hierarchy.
    /// </summary>
    public void ApplyScale()
    {
        m_BoneScaleList.Clear();

        GameObjectUtil.IterateChildren(m_Player.GetGameObject(), ChildSaveScaleHandler, true);
    }


    /// <summary>
    /// Unparents all children of every recorded bone, so each can be scaled without affecting the
    /// others. Key 2 in OnGUI runs it, and AttachObject (key 3) undoes it from the saved parents.
    /// </summary>
    public void DettachObject()
    {
        foreach (var item in m_BoneScaleList)
        {
            if (item.Value.GetGameObject() != null)
            {
                item.Value.GetGameObject().transform.DetachChildren();
            }
        }
    }


    public void AttachObject()
    {
        foreach (var item in m_BoneScaleList)
        {
            // Re-parents every recorded bone to its saved parent. Entries with no saved parent,
            // such as roots or loaded entries, are left where they are.
            if (item.Value.GetParent() != null && item.Value.GetGameObject() != null)
            {
                item.Value.GetGameObject().transform.parent = item.Value.GetParent().transform;
            }
        }
    }

    /// <summary>
    /// Adds a ScaleDataED component to any child that lacks one. The editor callbacks below depend
    /// on that component being there.
    /// </summary>
    public void ChildAttachComponentHandler(GameObject child)
    {
        if (child.GetComponent<ScaleDataED>() == null)
        {
            if (child.name == "PlayerCommon")
            {
                Debug.LogError("Attached......................");
            }
            child.AddComponent("ScaleDataED");
        }
    }


    public void AttachScaleDataComponent()
    {
        GameObjectUtil.IterateChildren(m_Player.GetGameObject(), ChildAttachComponentHandler, true);
    }


    /// <summary>
    /// Writes to Assets/Resources under m_FileName with a .txt extension, the same place
    /// LoadScaleData reads from through Resources.Load. The first line is the entry count. Each
    /// following line is "name, px, py, pz, sx, sy, sz".
    /// </summary>
    void SaveScaleData()
    {
        string filename = "./Assets/Resources/" + m_FileName + ".txt";

        System.IO.FileInfo file = new System.IO.FileInfo(filename);
        System.IO.StreamWriter sw = file.CreateText();

        Dictionary<string, ScaleData> savingScaleList = new Dictionary<string, ScaleData>();
        savingScaleList.Clear();

        Vector3 DefVector = new Vector3(1.0f, 1.0f, 1.0f);
        // 변경된 본만 저장 하도록 함.
        foreach (var item in m_BoneScaleList)
        {
            Vector3 localScale = item.Value.GetLocalScale();

            // Unity's Vector3 != compares approximately, so a scale within a tiny distance of (1,
            // 1, 1) is treated as unchanged. Names containing "Nub" and entries without an object
            // are also left out.
            if (localScale != DefVector && item.Value.GetGameObject() != null && !item.Value.GetGameObject().name.Contains("Nub"))
            {
                savingScaleList.Add(item.Value.GetGameObject().name, item.Value);
            }
        }

        // The count is written before the entries so the loader knows how many lines to read.
        sw.WriteLine(savingScaleList.Count);

        string Line = string.Empty;
        foreach (var item in savingScaleList)
        {
            Vector3 localPosition = item.Value.GetLocalPosition();
            Vector3 localScale = item.Value.GetLocalScale();

            Line = item.Value.GetGameObject().name + ", " + localPosition.x + ", " + localPosition.y + ", " + localPosition.z + ", "
                                                   + localScale.x + ", " + localScale.y + ", " + localScale.z;
            sw.WriteLine(Line);
        }

        sw.Close();
        savingScaleList.Clear();
        savingScaleList = null;

    }

    /// <summary>
    /// Reads the file written by SaveScaleData back into m_BoneScaleList. Bone objects are found by
    /// name through the player's BipedLinker. A file with fewer lines than its count, or fields
    /// that are not numbers, makes ReadLine or float.Parse fail.
    /// </summary>
    void LoadScaleData()
    {
        TextAsset textasset = Resources.Load(m_FileName) as TextAsset;

        System.IO.MemoryStream stream = new System.IO.MemoryStream(textasset.bytes);
        System.IO.StreamReader sr = new System.IO.StreamReader(stream);

        m_BoneScaleList.Clear();
        BipedLinker linker = m_Player.GetBipedLinker();


        string LineSaveDataCount = sr.ReadLine();
        int SaveDataCount = int.Parse(LineSaveDataCount);

        ScaleData SaveData = null;

        string[] Line2 = null;
        GameObject SaveDataGameObject = null;

        Vector3 SavePosition = Vector3.zero;
        Vector3 SaveScale = Vector3.zero;

        for (int i = 0; i < SaveDataCount; i++)
        {
            LineSaveDataCount = sr.ReadLine();
            Debug.Log("i : " + i + ", " + LineSaveDataCount);

            // Splits on the comma only. The leading spaces after each comma are accepted by
            // float.Parse.
            Line2 = LineSaveDataCount.Split(","[0]);


            SaveDataGameObject = linker.FindBiped(Line2[0]);

            SavePosition.x = float.Parse(Line2[1]);
            SavePosition.y = float.Parse(Line2[2]);
            SavePosition.z = float.Parse(Line2[3]);

            SaveScale.x = float.Parse(Line2[4]);
            SaveScale.y = float.Parse(Line2[5]);
            SaveScale.z = float.Parse(Line2[6]);

            // A fresh ScaleData per line is needed because SavePosition and SaveScale are reused
            // across iterations. Being structs, they are copied in through the setters.
            SaveData = new ScaleData();

            SaveData.SetGameObject(SaveDataGameObject);
            SaveData.SetLocalPosition(SavePosition);
            SaveData.SetLocalScale(SaveScale);

            m_BoneScaleList.Add(Line2[0], SaveData);
        }

        sr.Close();
    }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) {}

    /// <summary>
    /// After the base-catch throw-ready motion finishes, the player moves on into the throw-wait
    /// motion. All other motions are ignored.
    /// </summary>
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {
        switch (motion)
        {
            case PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_THROW_READY2:
                {
                    m_Player.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_WAIT);
                }
                break;
        }
    }


    /// <summary>
    /// Runs after the animation has posed the bones this frame, so the stored scales override
    /// whatever the clips wrote to localScale.
    /// </summary>
    void LateUpdate()
    {
        if (bScaleUpdate)
        {
            foreach (var item in m_BoneScaleList)
            {
                if (item.Value.GetGameObject() != null)
                {
                    item.Value.GetGameObject().transform.localScale = item.Value.GetLocalScale();
                }
            }
        }
    }


    /// <summary>
    /// Called with a bone's ScaleDataED and copies its stored position onto the bone's transform.
    /// </summary>
    public void OnEditorChangePositionValue( ScaleDataED scaleED )
    {
        scaleED.gameObject.transform.localPosition = scaleED.GetLocalPosition();
    }
    /// <summary>
    /// Applies the new scale to the bone, then gives each flagged child the inverse scale so the
    /// child's world size stays the same. For example, a parent scale of (2, 1, 0.5) gives the
    /// children (0.5, 1, 2).
    /// </summary>
    public void OnEditorChangeScaleValue( ScaleDataED scaleED )
    {
        Debug.Log(" OnEditorChangeScaleValue  : " + scaleED.gameObject.name);

        scaleED.gameObject.transform.localScale = scaleED.GetLocalScale();

        Vector3 childInvScale = scaleED.GetLocalScale();

        childInvScale.x = 1.0f / childInvScale.x;
        childInvScale.y = 1.0f / childInvScale.y;
        childInvScale.z = 1.0f / childInvScale.z;


        ScaleDataED childScaleED = null;
        for (int i = 0; i < scaleED.gameObject.transform.childCount; i++)
        {
            // Expects every direct child to carry ScaleDataED, which AttachScaleDataComponent
            // adds.
            childScaleED = scaleED.gameObject.transform.GetChild(i).gameObject.GetComponent<ScaleDataED>();

            if ( childScaleED.GetScaleChange() )
            {
                childScaleED.SetLocalScale(childInvScale);
                childScaleED.gameObject.transform.localScale = childInvScale;
            }
        }
    }




    /// <summary>
    /// Casts a fixed ray from (0, 1, 0) along +Z for up to 300 units every frame. It keeps the hit
    /// point, or zero on a miss, for OnDrawGizmos to draw.
    /// </summary>
    void Picking()
    {
        RaycastHit hit;
        Ray ray = new Ray(new Vector3(0,1,0), new Vector3(0.0f, 0.0f, 1.0f));

        if (Physics.Raycast(ray, out hit, 300.0f))
        {
            hitPos = hit.point;
        }
        else
        {
            hitPos = Vector3.zero;
        }
    }

    void PlayHDAnmation()
    {
        m_HDBall.animation.Play("ball throw animation");
    }

    /// <summary>
    /// Starts the catcher's throw and starts the ball animation 0.83 seconds later. Invoke looks
    /// methods up by name, so renaming PlayHDAnmation or OnCatcherPlay breaks the chain without any
    /// error.
    /// </summary>
    void OnCatcherPlay()
    {
        m_CatcherPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_THROW_1);
        Invoke("PlayHDAnmation", 0.83f);
    }
    /// <summary>
    /// Begins the timed sequence. The player's motion starts now, the catcher's throw 1.0 second
    /// later, and the ball 1.83 seconds after the start.
    /// </summary>
    void OnPlay()
    {
        m_Player.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_RETURN);
        Invoke("OnCatcherPlay", 1.0f);
    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(10, 10, 50, 30), "PREV"))
        {
            PrevAnimation();
        }




        if (GUI.Button(new Rect(80, 10, 50, 30), "NEXT"))
        {
            NextAnimation();
        }

        if (GUI.Button(new Rect(150, 10, 50, 30), LoopButtonString))
        {
            LoopAnimation();
        }

        if (GUI.Button(new Rect(220, 10, 50, 30), "SPD-"))
        {
            AdjustSubAnimation();
        }

        if (GUI.Button(new Rect(290, 10, 50, 30), "SPD+"))
        {
            AdjustPlusAnimation();
        }

        if (GUI.Button(new Rect(360, 10, 100, 30), CircleButtonString))
        {
            CircleAnimation();
        }

        if (GUI.Button(new Rect(480, 10, 80, 30), "Interpolate"))
        {
            InterpolateAnimation();
        }

        if (GUI.Button(new Rect(600, 10, 80, 30), "Play2"))
        {
            // Plays whatever clip name is in m_strCurrMotion, ignoring currAnimNo and the loop and
            // interpolate settings.
            m_Player.GetGameObject().animation.Play(m_strCurrMotion);
        }



        // Scale
        if (bScaleUpdate)
        {
            // The same button toggles scale updating in both branches. Only its text differs.
            if (GUI.Button(new Rect(10, 50, 100, 30), "SCL Update"))
            {
                EnableScaleUpdate();
            }
        }
        else
        {
            if (GUI.Button(new Rect(10, 50, 100, 30), "SCL Stop"))
            {
                EnableScaleUpdate();
            }
        }

        // The usual order is AttachScale to add editor components, then ApplyScale to snapshot the
        // bones, then SaveScale. LoadScale replaces the snapshot from a file instead.
        if (GUI.Button(new Rect(120, 50, 100, 30), "AttachScale"))
        {
            AttachScaleDataComponent();
        }

        if (GUI.Button(new Rect(240, 50, 100, 30), "ApplyScale"))
        {
            ApplyScale();
        }

        if (GUI.Button(new Rect(360, 50, 100, 30), "SaveScale"))
        {
            SaveScaleData();
        }
        if (GUI.Button(new Rect(480, 50, 100, 30), "LoadScale"))
        {
            LoadScaleData();
        }
        if (GUI.Button(new Rect(600, 50, 100, 30), "TPose"))
        {
            MotionUtil.PlayAnimation(m_Player.GetGameObject(), "T_pose");
        }


        if (GUI.Button(new Rect(600, 200, 100, 30), "Play"))
        {
            OnPlay();
        }

        // currAniName is set by the first PlayCurrentAnimation in Start, so these labels have a
        // value from the first GUI pass.
        GUI.Label(new Rect(10, 90, 400, 30), "에니번호 :" + currAnimNo.ToString() + ", 이름 :" + currAniName.ToString());
        GUI.Label(new Rect(10, 120, 400, 30), "에니속도 :" + fAnimSpeed.ToString() + ", 모션보간 : " + bInterpolate.ToString());


        // Dettach 2
        // Attach 3

        if (Input.GetKeyUp(KeyCode.Alpha2))
        {
            DettachObject();
        }
        if (Input.GetKeyUp(KeyCode.Alpha3))
        {
            AttachObject();
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.DrawLine(new Vector3(0.0f, 1.0f, 0.0f), hitPos);
    }
}
