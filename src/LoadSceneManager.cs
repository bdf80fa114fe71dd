/*
 * Runs the loading screen that sits between the menus and a match scene. On Start it shows a
 * random tip and frees memory. For the two match scenes it then fills pitcher and batter motion
 * bundle lists, an equipment ID list and uniform records from the team tables and lineups. The
 * OnLoad coroutine downloads bundles in a fixed order while stepping a percentage label,
 * instantiates the models once into the player cache, and unloads finished bundles. It ends with
 * an asynchronous scene load that Update polls to move the label from 80 to 100 percent. The
 * Initialize* methods must run before OnLoad, which reads what they fill.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Derives from MonoBehaviourExtend, so Unity drives it through Start, Update and OnGUI while the
/// loading scene is open; the base's input and callback overrides are implemented as no-ops near
/// the end.
/// </summary>
public class LoadSceneManager : MonoBehaviourExtend 
{	
    /// <summary>
    /// Set by Initialize after its first full pass; later calls only re-register this object with
    /// GlobalData and then return.
    /// </summary>
    bool                    m_bInitilaize;
    /// <summary>
    /// Scene-level manager found by object name; it supplies the target scene name, the data
    /// tables, the game data storage and the player card managers used by every initializer.
    /// </summary>
    s_LevelManager          m_LevelManager;    
    /// <summary>
    /// Null until OnLoad reaches its final step; CheckLoadComplete treats null as nothing to report
    /// yet.
    /// </summary>
    AsyncOperation          m_AsyncLoad;
    /// <summary>
    /// Incremented once per frame while the scene load is still in progress.
    /// </summary>
    int                     m_UpdateCount = 0;

    /// <summary>
    /// Found by name in Start; every progress update in OnLoad and CheckLoadComplete writes its
    /// SpriteText component.
    /// </summary>
    GameObject              m_ProgressLabel = null;
	/// <summary>
	/// Found by name in Start and given one random tip string before loading begins.
	/// </summary>
	GameObject				m_TipText;

    /// <summary>
    /// Fourteen pitcher motion bundle names, indexed in the order pitchers were registered; a slot
    /// stays string.Empty when its pitcher repeated an earlier name or was never filled.
    /// </summary>
    string[]                m_PitcherSpecialMotionList;
    /// <summary>
    /// Thirty batter motion bundle names, filled like the pitcher list but only for batters whose
    /// parts entry names a motion file.
    /// </summary>
    string[]                m_BatterSpecialMotionList;    
    /// <summary>
    /// Next pitcher slot to write; reset to zero by the game and network initializers and advanced
    /// once per registered pitcher, duplicate or not.
    /// </summary>
    uint                    m_CurrPitcherMotionCount = 0;
    /// <summary>
    /// Next batter slot to write; advanced only for batters that have a motion file, duplicate or
    /// not.
    /// </summary>
    uint                    m_CurrBatterMotionCount = 0;

    /// <summary>
    /// Distinct equipment item IDs gathered from every registered player's parts; OnLoad
    /// instantiates one cached mesh per entry that is not already cached.
    /// </summary>
    List<int>               m_EquipList = new List<int>();
    /// <summary>
    /// Uniform record for the local team, looked up from GameRule.GetUniformID; OnLoad reads its
    /// fifteen mesh IDs and replaces zeros from m_bMyTeamUniform_Default.
    /// </summary>
    BPlayerTeamUniform      m_bMyTeamUniform;
    /// <summary>
    /// The local team's home or away cloth record, supplying a mesh ID for any slot where the
    /// chosen uniform holds zero.
    /// </summary>
    BPlayerTeamUniform      m_bMyTeamUniform_Default = null;
    /// <summary>
    /// Uniform for the opposing side; only the network and game initializers set it, and only the
    /// HitDefenceLocalScene branch of OnLoad reads it.
    /// </summary>
    BPlayerTeamUniform      m_bCpuTeamUniform;
	/// <summary>
	/// The opposing side's cloth record, supplying a mesh ID for any slot where m_bCpuTeamUniform
	/// holds zero.
	/// </summary>
	BPlayerTeamUniform		m_bCpuTeamUniform_Default = null;
	
	/// <summary>
	/// Guards the instantiation blocks in OnLoad so models are created and cached at most once per
	/// instance.
	/// </summary>
	bool					m_bLoad = false;



    /// <summary>
    /// Reports a fixed class type value through the base class override.
    /// </summary>
    public override int GetClassType() 
    {
        return 16;
    }
	
	/// <summary>
	/// Unity calls this once before the first Update; the tip is set first so it is visible during
	/// Initialize and the loading coroutine. Both label objects must exist under these exact names,
	/// since GameObject.Find returns null when nothing matches.
	/// </summary>
	void Start () 
    {
		m_ProgressLabel = GameObject.Find("ProgressLabel");
		m_TipText = GameObject.Find("TipText");
		
		// The tip table is fetched through GlobalData's level manager here, before Initialize
		// attaches m_LevelManager.
		BCommonTipStringTBL TipStringTBL = 
				GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_TIP_STRING_TBL) 
			as BCommonTipStringTBL;
		
		// Picks one tip at random from the common tip table for display on this loading screen.
		m_TipText.GetComponent<SpriteText>().Text = TipStringTBL.GetRandomString();
		
		Initialize();
	}

    /// <summary>
    /// Caches the s_LevelManager component from the object named LevelManager. Returns true when it
    /// is already cached or now found, and false when no such object exists, leaving m_LevelManager
    /// unchanged.
    /// </summary>
    bool AttachingLevelManager()
    {
        if (m_LevelManager != null)
        {
            return true;
        }

        // Searched only on the first call; after a successful attach the early return above skips
        // the lookup.
        GameObject finderObject = GameObject.Find("LevelManager");
        if (finderObject)
        {
            m_LevelManager = finderObject.GetComponent<s_LevelManager>();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Prepares the loader: registers it as the current game manager, reads UI layout info,
    /// releases memory held by the previous scene, keeps the screen awake, fills the per-scene
    /// lists and starts OnLoad. The m_bInitilaize flag makes every step after the registration run
    /// once.
    /// </summary>
    void Initialize() 
    {			
		// Runs before the guard, so a repeated call still makes this object the global game
		// manager.
		GlobalData.SetGameManager(this);
        if (m_bInitilaize)
        {
            return;
        }

        UIAdjustTool AdjustTool = new UIAdjustTool();
        AdjustTool.LoadUIInfo();

		// Must run before the scene-name checks below, which all go through m_LevelManager.
		AttachingLevelManager ();	
		
		// Forcing a collection, then unloading the in-game bundles and unused assets, frees the
		// previous scene's memory before the match bundles start loading.
		System.GC.Collect();	
		AssetBundleManager.UnLoadInGameUsingBundle();
		
		Resources.UnloadUnusedAssets();
		
		// -1 is Unity's SleepTimeout.NeverSleep value, so the device stays awake through a long
		// load.
		Screen.sleepTimeout = -1;
		
        m_bInitilaize = true;
        // Every slot starts as string.Empty, so slots that are never filled or are skipped as
        // duplicates are passed over by the instantiation loops in OnLoad.
        m_PitcherSpecialMotionList = new string[14];
        for (int i = 0; i < 14; i++)
        {
            m_PitcherSpecialMotionList[i] = string.Empty;
        }


        // Thirty batter slots cover the starting and substitute batters of up to two teams, each
        // taking a slot only when it has a motion file.
        m_BatterSpecialMotionList = new string[30];
        for (int i = 0; i < 30; i++)
        {
            m_BatterSpecialMotionList[i] = string.Empty;
        }  
		
		// Only the two match scenes fill the lists and uniforms; for any other scene they stay
		// empty and OnLoad goes straight to the scene load.
		if(m_LevelManager.GetLoadSceneName() == "HitDefenceLocalScene")
		{
			// The network battle flag chooses where the opponent comes from: the networked team's
			// player cards or the team table.
			if(GlobalData.g_bNetworkBattleMode)
			{
				InitializeNetworkMode();
			}
			else
			{
        		InitializeGameMode();	
			}
				
		}
		else if(m_LevelManager.GetLoadSceneName() == "HitLocalScene")
		{
			// The home run scene needs only the local team's data.
			InitializeHomerunMode();
		}
		
        // Started last so the coroutine sees the lists and uniforms already filled.
        StartCoroutine(OnLoad());
    }

    /// <summary>
    /// Loads bundles and cached models for the target scene, then loads the scene itself. Bundles
    /// are used only during a patch editor test, or in a device build that is not the full version;
    /// otherwise both branches are skipped and only the final scene load runs. Each yield waits for
    /// one bundle coroutine to finish, so bundles load one at a time in the written order.
    /// </summary>
    IEnumerator OnLoad()
    {		
		// The identical test guards the stadium instantiation further down, so inside the defence
		// branch that step always runs.
		bool bLoadBundle = GlobalData.GetAssetPatchManager().isPatchEditorTest() || ( !Application.isEditor && !GlobalData.GetAssetPatchManager().isFullVersion() );

        // The defence scene loads the full set: shared items, judgment data, ground and stadium
        // bundles, all 14 pitcher and 30 batter motion slots, the generic player models and the
        // fence texture.
        if (bLoadBundle && m_LevelManager.GetLoadSceneName() == "HitDefenceLocalScene")
        {
            //LoadOnNetwork	
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Item")));            

            //	LoadInGameCommon
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Judgment")));
            // Percentages are fixed milestones set after each bundle or group finishes, not
            // measured byte progress.
            m_ProgressLabel.GetComponent<SpriteText>().Text = "20%";            
           
            //	LoadInGameGround
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Material" + GlobalData.g_groundFileName)));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "25%";            
            // The ground suffix from the initializer selects which material and stadium bundles
            // load; a resource named stadiumA gives the suffix A and so AssetBundle_StadiumA.
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Stadium" + GlobalData.g_groundFileName)));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "30%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Texture_Stadium")));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "35%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Texture_DUGOUT")));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "40%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Texture_FLAG")));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "45%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Texture_GALLERY")));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "50%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Game")));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "55%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_BTexture")));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "60%";            

            //	LoadInGameObject
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_PitcherSpecialMotionList[0])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_PitcherSpecialMotionList[1])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_PitcherSpecialMotionList[2])));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "61%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_PitcherSpecialMotionList[3])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_PitcherSpecialMotionList[4])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_PitcherSpecialMotionList[5])));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "62%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_PitcherSpecialMotionList[6])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_PitcherSpecialMotionList[7])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_PitcherSpecialMotionList[8])));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "63%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_PitcherSpecialMotionList[9])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_PitcherSpecialMotionList[10])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_PitcherSpecialMotionList[11])));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "64%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_PitcherSpecialMotionList[12])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_PitcherSpecialMotionList[13])));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "65%";

            // Batter motion slots are requested in groups of three, moving the label from 65 to 75
            // percent.
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[0])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[1])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[2])));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "66%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[3])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[4])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[5])));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "67%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[6])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[7])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[8])));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "68%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[9])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[10])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[11])));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "69%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[12])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[13])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[14])));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "70%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[15])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[16])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[17])));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "71%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[18])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[19])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[20])));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "72%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[21])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[22])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[23])));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "73%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[24])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[25])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[26])));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "74%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[27])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[28])));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterSpecialMotionList[29])));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "75%";

            // Generic left and right defender, left and right batter and catcher models, plus the
            // stadium fence texture, complete the downloads.
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Player_PRDefender_L")));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Player_PRDefender_R")));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "76%";
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Player_PRBatter_L")));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Player_PRBatter_R")));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Player_PRCatcher")));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_stadium" + GlobalData.g_groundFileName + "_fence_texture")));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "77%";

			// Set at once so a second pass through this coroutine does not instantiate and cache
			// the models twice.
			if(m_bLoad == false)
			{
				m_bLoad = true;

	        // One local reference reused for every instance created below; each is handed to the
	        // player cache before it is overwritten.
	        GameObject GetObj = null;	
			
			if (GlobalData.GetAssetPatchManager().isPatchEditorTest() || ( !Application.isEditor && !GlobalData.GetAssetPatchManager().isFullVersion() ))
			{
	        // The stadium prefab is instantiated, parented under the player cache object, hidden
	        // and registered, then its bundle is released through AssetBundleManager.UnloadBundle.
	        GetObj = Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Stadium" + GlobalData.g_groundFileName, "stadium" + GlobalData.g_groundFileName)) as GameObject;
	        GetObj.transform.parent = GlobalData.GetPlayerCacheManagerObj().transform;
	        GetObj.SetActive(false);
			
	        GlobalData.GetPlayerCacheManager().AddStadiumObj(GetObj);
	        AssetBundleManager.UnloadBundle("AssetBundle_Stadium" + GlobalData.g_groundFileName);
			}

	        // Each non-empty batter slot not already in the cache is instantiated from its
	        // bundle's main asset, named by removing the AssetBundle_Player_ prefix, so
	        // AssetBundle_Player_SwingA gives SwingA. The cache key is the full bundle name, which
	        // is what FindObj compares.
	        for (int i = 0; i < m_BatterSpecialMotionList.Length; i++)
	        {
	            if (m_BatterSpecialMotionList[i] != string.Empty && GlobalData.GetPlayerCacheManager().FindObj(m_BatterSpecialMotionList[i]) == null)
	            {
	                GetObj = Instantiate(AssetBundleManager.LoadAssetBundleData_MainAsset(m_BatterSpecialMotionList[i], m_BatterSpecialMotionList[i].Replace("AssetBundle_Player_", string.Empty))) as GameObject;
					
	                // The bundle is unloaded right after instantiation; only the instance is used
	                // after this point.
	                AssetBundleManager.UnloadBundle(m_BatterSpecialMotionList[i]);
	                GetObj.transform.parent = GlobalData.GetPlayerCacheManagerObj().transform;
	                GetObj.SetActive(false);
					
					GlobalData.GetPlayerCacheManager().AddObj(m_BatterSpecialMotionList[i], GetObj);	
	            }
	        }

	        // Pitcher motion slots follow the same rule as the batter slots above.
	        for (int i = 0; i < m_PitcherSpecialMotionList.Length; i++)
	        {
	            if (m_PitcherSpecialMotionList[i] != string.Empty && GlobalData.GetPlayerCacheManager().FindObj(m_PitcherSpecialMotionList[i]) == null)
	            {
	                GetObj = Instantiate(AssetBundleManager.LoadAssetBundleData_MainAsset(m_PitcherSpecialMotionList[i], m_PitcherSpecialMotionList[i].Replace("AssetBundle_Player_", string.Empty))) as GameObject;
					
	                AssetBundleManager.UnloadBundle(m_PitcherSpecialMotionList[i]);
	                GetObj.transform.parent = GlobalData.GetPlayerCacheManagerObj().transform;
	                GetObj.SetActive(false);
					
					GlobalData.GetPlayerCacheManager().AddObj(m_PitcherSpecialMotionList[i], GetObj);
	            }
	        }

	        // Generic player models are instantiated without a cache check, from fixed asset
	        // paths, and cached under their bundle names; only the left defender is deactivated
	        // here, and DeactiveObjAll is called on the cache once all items are added.
	        GetObj = Instantiate(AssetBundleManager.LoadAssetBundleData_MainAsset("AssetBundle_Player_PRDefender_L", "Player/PRDefender_L")) as GameObject;
	        AssetBundleManager.UnloadBundle("AssetBundle_Player_PRDefender_L");
	        GetObj.transform.parent = GlobalData.GetPlayerCacheManagerObj().transform;
	        GetObj.SetActive(false);
			
			GlobalData.GetPlayerCacheManager().AddObj("AssetBundle_Player_PRDefender_L", GetObj);

	        GetObj = Instantiate(AssetBundleManager.LoadAssetBundleData_MainAsset("AssetBundle_Player_PRDefender_R", "Player/PRDefender_R")) as GameObject;
	        AssetBundleManager.UnloadBundle("AssetBundle_Player_PRDefender_R");
	        GetObj.transform.parent = GlobalData.GetPlayerCacheManagerObj().transform;
			
			GlobalData.GetPlayerCacheManager().AddObj("AssetBundle_Player_PRDefender_R", GetObj);

	        GetObj = Instantiate(AssetBundleManager.LoadAssetBundleData_MainAsset("AssetBundle_Player_PRBatter_L", "Player/PRBatter_L")) as GameObject;
	        AssetBundleManager.UnloadBundle("AssetBundle_Player_PRBatter_L");
	        GetObj.transform.parent = GlobalData.GetPlayerCacheManagerObj().transform;

			GlobalData.GetPlayerCacheManager().AddObj("AssetBundle_Player_PRBatter_L", GetObj);
	       
	        GetObj = Instantiate(AssetBundleManager.LoadAssetBundleData_MainAsset("AssetBundle_Player_PRBatter_R", "Player/PRBatter_R")) as GameObject;
	        AssetBundleManager.UnloadBundle("AssetBundle_Player_PRBatter_R");
	        GetObj.transform.parent = GlobalData.GetPlayerCacheManagerObj().transform;
			
			GlobalData.GetPlayerCacheManager().AddObj("AssetBundle_Player_PRBatter_R", GetObj);

	        GetObj = Instantiate(AssetBundleManager.LoadAssetBundleData_MainAsset("AssetBundle_Player_PRCatcher", "Player/PRCatcher")) as GameObject;
	        AssetBundleManager.UnloadBundle("AssetBundle_Player_PRCatcher");
	        GetObj.transform.parent = GlobalData.GetPlayerCacheManagerObj().transform;
			
			GlobalData.GetPlayerCacheManager().AddObj("AssetBundle_Player_PRCatcher", GetObj);
			
		    // The parts item table maps a mesh or equipment ID to an item whose m_MeshName is an
		    // asset path inside AssetBundle_Item.
		    BPlayerPartsItemTBL PlayerPartsItemTBL = 
				GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTSITEM_TBL) 
			as BPlayerPartsItemTBL;


	        // Fifteen mesh slots per uniform; a zero ID in the chosen uniform takes the same slot
	        // from the default uniform. Each mesh is cached under AssetBundle_Item plus the file
	        // part of its path, so Items/Cap01 becomes AssetBundle_ItemCap01, and a mesh shared by
	        // both teams is instantiated once.
	        for (int i = 0; i < 15; i++)
	        {
	            BPlayerPartsItem ItemInfo = null;

	            uint MeshID = (uint)m_bCpuTeamUniform.m_Mesh[i];
	            if (MeshID == 0)
	            {
	                MeshID = (uint)m_bCpuTeamUniform_Default.m_Mesh[i];
	            }

	            if (!PlayerPartsItemTBL.FindFromTBL(MeshID, out ItemInfo))
	            {
	            }

	            // The cache lookup uses the file name only, so two meshes with the same file name
	            // in different folders share one cache entry.
	            if (GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Item" + Path.GetFileName(ItemInfo.m_MeshName)) == null)
	            {
	                GetObj = Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Item", ItemInfo.m_MeshName)) as GameObject;
	                GetObj.transform.parent = GlobalData.GetPlayerCacheManagerObj().transform;

					GlobalData.GetPlayerCacheManager().AddObj("AssetBundle_Item" + Path.GetFileName(ItemInfo.m_MeshName), GetObj);
	            }
	        }

	        // The same pass for the local team's uniform runs after the opposing one, so meshes
	        // both teams share are found in the cache.
	        for (int i = 0; i < 15; i++)
	        {
	            BPlayerPartsItem ItemInfo = null;

	            uint MeshID = (uint)m_bMyTeamUniform.m_Mesh[i];
	            if (MeshID == 0)
	            {
	                MeshID = (uint)m_bMyTeamUniform_Default.m_Mesh[i];
	            }

	            if (!PlayerPartsItemTBL.FindFromTBL(MeshID, out ItemInfo))
	            {
	            }

	            if (GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Item" + Path.GetFileName(ItemInfo.m_MeshName)) == null)
	            {
	                GetObj = Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Item", ItemInfo.m_MeshName)) as GameObject;
	                GetObj.transform.parent = GlobalData.GetPlayerCacheManagerObj().transform;
					
					GlobalData.GetPlayerCacheManager().AddObj("AssetBundle_Item" + Path.GetFileName(ItemInfo.m_MeshName), GetObj);	
	            }
	        }

	        // Equipment gathered from every registered player's parts; an ID missing from the
	        // table is logged with its value.
	        for (int i = 0; i < m_EquipList.Count; i++)
	        {
	            BPlayerPartsItem ItemInfo = null;

	            if (!PlayerPartsItemTBL.FindFromTBL((uint)m_EquipList[i], out ItemInfo))
	            {
	                Debug.LogError(" BPlayerPartsItemTBL, NO UID : " + m_EquipList[i]);
	            }

	            if (GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Item" + Path.GetFileName(ItemInfo.m_MeshName)) == null)
	            {
	                GetObj = Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Item", ItemInfo.m_MeshName)) as GameObject;
	                GetObj.transform.parent = GlobalData.GetPlayerCacheManagerObj().transform;
					
					GlobalData.GetPlayerCacheManager().AddObj("AssetBundle_Item" + Path.GetFileName(ItemInfo.m_MeshName), GetObj);	
	            }
	        }
			   	        
	        // 80% marks the end of bundle work; CheckLoadComplete continues the count from 80.
	        m_ProgressLabel.GetComponent<SpriteText>().Text = "80%";            
            
	        // Called after every model has been added to the cache. AssetBundle_Item is unloaded
	        // last because all three mesh loops above read from it.
	        GlobalData.GetPlayerCacheManager().DeactiveObjAll();
	        AssetBundleManager.UnloadBundle("AssetBundle_Item");
			}
        }
        else if (bLoadBundle && m_LevelManager.GetLoadSceneName() == "HitLocalScene")
        {
			
			// The home run scene loads the item and default player bundles first, then the same
			// common and ground bundles, but only the first pitcher slot and the two defender
			// models.
			yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Item")));
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Player_Default")));

            m_ProgressLabel.GetComponent<SpriteText>().Text = "10%";
			

            //	LoadInGameCommon
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Judgment")));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "20%";            
           
            //	LoadInGameGround
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Material" + GlobalData.g_groundFileName)));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "25%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Stadium" + GlobalData.g_groundFileName)));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "30%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Texture_Stadium")));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "35%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Texture_DUGOUT")));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "40%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Texture_FLAG")));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "45%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Texture_GALLERY")));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "50%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Game")));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "55%";            
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_BTexture")));
            // Here the fence texture loads together with the other ground bundles rather than at
            // the end.
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_stadium" + GlobalData.g_groundFileName + "_fence_texture")));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "60%";            
            
            // Only slot 0 is requested, since InitializeHomerunMode registers a single pitcher.
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_PitcherSpecialMotionList[0])));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "61%";            
			yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Player_PRDefender_L")));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "63%";
			yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Player_PRDefender_R")));
            m_ProgressLabel.GetComponent<SpriteText>().Text = "65%";			
			
			// Same once-only guard as the defence branch. This branch instantiates pitcher
			// motions, the two defenders, the local uniform meshes and equipment, but no stadium
			// prefab, batter models or opposing uniform.
			if(m_bLoad == false)
			{
				m_bLoad = true;
				
		        GameObject GetObj = null;			

		        // In home run mode only slot 0 is filled, so this loop instantiates at most one
		        // motion.
		        for (int i = 0; i < m_PitcherSpecialMotionList.Length; i++)
		        {
		            if (m_PitcherSpecialMotionList[i] != string.Empty && GlobalData.GetPlayerCacheManager().FindObj(m_PitcherSpecialMotionList[i]) == null)
		            {
		                GetObj = Instantiate(AssetBundleManager.LoadAssetBundleData_MainAsset(m_PitcherSpecialMotionList[i], m_PitcherSpecialMotionList[i].Replace("AssetBundle_Player_", string.Empty))) as GameObject;
						
		                AssetBundleManager.UnloadBundle(m_PitcherSpecialMotionList[i]);
		                GetObj.transform.parent = GlobalData.GetPlayerCacheManagerObj().transform;
		                GetObj.SetActive(false);
						
						GlobalData.GetPlayerCacheManager().AddObj(m_PitcherSpecialMotionList[i], GetObj);
		            }
		        }

		        GetObj = Instantiate(AssetBundleManager.LoadAssetBundleData_MainAsset("AssetBundle_Player_PRDefender_L", "Player/PRDefender_L")) as GameObject;
		        AssetBundleManager.UnloadBundle("AssetBundle_Player_PRDefender_L");
		        GetObj.transform.parent = GlobalData.GetPlayerCacheManagerObj().transform;
		        GetObj.SetActive(false);
				
				GlobalData.GetPlayerCacheManager().AddObj("AssetBundle_Player_PRDefender_L", GetObj);

		        GetObj = Instantiate(AssetBundleManager.LoadAssetBundleData_MainAsset("AssetBundle_Player_PRDefender_R", "Player/PRDefender_R")) as GameObject;
		        AssetBundleManager.UnloadBundle("AssetBundle_Player_PRDefender_R");
		        GetObj.transform.parent = GlobalData.GetPlayerCacheManagerObj().transform;
				
				GlobalData.GetPlayerCacheManager().AddObj("AssetBundle_Player_PRDefender_R", GetObj);

			    BPlayerPartsItemTBL PlayerPartsItemTBL = 
					GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTSITEM_TBL) 
				as BPlayerPartsItemTBL;


		        // Only the local team's uniform meshes are cached; zero IDs fall back to the
		        // default uniform taken from the team's home uniform.
		        for (int i = 0; i < 15; i++)
		        {
		            BPlayerPartsItem ItemInfo = null;
		
		            uint MeshID = (uint)m_bMyTeamUniform.m_Mesh[i];
		            if (MeshID == 0)
		            {
		                MeshID = (uint)m_bMyTeamUniform_Default.m_Mesh[i];
		            }
		
		            if (!PlayerPartsItemTBL.FindFromTBL(MeshID, out ItemInfo))
		            {
		            }
		
		            if (GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Item" + Path.GetFileName(ItemInfo.m_MeshName)) == null)
		            {
		                GetObj = Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Item", ItemInfo.m_MeshName)) as GameObject;
		                GetObj.transform.parent = GlobalData.GetPlayerCacheManagerObj().transform;
						
						GlobalData.GetPlayerCacheManager().AddObj("AssetBundle_Item" + Path.GetFileName(ItemInfo.m_MeshName), GetObj);
		            }
		        }

		        // Equipment collected during initialization, cached under the same file-name key
		        // as the uniform meshes.
		        for (int i = 0; i < m_EquipList.Count; i++)
		        {
		            BPlayerPartsItem ItemInfo = null;
		
		            if (!PlayerPartsItemTBL.FindFromTBL((uint)m_EquipList[i], out ItemInfo))
		            {
		                Debug.LogError(" BPlayerPartsItemTBL, NO UID : " + m_EquipList[i]);
		            }
		
		            if (GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Item" + Path.GetFileName(ItemInfo.m_MeshName)) == null)
		            {
		                GetObj = Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Item", ItemInfo.m_MeshName)) as GameObject;
		                GetObj.transform.parent = GlobalData.GetPlayerCacheManagerObj().transform;
						
					GlobalData.GetPlayerCacheManager().AddObj("AssetBundle_Item" + Path.GetFileName(ItemInfo.m_MeshName), GetObj);						
		            }
		        }
				   	        
		        // Same 80% hand-off to CheckLoadComplete as the defence branch.
		        m_ProgressLabel.GetComponent<SpriteText>().Text = "80%";            
	            
		        // Deactivation and the item bundle unload come after the last item instance is
		        // created, as in the defence branch.
		        GlobalData.GetPlayerCacheManager().DeactiveObjAll();
		        AssetBundleManager.UnloadBundle("AssetBundle_Item");
			}
		}
        // Runs for every scene, including when no bundles were loaded; the returned operation is
        // stored for Update to poll.
        m_AsyncLoad = Application.LoadLevelAsync(m_LevelManager.GetLoadSceneName());
        // Yielding the AsyncOperation suspends the coroutine until the scene load finishes.
        yield return m_AsyncLoad;
    }

    /// <summary>
    /// Fills the home run scene's data from the local team alone: ground from the team's home
    /// ground, one pitcher motion from the first starting pitcher, batter motions from starting and
    /// substitute batters, then the local uniform and its fallback. A missing team or ground entry
    /// logs and returns before any list is filled.
    /// </summary>
    void InitializeHomerunMode()
    {
        uint GroundID = 0;

        BTeamTBL TeamTBL =
            m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL)
        as BTeamTBL;

        BTeam MyTeam = null;
        if (!TeamTBL.FindFromTBL(m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID, out MyTeam))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID);
            return;
        }

        // GroundID holds the team's home uniform ID and is used below as the fallback uniform
        // lookup.
        GroundID = MyTeam.m_HomeUniform;

        BCommonGroundTBL GroundTBL =
            m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL)
        as BCommonGroundTBL;

        BCommonGround Ground = null;
        if (!GroundTBL.FindFromTBL(MyTeam.m_HomeGround, out Ground))
        {
            Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + MyTeam.m_HomeGround);
            return;
        }

        // Removes stadium from the resource name to get the suffix OnLoad appends to ground bundle
        // names, so stadiumA becomes A.
        GlobalData.g_groundFileName = Ground.m_Resource.Replace("stadium", string.Empty);

        uint[] LineUp;
        // Only LineUp[0] is registered, matching the single pitcher slot OnLoad requests for this
        // scene.
        m_LevelManager.m_MyTeamPlayerCardManager.GetStartingPitcherList(out LineUp);
        SettingPitcherMotionList(LineUp[0]);

        m_LevelManager.m_MyTeamPlayerCardManager.GetStartingBatterList(out LineUp);
        SettingBatterMotionList(LineUp);

        m_LevelManager.m_MyTeamPlayerCardManager.GetSubBatterList(out LineUp);
        SettingBatterMotionList(LineUp);

        BplayerTeamUniformTBL TeamUniformInfoTBL =
            GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL)
        as BplayerTeamUniformTBL;

        // A failed lookup is only logged; the method carries on to the fallback lookup.
        if (!TeamUniformInfoTBL.FindFromTBL(GameRule.GetUniformID(true), out m_bMyTeamUniform))
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + GameRule.GetUniformID(true));
        }

        if (!TeamUniformInfoTBL.FindFromTBL(GroundID, out m_bMyTeamUniform_Default))
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + GroundID);
        }
    }

    /// <summary>
    /// Fills the lists and uniforms for a networked match. The opponent's players come from the
    /// network player card manager and the local team's from its own card manager. The home-ground
    /// flag decides each side's rotation index and whether each team wears home or away cloth.
    /// Opponent players are registered first, so they take the lower slots in both motion lists.
    /// </summary>
    void InitializeNetworkMode()
    {
        uint GroundID = 0;
        // Counters restart at zero so slot filling begins fresh for this match.
        m_CurrPitcherMotionCount = 0;
        m_CurrBatterMotionCount = 0;

		int OpponentPitcherIndex = 0;
		int MyPitcherIndex = 0;
		
		uint MyUniformID = 0;
		uint MyUniformCloth = 0;
		uint OpponentUniformID = 0;
		uint CpuUniformCloth = 0;
		
        BTeamTBL TeamTBL =
            m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL)
        as BTeamTBL;
		
        BTeam OpponentTeam = null;
        if (!TeamTBL.FindFromTBL(m_LevelManager.m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID, out OpponentTeam))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.g_OtherTeamUID);
            return;
        }

		// The opponent wears away cloth when the local team is at home and home cloth otherwise;
		// the local team below takes the opposite.
		if ( GlobalData.g_bMyHomeGround == true )
			CpuUniformCloth = OpponentTeam.m_AwayUniform;
		else
        	CpuUniformCloth = OpponentTeam.m_HomeUniform;

		BTeam MyTeam = null;
        if (!TeamTBL.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out MyTeam))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
            return;
        }
		
		if ( GlobalData.g_bMyHomeGround == true )
			MyUniformCloth = MyTeam.m_HomeUniform;
		else
			MyUniformCloth = MyTeam.m_AwayUniform;
		
		// In network mode the ground comes from the shared global, not from either team's record.
		GroundID = GlobalData.g_PlayGround;
		
		// Home and away rotation positions select which starting pitcher each side registers.
		if(GlobalData.g_bMyHomeGround)
		{
			OpponentPitcherIndex = (int)GlobalData.g_AwayRotation;
			MyPitcherIndex = (int)GlobalData.g_HomeRotation;
			
			MyUniformID = GameRule.GetUniformID(true);
			OpponentUniformID = GlobalData.g_OpponentUniformID;
		}
		else
		{
			OpponentPitcherIndex = (int)GlobalData.g_HomeRotation;
			MyPitcherIndex = (int)GlobalData.g_AwayRotation;
			
			MyUniformID = GameRule.GetUniformID(false);
			OpponentUniformID = GlobalData.g_OpponentUniformID;
		}
		// A zero opponent uniform ID falls back to the opponent's home or away cloth chosen above.
		if(OpponentUniformID == 0)
			OpponentUniformID = CpuUniformCloth;
		
		BCommonGroundTBL GroundTBL =
            m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL)
        as BCommonGroundTBL;

        BCommonGround Ground = null;
        if (!GroundTBL.FindFromTBL(GroundID, out Ground))
        {
            Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + GroundID);
            return;
        }
		
		// Same suffix rule as the other initializers, so stadiumA becomes A for the bundle names.
		GlobalData.g_groundFileName = Ground.m_Resource.Replace("stadium", string.Empty);	    
        uint[] LineUp;

        // Opponent pitchers come first: the rotation starter, then each substitute, one slot
        // apiece. A starter and five substitutes fill slots 0 to 5, and the local team's pitchers
        // begin at 6.
        m_LevelManager.m_NetworkOtherTeamPlayerCardManager.GetStartingPitcherList(out LineUp);
        SettingPitcherMotionList(LineUp[OpponentPitcherIndex]);
		
		m_LevelManager.m_NetworkOtherTeamPlayerCardManager.GetSubPitcherList(out LineUp);
        SettingPitcherMotionList(LineUp);

        m_LevelManager.m_NetworkOtherTeamPlayerCardManager.GetStartingBatterList(out LineUp);
        SettingBatterMotionList(LineUp);

        m_LevelManager.m_NetworkOtherTeamPlayerCardManager.GetSubBatterList(out LineUp);
        SettingBatterMotionList(LineUp);
		
        // Local pitchers and batters follow the opponent's in the same starter, substitutes,
        // batters order.
        m_LevelManager.m_MyTeamPlayerCardManager.GetStartingPitcherList(out LineUp);
        SettingPitcherMotionList(LineUp[MyPitcherIndex]);
		
		m_LevelManager.m_MyTeamPlayerCardManager.GetSubPitcherList(out LineUp);
        SettingPitcherMotionList(LineUp);

        m_LevelManager.m_MyTeamPlayerCardManager.GetStartingBatterList(out LineUp);
		SettingBatterMotionList(LineUp);
		
		m_LevelManager.m_MyTeamPlayerCardManager.GetSubBatterList(out LineUp);
		SettingBatterMotionList(LineUp);

        BplayerTeamUniformTBL TeamUniformInfoTBL =
            GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL)
        as BplayerTeamUniformTBL;

        // Four uniform lookups, each team's chosen uniform plus its cloth fallback for zero mesh
        // slots; failures are logged and the remaining lookups still run.
        if (!TeamUniformInfoTBL.FindFromTBL(OpponentUniformID, out m_bCpuTeamUniform))
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + OpponentUniformID);
        }
		
		if (!TeamUniformInfoTBL.FindFromTBL(MyUniformID, out m_bMyTeamUniform))
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + MyUniformID);
        }
		
        if (!TeamUniformInfoTBL.FindFromTBL(MyUniformCloth, out m_bMyTeamUniform_Default))
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + MyUniformCloth);
        }


        if (!TeamUniformInfoTBL.FindFromTBL(CpuUniformCloth, out m_bCpuTeamUniform_Default))
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + CpuUniformCloth);
        }
    }
	
    /// <summary>
    /// Fills the lists and uniforms for a match against a table-defined team. Ground, opponent
    /// team, starting pitchers and uniform come from one of four sources: a league simulation, a
    /// league round, a non-league simulation or the global match settings. The opponent's players
    /// are then registered from its team record, followed by the local team's from its card
    /// manager, and four uniform records are looked up. Missing ground or team entries log and
    /// return early.
    /// </summary>
    void InitializeGameMode()
    {
        uint GroundID = 0;
        bool bSimulation = false;
		
        uint CpuTeamUID = 0;

        uint MyStartPitcherUID = 0;
        uint OtherStartPitcherUID = 0;

        int MyPitcherIndex = 0;
        int OtherPitcherIndex = 0;

        m_CurrPitcherMotionCount = 0;
        m_CurrBatterMotionCount = 0;

		uint MyUniformID = 0;
		uint MyUniformCloth = 0;
		uint CpuUniformCloth = 0;
		
        BTeamTBL TeamTBL =
            m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL)
        as BTeamTBL;

        // League mode reads either the running league simulation or the current league round.
        if (GlobalData.g_bLeagueMode)
        {
            // In a simulated league game, when the local team is at home, m_Team[0] supplies the
            // opponent UID and MyStartPitcherUID and m_Team[1] supplies OtherStartPitcherUID; away
            // swaps the two indices.
            bSimulation = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_IsGameOn;
            if (bSimulation)
            {
                GroundID = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Ground;
                if (GlobalData.g_bMyHomeGround)
                {
                    CpuTeamUID = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_UID;
                    MyStartPitcherUID = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_StartPitcher;
                    OtherStartPitcherUID = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_StartPitcher;

                    MyUniformID = GameRule.GetUniformID(true);
                }
                else
                {
                    CpuTeamUID = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_UID;
                    MyStartPitcherUID = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_StartPitcher;
                    OtherStartPitcherUID = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_StartPitcher;

                    MyUniformID = GameRule.GetUniformID(false);
                }
            }
            else
            {
                // In a non-simulated league game the ground is the home team's home ground: the
                // local team's when at home, the opponent's otherwise.
                CpuTeamUID = GlobalData.g_OtherTeamUID;
                uint TeamUID = 0;

                if (GlobalData.g_bMyHomeGround)
                {
                    TeamUID = m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID;
					
					MyUniformID = GameRule.GetUniformID(true);
                }
                else
                {
                    TeamUID = GlobalData.g_OtherTeamUID;
					MyUniformID = GameRule.GetUniformID(false);
                }

                BTeam HomeTeam = null;
                if (!TeamTBL.FindFromTBL(TeamUID, out HomeTeam))
                {
                    Debug.LogError("BTeamTBL ID not Exist!! ID : " + TeamUID);
                    return;
                }
                GroundID = HomeTeam.m_HomeGround;

				// In the post-season both sides use the round number mod 5 as rotation index, so
				// round 7 gives index 2.
				if(m_LevelManager.m_GameDataStorage.m_LeagueData.m_PostSeasion == true)
				{
					OtherPitcherIndex = ((int)(m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueRound % 5));
					MyPitcherIndex = ((int)(m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueRound % 5));
				}
				else
				{
	                // In the regular season the four matchups of the current round are searched
	                // for the local team, and its side of the match picks which rotation field is
	                // its own. If no matchup names the team, both indices stay 0.
	                for (int i = 0; i < 4; i++)
	                {
	                    TeamRoundInfo Info = m_LevelManager.m_GameDataStorage.m_RoundInfo[(int)m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueRound].m_TeamRoundInfo[i];
	                    if ((m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == Info.m_homeTeam))
	                    {
	                        MyPitcherIndex = Info.m_homeTeamPitcherRot;
                            OtherPitcherIndex = Info.m_awayTeamPitcherRot;
	                        break;
	                    }
	                    else if ((m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == Info.m_awayTeam))
	                    {
                            OtherPitcherIndex = Info.m_homeTeamPitcherRot;
                            MyPitcherIndex = Info.m_awayTeamPitcherRot;
	                        break;
	                    }
	                }
				}
            }
        }
        else
        {
            // A non-league simulation also overwrites the global home-ground flag, which the
            // uniform choices further down read.
            bSimulation = m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_IsGameOn;
            if (bSimulation)
            {
                GroundID = m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Ground;

                GlobalData.g_bMyHomeGround = m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_IsMyHomeGround;
                if (GlobalData.g_bMyHomeGround)
                {
                    CpuTeamUID = m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[0].m_UID;
                    MyStartPitcherUID = m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[0].m_StartPitcher;
                    OtherStartPitcherUID = m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[1].m_StartPitcher;

                    MyUniformID = GameRule.GetUniformID(true);
                }
                else
                {
                    CpuTeamUID = m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[1].m_UID;
                    MyStartPitcherUID = m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[1].m_StartPitcher;
                    OtherStartPitcherUID = m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[0].m_StartPitcher;

                    MyUniformID = GameRule.GetUniformID(false);
                }
            }
            else
            {
                // Otherwise everything comes from the global match settings, with the rotation
                // indices swapped by home or away.
                GroundID = GlobalData.g_PlayGround;
                CpuTeamUID = GlobalData.g_OtherTeamUID;
                
                if (GlobalData.g_bMyHomeGround)
                {
                    MyPitcherIndex = (int)GlobalData.g_HomeRotation;
                    OtherPitcherIndex = (int)GlobalData.g_AwayRotation;
                    
					MyUniformID = GameRule.GetUniformID(true);
                }
                else
                {
					OtherPitcherIndex = (int)GlobalData.g_HomeRotation;
                    MyPitcherIndex = (int)GlobalData.g_AwayRotation;
                    
					MyUniformID = GameRule.GetUniformID(false);
                }
            }
        }

        BCommonGroundTBL GroundTBL =
            m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL)
        as BCommonGroundTBL;

        BCommonGround Ground = null;
        if (!GroundTBL.FindFromTBL(GroundID, out Ground))
        {
            Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + GroundID);
            return;
        }

        // Same suffix rule as the other initializers, so stadiumA becomes A.
        GlobalData.g_groundFileName = Ground.m_Resource.Replace("stadium", string.Empty);

        BTeam CpuTeam = null;
        if (!TeamTBL.FindFromTBL(CpuTeamUID, out CpuTeam))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.g_OtherTeamUID);
            return;
        }

        // The opponent's cloth is the opposite of the local team's side, as in network mode.
        if (GlobalData.g_bMyHomeGround)
            CpuUniformCloth = CpuTeam.m_AwayUniform;
        else
            CpuUniformCloth = CpuTeam.m_HomeUniform;
		
		BTeam MyTeam = null;
        if (!TeamTBL.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out MyTeam))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
            return;
        }
		
		if ( GlobalData.g_bMyHomeGround == true )
			MyUniformCloth = MyTeam.m_HomeUniform;
		else
        	MyUniformCloth = MyTeam.m_AwayUniform;

        // The opponent's first pitcher is the UID read as MyStartPitcherUID in a simulation,
        // otherwise the CPU team's starter at OtherPitcherIndex; its substitute pitchers and its
        // starting and substitute batters follow.
        if (bSimulation)
        {
            SettingPitcherMotionList(MyStartPitcherUID);
        }
        else
        {
            SettingPitcherMotionList(CpuTeam.m_StartingPitcher[OtherPitcherIndex]);
        }
		
        SettingPitcherMotionList(CpuTeam.m_SubPitcher);
        SettingBatterMotionList(CpuTeam.m_StartingBatterLineUp);
        SettingBatterMotionList(CpuTeam.m_SubBatter);
		
		uint[] LineUp;
        // The local team's first pitcher is OtherStartPitcherUID in a simulation, otherwise the
        // card manager's starter at MyPitcherIndex.
        if (bSimulation)
        {
            SettingPitcherMotionList(OtherStartPitcherUID);
        }
        else
        {
            m_LevelManager.m_MyTeamPlayerCardManager.GetStartingPitcherList(out LineUp);
            SettingPitcherMotionList(LineUp[MyPitcherIndex]);
        }
		
		m_LevelManager.m_MyTeamPlayerCardManager.GetSubPitcherList(out LineUp);
        SettingPitcherMotionList(LineUp);

        m_LevelManager.m_MyTeamPlayerCardManager.GetStartingBatterList(out LineUp);
        SettingBatterMotionList(LineUp);
		
		m_LevelManager.m_MyTeamPlayerCardManager.GetSubBatterList(out LineUp);
        SettingBatterMotionList(LineUp);
		
        BplayerTeamUniformTBL TeamUniformInfoTBL =
            GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL)
        as BplayerTeamUniformTBL;

        // Here the opponent's chosen uniform and its fallback are both looked up from
        // CpuUniformCloth.
        if (!TeamUniformInfoTBL.FindFromTBL(CpuUniformCloth, out m_bCpuTeamUniform))
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + CpuUniformCloth);
        }
		
		if (!TeamUniformInfoTBL.FindFromTBL(MyUniformID, out m_bMyTeamUniform))
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + MyUniformID);
        }
		
        if (!TeamUniformInfoTBL.FindFromTBL(MyUniformCloth, out m_bMyTeamUniform_Default))
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + MyUniformCloth);
        }

        if (!TeamUniformInfoTBL.FindFromTBL(CpuUniformCloth, out m_bCpuTeamUniform_Default))
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + CpuUniformCloth);
        }
    }

    /// <summary>
    /// Registers one pitcher card: its attack and defence equipment IDs go into m_EquipList and its
    /// motion bundle name into the next pitcher slot. The counter advances even when the name is
    /// already present, leaving that slot string.Empty, so registering A, B, A leaves slots A, B
    /// and empty with the counter at 3.
    /// </summary>
    void SettingPitcherMotionList(uint cardID)
    {
        BPlayerPartsTBL PlayerPartsTBL =
         GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL)
        as BPlayerPartsTBL;

        BPlayerCardBaseInfo Info = new BPlayerCardBaseInfo();
        Info.initialize(cardID);

        BPlayerParts Parts = null;
        // A missing parts entry logs and returns without advancing the counter.
        if (!PlayerPartsTBL.FindFromTBL(Info.GetPartsID(), out Parts))
        {
            Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + Info.GetPartsID());
            return;
        }

        // An equipment value of -1 marks an empty slot; Contains keeps each item ID once across
        // all players.
        for (int i = 0; i < (int)ITEM_EQUIP.eIE_MAX; i++)
        {
            if (Parts.m_AtkEquip[i] != -1 && !m_EquipList.Contains(Parts.m_AtkEquip[i]))
            {
                m_EquipList.Add(Parts.m_AtkEquip[i]);
            }
            if (Parts.m_defEquip[i] != -1 && !m_EquipList.Contains(Parts.m_defEquip[i]))
            {
                m_EquipList.Add(Parts.m_defEquip[i]);
            }
        }

        // Bundle name is the fixed prefix plus the file part of GameRule's motion path, so
        // Motion/PitchA gives AssetBundle_Player_PitchA.
        string MotionBundleName = "AssetBundle_Player_" + Path.GetFileName(GameRule.GetPitcherMotionFileName(Info, Parts));
        bool bEqual = false;

        // Only slots below the counter are compared, which covers every pitcher registered so far.
        for (int i = 0; i < m_CurrPitcherMotionCount; i++)
        {
            if (m_PitcherSpecialMotionList[i] == MotionBundleName)
            {
                bEqual = true;
            }                
        }
        if(!bEqual)
        {
            m_PitcherSpecialMotionList[m_CurrPitcherMotionCount] = MotionBundleName;
        }
        
        m_CurrPitcherMotionCount++;
    }

    /// <summary>
    /// Registers each card in the lineup in order, by the same rules as the single-card overload. A
    /// missing parts entry returns from the whole method, so later cards in that lineup are not
    /// registered.
    /// </summary>
    void SettingPitcherMotionList(uint[] LineUp)
    {
        BPlayerPartsTBL PlayerPartsTBL =
           GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL)
        as BPlayerPartsTBL;

        for (int i = 0; i < LineUp.Length; i++)
        {
            BPlayerCardBaseInfo Info = new BPlayerCardBaseInfo();
            Info.initialize(LineUp[i]);

            BPlayerParts Parts = null;
            if (!PlayerPartsTBL.FindFromTBL(Info.GetPartsID(), out Parts))
            {
                Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + Info.GetPartsID());
                return;
            }

            for (int j = 0; j < (int)ITEM_EQUIP.eIE_MAX; j++)
            {
                if (Parts.m_AtkEquip[j] != -1 && !m_EquipList.Contains(Parts.m_AtkEquip[j]))
                {
                    m_EquipList.Add(Parts.m_AtkEquip[j]);
                }
                if (Parts.m_defEquip[j] != -1 && !m_EquipList.Contains(Parts.m_defEquip[j]))
                {
                    m_EquipList.Add(Parts.m_defEquip[j]);
                }
            }

            string MotionBundleName = "AssetBundle_Player_" + Path.GetFileName(GameRule.GetPitcherMotionFileName(Info, Parts));
            bool bEqual = false;

            for (int j = 0; j < m_CurrPitcherMotionCount; j++)
            {
                if (m_PitcherSpecialMotionList[j] == MotionBundleName)
                {
                    bEqual = true;
                }                
            }
            if(!bEqual)
            {
                m_PitcherSpecialMotionList[m_CurrPitcherMotionCount] = MotionBundleName;
            }
            
            m_CurrPitcherMotionCount++;
        }
    }

    /// <summary>
    /// Registers each batter card. Equipment is collected for every card, but a motion slot is used
    /// only when the parts entry names a motion file, appended to the prefix as stored without a
    /// path split. As with pitchers, a duplicate name consumes a slot left string.Empty, and a
    /// missing parts entry ends the whole lineup.
    /// </summary>
    void SettingBatterMotionList(uint[] LineUp)
    {
        BPlayerPartsTBL PlayerPartsTBL =
                GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL)
        as BPlayerPartsTBL;

        for (int i = 0; i < LineUp.Length; i++)
        {
            BPlayerCardBaseInfo Info = new BPlayerCardBaseInfo();
            Info.initialize(LineUp[i]);

            BPlayerParts Parts = null;
            if (!PlayerPartsTBL.FindFromTBL(Info.GetPartsID(), out Parts))
            {
                Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + Info.GetPartsID());
                return;
            }

            for (int j = 0; j < (int)ITEM_EQUIP.eIE_MAX; j++)
            {
                if (Parts.m_AtkEquip[j] != -1 && !m_EquipList.Contains(Parts.m_AtkEquip[j]))
                {
                    m_EquipList.Add(Parts.m_AtkEquip[j]);
                }
                if (Parts.m_defEquip[j] != -1 && !m_EquipList.Contains(Parts.m_defEquip[j]))
                {
                    m_EquipList.Add(Parts.m_defEquip[j]);
                }
            }

            // Batters without a special motion take no slot and do not advance the counter.
            if (Parts.m_MotionFileNmae != string.Empty)
            {
                string MotionBundleName = "AssetBundle_Player_" + Parts.m_MotionFileNmae;
                bool bEqual = false;

                for (int j = 0; j < m_CurrBatterMotionCount; j++)
                {
                    if (m_BatterSpecialMotionList[j] == MotionBundleName)
                    {
                        bEqual = true;
                    }                    
                }
                if(!bEqual)
                {
                    m_BatterSpecialMotionList[m_CurrBatterMotionCount] = MotionBundleName;
                }                
                m_CurrBatterMotionCount++;
            }
        }
    }

    /// <summary>
    /// Input and UI callbacks required by the base class do nothing on the loading screen.
    /// </summary>
    public override void RJoystickOnPress(RJoyStick stick)
    { 
    }

    public override void RJoyStickOnRelease(RJoyStick stick) 
    { 
    }

    public override void RJoyStickOnChange(RJoyStick stick) 
    { 
    }

    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) 
    {
    }

    /// <summary>
    /// Updates the label from the scene load's progress each frame until it is done. For the two
    /// match scenes the 0 to 1 progress is mapped onto 80 to 100, continuing from OnLoad's 80%
    /// mark, so progress 0.5 shows 90 %; other scenes show progress times 100.
    /// </summary>
    void CheckLoadComplete()
    {
        // Nothing to show before OnLoad starts the scene load or after it completes.
        if (m_AsyncLoad == null || m_AsyncLoad.isDone)
            return;

        ++m_UpdateCount;
        int iProgress = (int)(m_AsyncLoad.progress * 100);

        if (m_LevelManager.GetLoadSceneName() == "HitDefenceLocalScene" || m_LevelManager.GetLoadSceneName() == "HitLocalScene")
        {
            iProgress = (int)(80 + (m_AsyncLoad.progress * 20));
        }

        m_ProgressLabel.GetComponent<SpriteText>().Text = iProgress.ToString() + " %";                   
    }

    /// <summary>
    /// Polls the scene load once per frame.
    /// </summary>
    void Update() { CheckLoadComplete(); }

    /// <summary>
    /// Motion and report callbacks from the base class are ignored while loading.
    /// </summary>
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) { }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) { }
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) { }

    /// <summary>
    /// Passes immediate-mode GUI drawing to the shared Utility handler on each GUI event.
    /// </summary>
    void OnGUI()
    {
        Utility.OnGUI();
    }
}
