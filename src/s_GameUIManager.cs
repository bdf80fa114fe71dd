/*
 * GameUIManager forwards UI functions, UI events and per-frame updates to whichever SceneUI was
 * last passed to SetSceneUI. While none is set, it returns false or does nothing. The remaining
 * classes are plain data holders that pair an AIPlayer with the GameObjects showing it in lists
 * and player-change slots. AttackPlayerInfo and DefencePlayerInfo add position-related objects to
 * ChangePlayerInfo.
 */
using UnityEngine;

public class GameUIManager
{
    public SceneUI  m_currSceneUI;

    public GameUIManager()
    {

    }
        
    ~GameUIManager()
    {

    }

        
    public bool Initilaize(  )
    {
        return true;
    }

    public void    Destroy()
    {
    }


    /// <summary>
    /// Replaces the target of all later forwarding; passing null turns forwarding off.
    /// </summary>
    public void SetSceneUI( SceneUI sceneUI )
    {
        m_currSceneUI = sceneUI;
    }

    public bool ProcessUIFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2 )
    {
        if (m_currSceneUI != null)
        {
            return m_currSceneUI.ProcessFunction( eUIFunction, go1, go2 );
        }
        return false;
    }

    public bool ProcessUIEvent(eGAME_UI_EVENT eUIEvent, AutoSpriteControlBase control, ref POINTER_INFO ptr)
    {
        if (m_currSceneUI != null)
        {
            // ptr is passed by ref, so any change the scene UI makes reaches the caller's pointer
            // info.
            return m_currSceneUI.ProcessEvent( eUIEvent, control, ref ptr);
        }
        return false;
    }

    public void Update()
    {
        if (m_currSceneUI != null)
        {
            m_currSceneUI.Update();
        }           
    }
}

public class DefenceFormation
{
    public AIPlayer m_Batter;

}

public class SubPlayerList
{
    public AIPlayer m_player;
    public GameObject m_listContainer;
    public bool m_Popup;
};

public class ChangePlayerInfo
{
    public AIPlayer m_player;
    public GameObject m_Slot;
    public GameObject m_Select;
    public GameObject m_Grade;
    public GameObject m_Grade_Text;
    public GameObject m_Name;
    public GameObject m_Condition;
    public GameObject m_Stamina;
    public GameObject m_Enchant;
    public GameObject m_Kind;
    public GameObject m_Logo;
    public GameObject m_MainPosition;
};

public class AttackPlayerInfo : ChangePlayerInfo
{
    public GameObject m_Position_Text;
    public GameObject m_Position_Text2;
};

public class DefencePlayerInfo : ChangePlayerInfo
{
    public GameObject m_EventClick1;
    public GameObject m_Position_Text;
    public GameObject m_Position;
};
