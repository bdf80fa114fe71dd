using UnityEngine;

public abstract class SceneState2
{
    //////////////////////////////////////////////////////////////////////////
    // UI
    // 한 화면에서 같이 쓰이는 캔버스는 하나의 SceneState를 사용합니다.
    // 사용 UI는 abstract class SceneUI
    //////////////////////////////////////////////////////////////////////////

    public abstract bool Initialize(ClassObject obj);
    /// <summary>
    /// This has the same lifecycle as SceneState, but it is set up from a ClassObject instead of a
    /// MonoBehaviourExtend.
    /// </summary>
    public abstract void Destroy();
    public abstract void Update();
    public abstract void SetSceneState(int state);
    public abstract int GetSceneState();
    public abstract ClassObject GetClassObject(int classObject);
    /// <summary>
    /// OnEnter gets the previous scene as an int and is expected to handle whatever value the
    /// caller supplies.
    /// </summary>
    public abstract void OnEnter(int lastScene);
    public abstract void OnExit();

    public SceneState2()
    {
    }

    ~SceneState2()
    {
    }
};
