/*
 * Abstract base for UI pieces that several screens may share. A subclass reports an integer class
 * type and is set up with a MonoBehaviourExtend and a ClassObject. It hands out controls by
 * eGAME_UI value and handles function requests and control events, each returning a bool.
 */
using UnityEngine;

public abstract class SceneUI
{
    //////////////////////////////////////////////////////////////////////////////
    //공용으로 쓰일가능성이 있는 UI
    //팝업wnd, 지역Mil, 광고팝업wnd,로그인
    //////////////////////////////////////////////////////////////////////////////

    public abstract int GetClassType();
    public abstract bool Initialize(MonoBehaviourExtend manager, ClassObject obj);
    public abstract void Destroy ();
	public abstract AutoSpriteControlBase GetControl( eGAME_UI eUI );
    public abstract bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2);
	public abstract bool ProcessEvent( eGAME_UI_EVENT eUIEvent, AutoSpriteControlBase control, ref POINTER_INFO ptr );    
    
    public abstract void Update();

    public SceneUI()
    {
    }

    ~SceneUI()
    {
    }
};
