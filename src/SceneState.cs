/*
 * Abstract base for the state object shared by the canvases used together on one screen. A
 * subclass is set up with a MonoBehaviourExtend, driven by Update, and told of entry, with the
 * previous scene as an integer, and of exit. It also exposes an integer state and a ClassObject
 * lookup by integer.
 */
using UnityEngine;

public abstract class SceneState
{
    //////////////////////////////////////////////////////////////////////////
    // UI
    // 한 화면에서 같이 쓰이는 캔버스는 하나의 SceneState를 사용합니다.
    // 사용 UI는 abstract class SceneUI
    //////////////////////////////////////////////////////////////////////////

    public abstract bool            Initialize      ( MonoBehaviourExtend obj );
    public abstract void            Destroy         ();
    public abstract void            Update          ();
    public abstract void            SetSceneState   (int state);
    public abstract int             GetSceneState   ();
    public abstract ClassObject     GetClassObject  ( int classObject );
    public abstract void            OnEnter         ( int lastScene );
    public abstract void            OnExit          ();

    public SceneState()
    {
    }

    ~SceneState()
    {
    }
};
