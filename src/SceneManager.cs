/*
 * Keeps a back-navigation history of game screens and performs the actual Unity scene loads.
 * currScene holds the screen being shown and SceneStack the earlier ones, with the most recent at
 * the end; Initialize must create the stack before any other method uses it. PushScene and
 * PopScene only update this record. They refuse the move and return None when the same screen is
 * requested again or the starting lineup has an empty slot, and otherwise return the new current
 * scene. LoadScene does not read or change currScene; it maps a scene value to a Unity scene name,
 * and clears the history for the two menu scenes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//------------------------------------------------------------
// 게임 Scene을 관리하는 매니저
//------------------------------------------------------------

public class SceneManager
{
    //member variable
    private List<GameScene> SceneStack;        // 이전장면 담아두기위한 Stack
    /// <summary>
    /// Until the first push this value stands as current. Since PressKeyScene falls to the default
    /// branch of PushScene, the first move away from it records it in the stack.
    /// </summary>
    private GameScene       currScene = GameScene.PressKeyScene;          // 현재 Scene 저장
                
    public SceneManager()
    {
    }
    //프로퍼티
    public GameScene CurrentScene
    {
        get
        {
            return currScene;
        }
        // Assigning here replaces the current scene without adding it to or removing it from
        // SceneStack, so the push rules are bypassed.
        set
        {
            currScene = value;
        }
    }
    //------------------------------------------------------------
    // func name : Initialize
    // argument  : non
    // return    : bool
    // desc      : 게임 플레이 중 튕길경우 이전화면으로 돌아가기 위한 Stack초기화
    //------------------------------------------------------------
    public bool Initialize()
    {
        // The other methods read SceneStack without a null check, so this must run first; calling
        // it again discards the whole history. It always returns true.
        SceneStack = new List<GameScene>();
        return true;
    }

    //------------------------------------------------------------
    // func name : PushScene
    // argument  : GameScene
    // return    : GameScene
    // desc      : Scene을 Push 하는 함수
    //             force가 true라면 같은 Scene이여도 다시 Push됨
    //------------------------------------------------------------
    public GameScene PushScene(GameScene Scene, bool force = false)
    {
#region 장면 이동시 필요한 처리들

        // With force set, the same scene goes through the full path. For stack [MainMenuScene] and
        // current LeagueMainScene, PushScene(LeagueMainScene, true) yields [MainMenuScene,
        // LeagueMainScene] with LeagueMainScene current, so the next PopScene returns
        // LeagueMainScene itself.
        if (currScene == Scene && !force)
        {
            return GameScene.None;
        }

       

        //선발라인업
        if( currScene == GameScene.MyTeamLineUpScene )
        {

            // Leaving the lineup screen is refused while a starting slot is empty: the popup is
            // shown and None is returned before the stack or currScene is touched.
            if( GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsEmptyStartingPlayerCard() == true )
            {
                //빈손포지션이 존재합니다. 라인업을 완성해주세요!
                GameUI.ActiveOKPopup( true, 220240, null );
                return GameScene.None;
            }
        }

        //설정씬의 상태를 저장하는 부분
        else if( currScene == GameScene.OptionScene)
        {
            // The option settings are written out whenever a push leaves the option screen,
            // including a forced push back to it.
            GlobalData.GetLevelManager().m_GameDataStorage.WriteGameConfigData();

        }

#endregion

        //지역 변수 초기화
        GameScene returnValue = GameScene.None;

        // The target is taken out of the history first so it is not left both current and stacked.
        // Only the first match goes, which is enough because entries are only added when absent.
        // Example: stack [MainMenuScene, LeagueMainScene], current LeagueRankScene, push
        // MainMenuScene gives [LeagueMainScene, LeagueRankScene].
        for (int i = 0; i < SceneStack.Count; i++)
        {
            if (SceneStack[i] == Scene)
            {
                SceneStack.RemoveAt(i);
                break;
            }
        }

        // The scene being left is recorded only if it is not already in the history, which can
        // happen after DeleteScene makes the stack top current without removing it.
        if (!SceneStack.Contains(currScene))
        {
            switch(currScene)
            {
                case GameScene.ShopScene:
                case GameScene.MailBoxScene:
                case GameScene.OptionScene:
                case GameScene.HelpScene:
                case GameScene.MissionScene:
                case GameScene.RankScene:
                case GameScene.TeamManagementScene:
                    // These seven screens share one slot: before the one being left is added, the
                    // first of them found in the stack is removed. Example: stack [MainMenuScene,
                    // ShopScene], current OptionScene, push HelpScene gives [MainMenuScene,
                    // OptionScene].
                    for(int i = 0; i < SceneStack.Count; i++)
                    {
                        if(SceneStack[i] == GameScene.ShopScene || SceneStack[i] == GameScene.OptionScene || SceneStack[i] == GameScene.HelpScene
                        || SceneStack[i] == GameScene.MissionScene || SceneStack[i] == GameScene.MailBoxScene || SceneStack[i] == GameScene.RankScene
                            || SceneStack[i] == GameScene.TeamManagementScene)
                        {
                            SceneStack.RemoveAt(i);
                            break;
                        }
                    }
                    SceneStack.Add(currScene);
                    break;
                // These scenes are never recorded, so no pop can lead back to them.
                case GameScene.TeamCreateScene:
                case GameScene.PreLoadingScene:
                case GameScene.Network_BattleModeResultScene:
                    break;
                default:
                    SceneStack.Add(currScene);
                    break;
            }
        }

        // currScene changes here only after every refusal check has passed.
        currScene   = Scene;
        returnValue = Scene;

        return returnValue;
    }

    //------------------------------------------------------------
    // func name : PopScene
    // argument  : GameScene
    // return    : GameScene
    // desc      : Scene을 Pop 하는 함수
    //             param PopScene.bAndroid :Android Back키에 의한 PopScene인지 확인
    //                                      기기의 back키는 Home이 아니다.( 디바이스 표준 )
    //------------------------------------------------------------
    public GameScene PopScene(bool bAndroid)
    {
        GameScene returnValue = GameScene.None;
        // With an empty history nothing changes and None is returned, before the lineup check
        // runs.
        if (SceneStack.Count < 1)
            return GameScene.None;
        #region 장면 이동시 필요한 처리들


        //선발라인업
        if (currScene == GameScene.MyTeamLineUpScene)
        {
            // Same lineup guard as in PushScene; a refused pop leaves the stack intact.
            if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsEmptyStartingPlayerCard() == true)
            {
                //빈손포지션이 존재합니다. 라인업을 완성해주세요!
                GameUI.ActiveOKPopup(true, 220240, null );
                return GameScene.None;
            }
        }
        #endregion


       

        // The top entry becomes current and is removed before the test below, so each recursive
        // call consumes one more entry.
        currScene = SceneStack[SceneStack.Count - 1];
        SceneStack.RemoveAt(SceneStack.Count - 1);
        //기기 back버튼으로 온 것이 아니라면
        if (!bAndroid)
        {
            switch (currScene)
            {
                //예전처럼 예외처리 하나하나 하면 빠질가능성 있음
                case GameScene.ShopScene:
                case GameScene.MailBoxScene:
                case GameScene.OptionScene:
                case GameScene.HelpScene:
                case GameScene.MissionScene:
                case GameScene.RankScene:
                case GameScene.TeamManagementScene:
                    {
                        // A pop with bAndroid false passes over any entry from the seven cases
                        // above and keeps popping, while the Android back key stops on them.
                        // Example: stack [MainMenuScene, ShopScene] returns MainMenuScene and
                        // leaves the stack empty. If the stack runs out during this, None is
                        // returned while currScene stays on the last popped entry.
                        return PopScene(false);
                    }
            }
        }
        returnValue = currScene;

        return returnValue;
    }

    //------------------------------------------------------------
    // func name : DeleteScene
    // argument  : GameScene
    // return    : void
    // desc      : Scene을 Stack에서 삭제
    //------------------------------------------------------------
    public void DeleteScene(GameScene Scene)
    {
        // Nothing happens on an empty stack. Otherwise the first entry equal to Scene is removed,
        // and a scene that is not stacked leaves the stack unchanged.
        if (SceneStack.Count < 1)
            return;

        for (int i = 0; i < SceneStack.Count; i++)
        {
            if (SceneStack[i] == Scene)
            {
                SceneStack.RemoveAt(i);
                break;
            }
        }

        // After the removal currScene is set to the new top of the stack only when the deleted
        // scene was the current one; if the stack is now empty, currScene is left as it was.
        if (SceneStack.Count > 0 && currScene == Scene)
            currScene = SceneStack[SceneStack.Count - 1];
    }

    //------------------------------------------------------------
    // func name : ClearSceneStack
    // argument  : non
    // return    : void
    // desc      : Scene Stack에 있는 Scene을 초기화하는 함수
    //------------------------------------------------------------
    public void ClearSceneStack()
    {
        // Only the history is emptied and currScene keeps its value, so PopScene returns None
        // until new pushes occur.
        SceneStack.Clear();
    }

    //------------------------------------------------------------
    // func name : LoadScene
    // argument  : GameScene
    // return    : void
    // desc      : 실제 Push pop Unity 엔진으로 장면 이동하는 함수
    //------------------------------------------------------------
    public void LoadScene(GameScene Scene)
    {


        // Each case loads the Unity scene with the matching name, except that OptionScene and
        // HelpScene map to GameOptionScene and GameHelpScene. Values with no case, such as None,
        // load nothing, and currScene is neither read nor changed here.
        switch (Scene)
        {
            case GameScene.PreLoadingScene:
                {
                    Application.LoadLevel("PreLoadingScene");
                    break;
                }
            case GameScene.TeamCreateScene:
                {
                    Application.LoadLevel("TeamCreateScene");
                    break;
                }

            case GameScene.MainMenuScene:
                {
                    // Entering the main menu empties the back history before the load, so a
                    // PopScene there returns None.
                    SceneStack.Clear();
                    Application.LoadLevel("MainMenuScene");
  
                    break;
                }

            case GameScene.SinglePlayMenuScene:
                {
                    SceneStack.Clear();
                    Application.LoadLevel("SinglePlayMenuScene");    
  
                    // After the load call for the single play menu, which also empties the
                    // history, a mission entry record is added with a count of one.
                    GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_MAINMENU, 1);
                    break;
                }
            
            case GameScene.OtherTeamSelectScene:
                {
                    Application.LoadLevel("OtherTeamSelectScene");
                    break;
                }
            case GameScene.ShopScene:
                {
                    Application.LoadLevel("ShopScene");
                    break;
                }
            case GameScene.TeamManagementScene:
                {
                    break;
                }
            case GameScene.MyTeamLineUpScene:
                {
                    Application.LoadLevel("MyTeamLineUpScene");
                    break;
                }
            case GameScene.MyTeamPlayerCardMixScene:
                {
                    Application.LoadLevel("MyTeamPlayerCardMixScene");
                    break;
                }
            case GameScene.MyTeamPlayerCardEnchantScene:
                {
                    Application.LoadLevel("MyTeamPlayerCardEnchantScene");
                    break;
                }
            case GameScene.MyTeamItemManageScene:
                {
                    Application.LoadLevel("MyTeamItemManageScene");
                    break;
                }
            case GameScene.OptionScene:
                {
                    Application.LoadLevel("GameOptionScene");
                    break;
                }
            case GameScene.HelpScene:
                {
                    Application.LoadLevel("GameHelpScene");
                    break;
                }
            case GameScene.MissionScene:
                {
                    Application.LoadLevel("MissionScene");
                    break;
                }
            case GameScene.RankScene:
                {
                    Application.LoadLevel("RankScene");
                    break;
                }
            case GameScene.LeagueIntroScene:
                Application.LoadLevel("LeagueIntroScene");
                break;
            case GameScene.LeagueMainScene:
                Application.LoadLevel("LeagueMainScene");
                break;
            case GameScene.LeagueSettingScene:
                Application.LoadLevel("LeagueSettingScene");
                break;
            case GameScene.LeagueRankScene:
                Application.LoadLevel("LeagueRankScene");
                break;
            case GameScene.LeagueScheduleScene:
                Application.LoadLevel("LeagueScheduleScene");
                break;
            case GameScene.LeagueGongPointRankScene:
                Application.LoadLevel("LeagueGongPointRankScene");
                break;
            case GameScene.LeagueMatchInfoScene:
                Application.LoadLevel("LeagueMatchInfoScene");
                break;
            case GameScene.PostSeasonMatchInfoScene:
                Application.LoadLevel("PostSeasonMatchInfoScene");
                break;
            case GameScene.LeagueMatchResultScene:
                Application.LoadLevel("LeagueMatchResultScene");
                break;
            case GameScene.LeagueTargetScene:
                Application.LoadLevel("LeagueTargetScene");
                break;
            case GameScene.LeagueHallOfFameScene:
                Application.LoadLevel("LeagueHallOfFameScene");
                break;
            case GameScene.LeagueResultScene:
                Application.LoadLevel("LeagueResultScene");
                break;
            case GameScene.LeagueEndScene:
                Application.LoadLevel("LeagueEndScene");
                break;
            case GameScene.PostSeasonMatchResultScene:
                Application.LoadLevel("PostSeasonMatchResultScene");
                break;
            case GameScene.LeagueHiddenSelectScene:
                Application.LoadLevel("LeagueHiddenSelectScene");
                break;
            case GameScene.PostSeasonResultScene:
                Application.LoadLevel("PostSeasonResultScene");
                break;
			case GameScene.PlaySettingScene:
				Application.LoadLevel("PlaySettingScene");
				break;
            case GameScene.MailBoxScene:
                Application.LoadLevel("MailBoxScene");
                break;

			case GameScene.Network_MainScene:
				Application.LoadLevel("Network_MainScene");
				break;
			case GameScene.Network_BattleModeScene:
				Application.LoadLevel("Network_BattleModeScene");
				break;
			case GameScene.Network_BattleModeResultScene:
				Application.LoadLevel("Network_BattleModeResultScene");
				break;
            }
    }
}
