public abstract class SceneState3
{
    //////////////////////////////////////////////////////////////////////////
    // UI
    // 한 화면에서 같이 쓰이는 캔버스는 하나의 SceneState를 사용합니다.
    // 사용 UI는 abstract class SceneUI
    //////////////////////////////////////////////////////////////////////////

    public abstract int             GetClassType(); //enum STATE_CLASS_TYPE
    /// <summary>
    /// SceneStateManager calls only OnEnter, OnExit and Update; Initialize and Release are left to
    /// the owner of the state.
    /// </summary>
    public abstract bool            Initialize();
    public abstract void            Release();
    public abstract void            Update();
    /// <summary>
    /// OnEnter runs after the previous state's OnExit, once for each queued switch.
    /// </summary>
    public abstract void            OnEnter();
    public abstract void            OnExit();

    public SceneState3()
    {
    }

    ~SceneState3()
    {
    }
};
