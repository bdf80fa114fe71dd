/*
 * Static helpers for the play screens. They place and size controls by projecting world points
 * from the main camera into a UI camera's space, scale a hit indicator from a contact value, and
 * test or clamp a pointer against an inset rectangle. They also open and close shared popups built
 * from Resources prefabs. Each popup is found again by its instantiated "(Clone)" name, laid out
 * through UIAdjustTool, placed just past the UI camera's near clip plane and filled from string
 * tables. Static flags record which popups are open, and the mission assign and pause popups share
 * s_timeScale to stop and resume time, so each open should be paired with its close.
 */
using System;
using UnityEngine;

public class GameUI
{
    /// <summary>
    /// Inset factors for CheckStickOnMouse: each side of the rectangle is pulled in by size *
    /// adjust / 10, so pitching trims 12% and batting trims 17.5% per side.
    /// </summary>
    public static float s_PitchingAdjust = 1.2f;
    public static float s_BattingAdjust = 1.75f;
	
	/// <summary>
	/// Time.timeScale saved when the mission assign or pause popup stops time, and restored by
	/// either close method; both popups share this one value.
	/// </summary>
	public static float		s_timeScale;
    /// <summary>
    /// Open-state flags read by the IsActive_* queries; the common flag covers both the OK and the
    /// OK/Cancel dialog.
    /// </summary>
    public static bool s_IsActive_CommonPopup = false;
    public static bool s_IsActive_MissionPopup = false;
    public static bool s_IsActive_MissionAssignPopup = false;
    public static bool s_IsActive_GamePausePopup = false;
    public static bool s_IsActive_GamePause_PlayUI = false;

    //-----------------------------------------------------------------------------
    // fucntion : CheckDisableControl
    //-----------------------------------------------------------------------------
    public static void CheckDisableControl(int pitchValue, string icon, GameObject go)
    {
        // Looked up before the branch, but only used when the button is shown.
        UIButton control = go.GetComponent<UIButton>();
        // A negative pitch value hides the button entirely; zero and above show it.
        if (pitchValue < 0)
        {
            go.SetActive(false);
        }
        else
        {
            go.SetActive(true);
            // For an icon name "Curve" this loads "UITexture/Materials/Curve_mat" from a Resources
            // folder.
            string iconPath = string.Format("UITexture/Materials/{0}_mat", icon);
            Material iconMaterial = Resources.Load(iconPath) as Material;
            control.SetMaterial(iconMaterial);
            // A shown button is left not clickable; enabling it is done separately, for example
            // through SetActiveControl.
            control.controlIsEnabled = false;
        }
    }

    //-----------------------------------------------------------------------------
    // ApplyPlayerDataToPredictGroup
    //-----------------------------------------------------------------------------
    public static void ApplyPlayerDataToPredictGroup(BPlayerCardBaseInfo pData, GameObject[] controlObject)
    {
        // Walks the first eight BPLAYER_PITCH values by casting the index, so controlObject must
        // hold at least eight buttons in that same order.
        for (int i = 0; i < 8; ++i)
        {
            // The pitch value only decides visibility in CheckDisableControl; a negative value
            // hides that slot's button.
            int pitchValue = pData.GetPitcherPitchType((BPLAYER_PITCH)i);
            CheckDisableControl(pitchValue, pData.GetPitcherPitchButtonIconFileName((BPLAYER_PITCH)i), controlObject[i]);
        }
    }

    //-----------------------------------------------------------------------------
    // fucntion : SetActiveControl
    //-----------------------------------------------------------------------------
    public static void SetActiveControl(GameObject go, bool bActive)
    {
        // Changes only whether the button reacts to input; visibility is left to ShowControl.
        UIButton control = go.GetComponent<UIButton>();
        control.controlIsEnabled = bActive;
    }

    //-----------------------------------------------------------------------------
    // function : ShowControl
    //-----------------------------------------------------------------------------
    public static void ShowControl(GameObject go, bool bActive)
    {
        // Toggles the whole GameObject, so the button and its children are hidden or shown
        // together.
        go.SetActive(bActive);
    }
    
    //-----------------------------------------------------------------------------
    // function : AdjustStrikeZoneUI
    //-----------------------------------------------------------------------------
    public static void AdjustStrikeZoneUI(GameObject zoneObject, GameObject mainCamera)
    {
        // Strike Zone control
        UIButton control = zoneObject.GetComponent<UIButton>();

        // Game Config Table
        GameConfigReader gameConfig = GlobalData.GetLevelManager().m_GameConfig;

        // The three zone sizes come from the game config table in world units; the zone is centred
        // on x = 0 and its bottom edge sits yHeight above the origin.
        float xWidth    = gameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
        float yWidth    = gameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
        float yHeight   = gameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

        // Ajdust Position That Zone's center is zero
        Vector3 leftTop = new Vector3(xWidth/2, (yWidth+yHeight), 0.0f);
        // With xWidth 0.5, yWidth 0.6 and yHeight 0.5 the corners are (0.25, 1.1, 0) and (-0.25,
        // 0.5, 0).
        Vector3 bottomRight = new Vector3(xWidth/-2, yHeight, 0.0f);

        // Both corners go through the main camera to screen pixels and then back through the
        // button's own render camera, so the UI rectangle covers the same pixels as the world
        // zone.
        Vector3 screenStart = mainCamera.camera.WorldToScreenPoint(leftTop);
        Vector3 screenEnd = mainCamera.camera.WorldToScreenPoint(bottomRight);
        Vector3 uiStart = control.renderCamera.ScreenToWorldPoint(screenStart);
        Vector3 uiEnd = control.renderCamera.ScreenToWorldPoint(screenEnd);
        // The control keeps its current depth, because the unprojected point's z depends on the
        // screen point's z rather than on the UI layer.
        float diffZ = control.transform.position.z;
        uiStart.z = diffZ;
        // The control's position is taken as its top-left corner, so the size below is measured
        // from uiStart toward uiEnd.
        control.transform.position = uiStart;
        control.width = uiEnd.x - uiStart.x;     // not Abs
        control.height = uiStart.y - uiEnd.y;   
        // Called after position and size change so the control is refreshed against its camera.
        control.UpdateCamera();
    }

    //-----------------------------------------------------------------------------
    // function : AdjustPredictButton
    //-----------------------------------------------------------------------------
    public static void AdjustPredictButton(GameObject controlObj, GameObject mainCamera, Vector3 calcedPos)
    {
        // Predict button control
        UIButton control = controlObj.GetComponent<UIButton>();

        // Projects the world point through the main camera, then unprojects it through the
        // button's render camera to get UI space.
        Vector3 screenLoc = mainCamera.camera.WorldToScreenPoint(calcedPos);
        Vector3 oldPos = control.transform.position;
        Vector3 uiLoc = control.renderCamera.ScreenToWorldPoint(screenLoc);
        // The button's existing depth is kept so its layering does not change.
        uiLoc.z = oldPos.z;
        // Position is the top-left corner, so moving left by half the width and up by half the
        // height centres the button on the projected point; a 100 by 40 button at (300, 200) gets
        // its corner at (250, 220).
        uiLoc.x = uiLoc.x - (control.width* 0.5f);
        uiLoc.y = uiLoc.y + (control.height* 0.5f);
        control.transform.position = uiLoc;

        // The label is optional; when present it is moved back onto the projected point, i.e. the
        // button's centre, keeping its own depth.
        if( control.spriteText != null ) 
        {
            Vector3 txtPos = control.spriteText.transform.position;           
            Vector3 ttPos = new Vector3(uiLoc.x + (control.width* 0.5f), uiLoc.y - (control.height* 0.5f), txtPos.z);
            control.spriteText.transform.position = ttPos;
        }

        // default by disable
        control.controlIsEnabled = false;
    }

    //-----------------------------------------------------------------------------
    // function : RepositionBattingArea
    //-----------------------------------------------------------------------------
    public static void RepositionBattingArea(float contact, GameObject hitIndicator)
    {
        // Maps contact 40 to 0 and contact 100 to 1; contact 70 gives 0.5.
        float value = (contact - 40.0f)/60.0f;
        float normalMax = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MAX);
        float normalMin = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MIN);

        // Mathf.Lerp clamps its factor to 0..1, so contact below 40 gives the minimum box scale
        // and above 100 the maximum; with min 0.8, max 1.2 and contact 70 the scale is 1.0.
        float scale = Mathf.Lerp(normalMin, normalMax, value);
        float sX = scale;
        float sY = scale;

        // Only x and y follow the contact value; z scale is set to zero.
        Vector3 contactScale = new Vector3(sX, sY, 0.0f);
        hitIndicator.transform.localScale = contactScale;
    }

    //-----------------------------------------------------------------------------
    // CheckStickOnMouse
    //----------------------------------------------------------------------------- 
    public static bool CheckStickOnMouse(Rect rect, Vector2 mousePos, bool bPitching = false)
    {
        // Works in the coordinate space of the rect and mouse position as given, with y increasing
        // from rect.y toward rect.y + height.
        Vector2 topLeft = new Vector2(rect.x, rect.y);
        Vector2 bottomRight = new Vector2(rect.x + rect.width, rect.y + rect.height);
        
        float fTemp = s_BattingAdjust;
        if (bPitching)
            fTemp = s_PitchingAdjust;
        // Dividing by (10 / adjust) equals multiplying by adjust / 10; a 200-wide rect in batting
        // mode is inset 35 per side, leaving 35..165 of its width.
        topLeft.x += rect.width / (10.0f/fTemp);
        topLeft.y += rect.height / (10.0f/fTemp);
        bottomRight.x -= rect.width / (10.0f/fTemp);
        bottomRight.y -= rect.height / (10.0f/fTemp);

        Vector2 mPos = new Vector2(mousePos.x, mousePos.y);
        // Comparisons are strict, so a point exactly on the inset edge counts as outside; with an
        // adjust of 5 or more the insets meet or cross and no point passes.
        if (topLeft.x < mPos.x && topLeft.y < mPos.y && bottomRight.x > mPos.x && bottomRight.y > mPos.y)
            return true;

        return false;
    }

    //-----------------------------------------------------------------------------
    // CheckStickOnMouse
    //----------------------------------------------------------------------------- 
    public static void CheckStickOnMouse(Rect rect, Vector2 mousePos, out Vector2 OutMousePos, bool bPitching = false)
    {
        // Same inset rectangle as the bool overload, but the point is clamped into it instead of
        // tested.
        Vector2 topLeft = new Vector2(rect.x, rect.y);
        Vector2 bottomRight = new Vector2(rect.x + rect.width, rect.y + rect.height);
        
		float fTemp = s_BattingAdjust;
        if (bPitching)
            fTemp = s_PitchingAdjust;

        topLeft.x += rect.width / (10.0f/fTemp);
        topLeft.y += rect.height / (10.0f/fTemp);
        bottomRight.x -= rect.width / (10.0f/fTemp);
        bottomRight.y -= rect.height / (10.0f/fTemp);

        // Each axis is clamped on its own: x 10 against an inset range 35..165 becomes 35, x 170
        // becomes 165, and a point inside is left unchanged.
        if (topLeft.x > mousePos.x)
            mousePos.x = topLeft.x;

        else if (bottomRight.x < mousePos.x)
            mousePos.x = bottomRight.x;

        if (topLeft.y > mousePos.y)
            mousePos.y = topLeft.y;

        else if (bottomRight.y < mousePos.y)
            mousePos.y = bottomRight.y;

        // mousePos is a local copy of the struct, so the caller sees the clamped point only
        // through OutMousePos.
        OutMousePos = mousePos;
    }

    //-----------------------------------------------------------------------------
    // ActiveLoadingUI
    //-----------------------------------------------------------------------------
    public static void ActiveLoadingUI(bool active, string strText = "")
    {
        // Instantiated objects are named with a "(Clone)" suffix, so this finds an instance
        // created by an earlier call here.
        GameObject prefab = GameObject.Find("CommonLoading(Clone)");

        if (active == true) {
            if (prefab != null) {
                prefab.SetActive(true);
            } else {
                // A new instance gets its layout from the "CommonLoading_UIInfo" data before it is
                // positioned.
                UnityEngine.Object uiLoading = Resources.Load("UI/CommonLoading");
                prefab = GameObject.Instantiate(uiLoading) as GameObject;

                UIAdjustTool AdjustTool = new UIAdjustTool();
                AdjustTool.LoadUIInfoInObject("CommonLoading_UIInfo", prefab);
                GameObject camera = GameObject.Find("UICamera");
                // Centred at x and y zero, 2.0 past the near clip plane along the camera's local
                // z; the popups below use offsets from 1.0 to 3.0 to set their depth relative to
                // one another.
                if (camera != null)
                    prefab.transform.localPosition = new Vector3(0, 0, camera.transform.localPosition.z + camera.camera.nearClipPlane + 2.0f );
            }

            // The message is written on every activation, reused or new, and an omitted strText
            // clears any earlier text; the "Loading_String" object must exist or this throws.
            GameObject.Find("Loading_String").GetComponent<SpriteText>().Text = strText;

        }
        else {
            // Hiding destroys the instance rather than deactivating it, so the next activation
            // builds a new one.
            if (prefab != null)
                GameObject.Destroy(prefab);
        }
    }

    //-----------------------------------------------------------------------------
    // IsActive_CommonDlg
    //-----------------------------------------------------------------------------
    public static bool IsActive_CommonDlg()
    {
        return s_IsActive_CommonPopup;
    }

    //-----------------------------------------------------------------------------
    // DeactiveCommonPopup
    //-----------------------------------------------------------------------------
    public static void DeactiveCommonPopup()
    {
        // The flag is cleared first, so it already reads false while any callback below runs.
        s_IsActive_CommonPopup = false;
        GameObject prefab;

        // The OK dialog is checked before the OK/Cancel dialog; if it is active, the OK/Cancel
        // dialog is not touched on this call.
        prefab = GameObject.Find("CommonDlg_Ok(Clone)");
        if (prefab != null && prefab.activeSelf == true) {
            UIButton[] up = prefab.GetComponentsInChildren<UIButton>();
            for (int i=0; i<up.Length; ++i) {
                if (up[i].name == "Ok_OK") {                
                    // When the OK button has a callback, the dialog is left in place and the
                    // callback is scheduled through MonoBehaviour.Invoke with zero delay instead
                    // of being called directly.
                    if (up[i].scriptWithMethodToInvoke != null) {
                        up[i].scriptWithMethodToInvoke.Invoke(up[i].methodToInvoke, 0.0f);
                        return;
                    }
                }
            }

            // Without a wired OK button the dialog is simply destroyed.
            GameObject.Destroy(prefab);
            return;
        }

        prefab = GameObject.Find("CommonDlg_OkCancel(Clone)");
        if (prefab != null && prefab.activeSelf == true) {
            UIButton[] up = prefab.GetComponentsInChildren<UIButton>();
            for (int i=0; i<up.Length; ++i) {
                if (up[i].name == "OkCancel_Cancel") {                
                    if (up[i].scriptWithMethodToInvoke != null) {
                        // A cancel handler named "OnPopupCancelButton" is not invoked; the dialog
                        // is destroyed directly instead, while any other cancel handler is
                        // scheduled and the dialog is left in place.
                        if (up[i].methodToInvoke != "OnPopupCancelButton") {
                            up[i].scriptWithMethodToInvoke.Invoke(up[i].methodToInvoke, 0.0f);
                        } else {
                            GameObject.Destroy(prefab);
                        }
                        return;
                    }
                }
            }

            GameObject.Destroy(prefab);
            return;
        }
    }

    //-----------------------------------------------------------------------------
    // ActiveOKPopup
    //-----------------------------------------------------------------------------
    public static void ActiveOKPopup(bool active, uint stringID, MonoBehaviour scriptWithMethodToInvoke = null, string MethodToInvoke = "", uint FontSize = 40)
    {
        // A stringID of 0 means no lookup and an empty message; any other ID is read from the
        // common string table.
        string strText = string.Empty;
        if (stringID != 0)
        {
            BCommonStringTBL pStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
            strText = pStringTBL.GetString(stringID);
        }

        ActiveOKPopup(active, strText, scriptWithMethodToInvoke, MethodToInvoke, FontSize);
    }

    //-----------------------------------------------------------------------------
    // ActiveOKPopup
    //-----------------------------------------------------------------------------
    public static void ActiveOKPopup(bool active, string strText = "", MonoBehaviour scriptWithMethodToInvoke = null, string MethodToInvoke = "", uint FontSize = 40)
    {
        // Any existing OK dialog is destroyed first, both before opening a fresh one and when
        // closing.
        GameObject prefab = GameObject.Find("CommonDlg_Ok(Clone)");
        if (prefab != null)
        {
            GameObject.Destroy(prefab);
        }

        if (active == true)
        {
            // The flag is shared with the OK/Cancel dialog.
            s_IsActive_CommonPopup = true;

            // Requires an "Eff_Popup" object with an AudioSource in the scene, or this throws.
            GameObject.Find("Eff_Popup").audio.Play();
            
            UnityEngine.Object dlg = Resources.Load("UI/CommonDlg_Ok");

            prefab = GameObject.Instantiate(dlg) as GameObject;

            UIAdjustTool AdjustTool = new UIAdjustTool();
            AdjustTool.LoadUIInfoInObject("CommonDlgOk_UIInfo", prefab);
			
            GameObject camera = GameObject.Find("UICamera");
            if (camera != null)
                prefab.transform.localPosition = new Vector3(0, 0, camera.transform.localPosition.z + camera.camera.nearClipPlane + 3.0f);

            SpriteText []st = prefab.GetComponentsInChildren<SpriteText>();
            for (int i=0; i<st.Length; ++i) 
            {
                // Only the child named "Ok_Desc" receives the message and font size; the default
                // size is 40.
                if (st[i].name == "Ok_Desc")
                {
                    st[i].Text = strText;
                    st[i].SetCharacterSize(FontSize);
                }
            }

            // The OK button is wired only when both a target script and a method name are given;
            // otherwise it keeps whatever the prefab set up.
            if (scriptWithMethodToInvoke != null && MethodToInvoke != string.Empty)
            {
                UIButton []up = prefab.GetComponentsInChildren<UIButton>();
                for (int i=0; i<up.Length; ++i) 
                {
                    if (up[i].name == "Ok_OK")
                    {
                        up[i].methodToInvoke = MethodToInvoke;
                        up[i].scriptWithMethodToInvoke = scriptWithMethodToInvoke;
                        // The click sound is assigned only together with a callback, from the
                        // "Eff_OK" object.
                        up[i].soundOnClick = GameObject.Find("Eff_OK").audio;
                    }
                }
            }
        }
        else
        {
            // Closing this way destroys the dialog without running its OK callback, unlike
            // DeactiveCommonPopup, and clears the flag shared with the OK/Cancel dialog.
            s_IsActive_CommonPopup = false;
        }
    }

    //-----------------------------------------------------------------------------
    // ActiveOKCancelPopup
    //-----------------------------------------------------------------------------
    public static void ActiveOKCancelPopup(bool active, uint stringID, MonoBehaviour scriptWithMethodToInvoke = null, string MethodToInvokeOK = "", string MethodToInvokeCancel = "", string strOkButName = "", string strCancelButName = "")
    {
        string strText = string.Empty;
        if (stringID != 0)
        {
            BCommonStringTBL pStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
            strText = pStringTBL.GetString(stringID);
        }
        // The numeric overload never sets a title; it passes an empty one.
        ActiveOKCancelPopup(active, string.Empty, strText, scriptWithMethodToInvoke, MethodToInvokeOK, MethodToInvokeCancel, strOkButName, strCancelButName);
    }

    //-----------------------------------------------------------------------------
    // ActiveOKCancelPopup
    //-----------------------------------------------------------------------------
    public static void ActiveOKCancelPopup(bool active, string strTitle = "", string strText = "", MonoBehaviour scriptWithMethodToInvoke = null, string MethodToInvokeOK = "", string MethodToInvokeCancel = "", string strOkButName = "", string strCancelButName = "")
    {
        // As with the OK dialog, an existing OK/Cancel dialog is destroyed before opening a new
        // one or when closing.
        GameObject prefab = GameObject.Find("CommonDlg_OkCancel(Clone)");
        if (prefab != null)
        {
            GameObject.Destroy(prefab);
        }

        if (active == true)
        {
            s_IsActive_CommonPopup = true;

            GameObject.Find("Eff_Popup").audio.Play();

            UnityEngine.Object dlg = Resources.Load("UI/CommonDlg_OkCancel");
            prefab = GameObject.Instantiate(dlg) as GameObject;

            UIAdjustTool AdjustTool = new UIAdjustTool();
            AdjustTool.LoadUIInfoInObject("CommonDlgOkCancel_UIInfo", prefab);

            GameObject camera = GameObject.Find("UICamera");
            if (camera != null)
                prefab.transform.localPosition = new Vector3(0, 0, camera.transform.localPosition.z + camera.camera.nearClipPlane + 3.0f);

            SpriteText []st = prefab.GetComponentsInChildren<SpriteText>();
            for (int i=0; i<st.Length; ++i) 
            {
                // Description and title go to the children named "OkCancel_Desc" and
                // "OkCancel_Title"; an omitted title clears the title text.
                if (st[i].name == "OkCancel_Desc")
                {
                    st[i].Text = strText;
                }
                if (st[i].name == "OkCancel_Title")
                {
                    st[i].Text = strTitle;
                }
            }

            // Nothing on either button is changed unless a target script is given.
            if (scriptWithMethodToInvoke != null)
            {
                // The OK and Cancel buttons are wired independently; each one is set up only when
                // its own method name is non-empty.
                if (MethodToInvokeOK != string.Empty)
                {
                    UIButton []up = prefab.GetComponentsInChildren<UIButton>();
                    for (int i=0; i<up.Length; ++i) 
                    {
                        if (up[i].name == "OkCancel_OK")
                        {
                            // A custom caption replaces the prefab's label only when it is
                            // non-empty and the button also receives a method.
                            if (strOkButName != string.Empty)
                            {
                                up[i].spriteText.Text = strOkButName;
                            }
                            up[i].methodToInvoke = MethodToInvokeOK;
                            up[i].scriptWithMethodToInvoke = scriptWithMethodToInvoke;
                            up[i].soundOnClick = GameObject.Find("Eff_OK").audio;
                        }
                    }
                }
                if (MethodToInvokeCancel != string.Empty)
                {
                    UIButton []up = prefab.GetComponentsInChildren<UIButton>();
                    for (int i=0; i<up.Length; ++i) 
                    {
                         if (up[i].name == "OkCancel_Cancel")
                        {
                            if (strCancelButName != string.Empty)
                            {
                                up[i].spriteText.Text = strCancelButName;
                            }
                            up[i].methodToInvoke = MethodToInvokeCancel;
                            up[i].scriptWithMethodToInvoke = scriptWithMethodToInvoke;
                            // The cancel button uses the "Eff_Cancel" sound rather than "Eff_OK".
                            up[i].soundOnClick = GameObject.Find("Eff_Cancel").audio;
                        }
                    }
                }
            }
        }
        else
        {
            // Clears the flag shared with the OK dialog, whichever of the two was open.
            s_IsActive_CommonPopup = false;
        }
    }

    //-----------------------------------------------------------------------------
    // IsActive_MissionPopup
    //-----------------------------------------------------------------------------
    public static bool IsActive_MissionPopup()
    {
        // True while either the mission success popup or the mission assign popup is flagged open.
        if (s_IsActive_MissionPopup == true || s_IsActive_MissionAssignPopup == true) {
            return true;
        } 

        return false;
    }

    //-----------------------------------------------------------------------------
    // IsActive_MissionAssignPopup
    //-----------------------------------------------------------------------------
    public static bool IsActive_MissionAssignPopup()
    {
        return s_IsActive_MissionAssignPopup;
    }

    //-----------------------------------------------------------------------------
    // IsActive_GamePausePopup
    //-----------------------------------------------------------------------------
    public static bool IsActive_GamePausePopup()
    {
        return s_IsActive_GamePausePopup;
    }

    //-----------------------------------------------------------------------------
    // SetOKCancelPopupButtonString
    //-----------------------------------------------------------------------------
    public static void SetOKCancelPopupButtonString(string ok_string, string cancel_string)
    {
        // Does nothing when no OK/Cancel dialog is open; captions go straight to the buttons,
        // unlike the spriteText route used when opening.
        GameObject prefab = GameObject.Find("CommonDlg_OkCancel(Clone)");
        if (prefab != null) {
            UIButton []up = prefab.GetComponentsInChildren<UIButton>();
            for (int i=0; i<up.Length; ++i) {
                if (up[i].name == "OkCancel_OK")
                    up[i].Text = ok_string;
                else if (up[i].name == "OkCancel_Cancel")
                    up[i].Text = cancel_string;
            }
        }
    }

    //-----------------------------------------------------------------------------
    // OpenMissionSuccessPopup
    //-----------------------------------------------------------------------------
    public static void OpenMissionSuccessPopup(uint nameID, uint rewardID)
    {
        // Unlike the other popup sounds, a missing "Eff_Success" object is tolerated here.
        GameObject soundPrefab = GameObject.Find("Eff_Success");
        if( soundPrefab)
        {            
            soundPrefab.audio.Play();            
        }

        GameObject prefab = GameObject.Find("MissionSuccessPopup(Clone)");
        if (prefab != null) {
            prefab.SetActive(true);
        } else {
            UnityEngine.Object assignPopup = Resources.Load("UI/MissionSuccessPopup");
            prefab = GameObject.Instantiate(assignPopup) as GameObject;

            UIAdjustTool AdjustTool = new UIAdjustTool();
            AdjustTool.LoadUIInfoInObject("MissionSuccessPopup_UIInfo", prefab);
            GameObject camera = GameObject.Find("UICamera");
            if (camera != null) {
                Vector3 tempLocalPos = new Vector3();
                tempLocalPos = prefab.transform.localPosition;
                // Only depth is overridden here; x and y keep the prefab's own local position, and
                // the 1.0 offset is the smallest used by these popups.
                prefab.transform.localPosition = new Vector3(tempLocalPos.x, tempLocalPos.y, camera.transform.localPosition.z + camera.camera.nearClipPlane + 1.0f);
            }
        }

        GameObject pop_bg = null;
        {
            MonoBehaviourExtend gameManager = GlobalData.GetGameManager();

            // The game manager's class type chooses which background child is looked up; whichever
            // one is chosen is then turned off.
            if (gameManager != null && gameManager.GetClassType() == 6)
            {
                pop_bg = prefab.transform.Find("MissionSuccessPopup_BlueBG").gameObject;
            }
            else
            {
                pop_bg = prefab.transform.Find("MissionSuccessPopup_BG").gameObject;
            }
        }
        pop_bg.SetActive(false);

        BMissionStringTBL pMissionStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MISSION_STRING_TBL) as BMissionStringTBL;
        BRewardTBL pRewardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_REWARD_TBL) as BRewardTBL;
        BCommonStringTBL commonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        string name = pMissionStringTBL.GetString(nameID);        
        GameObject nameObject = prefab.transform.Find("MissionSuccessPopup_Name").gameObject;
        nameObject.GetComponent<SpriteText>().Text = name;
        
        RewardInfo info;
        // The reward record fills up to three item slots; an item ID of zero or less marks an
        // empty slot.
        pRewardTBL.GetRewardData(rewardID, out info);
        name = string.Empty;
        // A filled slot shows the reward name followed by common string 220906; an empty slot
        // blanks its line, so text left from an earlier use of a reused popup is cleared.
        if(info.RewardItemID1 > 0)
        {
            name = string.Format("{0} {1}", Utility.GetMissionRewardName(info.RewardItemID1, info.RewardCount1), commonStringTBL.GetString(220906));

        }
        GameObject rewardObject = prefab.transform.Find("MissionSuccessPopup_Reward1").gameObject;
        rewardObject.GetComponent<SpriteText>().Text = name;

        name = string.Empty;
        if(info.RewardItemID2 > 0)
        {
            name = string.Format("{0} {1}", Utility.GetMissionRewardName(info.RewardItemID2, info.RewardCount2), commonStringTBL.GetString(220906));
        }
        rewardObject = prefab.transform.Find("MissionSuccessPopup_Reward2").gameObject;
        rewardObject.GetComponent<SpriteText>().Text = name;

        name = string.Empty;
        if(info.RewardItemID3 > 0)
        {
            name = string.Format("{0} {1}", Utility.GetMissionRewardName(info.RewardItemID3, info.RewardCount3), commonStringTBL.GetString(220906));
        }
        rewardObject = prefab.transform.Find("MissionSuccessPopup_Reward3").gameObject;
        rewardObject.GetComponent<SpriteText>().Text = name;

        // Set only after every text is filled, so a missing child above throws before the popup is
        // flagged open.
        s_IsActive_MissionPopup = true;
    }

    //-----------------------------------------------------------------------------
    // CloseMissionSuccessPopup
    //-----------------------------------------------------------------------------
    public static void CloseMissionSuccessPopup()
    {
        // Time scale is not touched here, because opening this popup does not stop time.
        GameObject prefab = GameObject.Find("MissionSuccessPopup(Clone)");
        if (prefab != null) {
            GameObject.Destroy(prefab);
        }

        s_IsActive_MissionPopup = false;
    }

    //-----------------------------------------------------------------------------
    // OpenMissionAssignPopup
    //-----------------------------------------------------------------------------
    public static void OpenMissionAssignPopup(MissionInfo info)
    {
        // A reused instance keeps any rows earlier hidden below; a new one starts from the prefab.
        GameObject prefab = GameObject.Find("MissionAssignPopup(Clone)");
        
        if (prefab != null) {
            prefab.SetActive(true);
        } else { 
            UnityEngine.Object assignPopup = Resources.Load("UI/MissionAssignPopup");
            prefab = GameObject.Instantiate(assignPopup) as GameObject;

            UIAdjustTool AdjustTool = new UIAdjustTool();
            AdjustTool.LoadUIInfoInObject("MissionAssignPopup_UIInfo", prefab);
            GameObject camera = GameObject.Find("UICamera");
            if (camera != null)
                prefab.transform.localPosition = new Vector3(0, 0, camera.transform.localPosition.z + camera.camera.nearClipPlane + 2.0f);
        }           

        BMissionStringTBL pMissionStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MISSION_STRING_TBL) as BMissionStringTBL;
        BRewardTBL pRewardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_REWARD_TBL) as BRewardTBL;
        BCommonStringTBL commonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        string name = pMissionStringTBL.GetString(info.NameID);        
        GameObject nameObject = prefab.transform.Find("Name").gameObject;
        nameObject.GetComponent<SpriteText>().Text = name;
        
        RewardInfo rewardInfo;
        pRewardTBL.GetRewardData(info.RewardID, out rewardInfo);
        // Each of the three reward slots shows a name and the label string 220777 when its item ID
        // is positive; otherwise both texts are cleared.
        if(rewardInfo.RewardItemID1 > 0)
        {
            name = Utility.GetMissionRewardName(rewardInfo.RewardItemID1, rewardInfo.RewardCount1);
            GameObject rewardObject = prefab.transform.Find("Reward1").gameObject;
            rewardObject.GetComponent<SpriteText>().Text = name;

            GameObject rewardTextObject = prefab.transform.Find("Reward1Text").gameObject;
            rewardTextObject.GetComponent<SpriteText>().Text = commonStringTBL.GetString(220777);
        }
        else
        {
            GameObject rewardObject = prefab.transform.Find("Reward1").gameObject;
            rewardObject.GetComponent<SpriteText>().Text = string.Empty;
            GameObject rewardTextObject = prefab.transform.Find("Reward1Text").gameObject;
            rewardTextObject.GetComponent<SpriteText>().Text = string.Empty;
        }

        if(rewardInfo.RewardItemID2 > 0)
        {
            name = Utility.GetMissionRewardName(rewardInfo.RewardItemID2, rewardInfo.RewardCount2);
            GameObject rewardObject = prefab.transform.Find("Reward2").gameObject;
            rewardObject.GetComponent<SpriteText>().Text = name;

            GameObject rewardTextObject = prefab.transform.Find("Reward2Text").gameObject;
            rewardTextObject.GetComponent<SpriteText>().Text = commonStringTBL.GetString(220777);
        }
        else
        {
            GameObject rewardObject = prefab.transform.Find("Reward2").gameObject;
            rewardObject.GetComponent<SpriteText>().Text = string.Empty;
            GameObject rewardTextObject = prefab.transform.Find("Reward2Text").gameObject;
            rewardTextObject.GetComponent<SpriteText>().Text = string.Empty;
        }

        if(rewardInfo.RewardItemID3 > 0)
        {
            name = Utility.GetMissionRewardName(rewardInfo.RewardItemID3, rewardInfo.RewardCount3);
            GameObject rewardObject = prefab.transform.Find("Reward3").gameObject;
            rewardObject.GetComponent<SpriteText>().Text = name;

            GameObject rewardTextObject = prefab.transform.Find("Reward3Text").gameObject;
            rewardTextObject.GetComponent<SpriteText>().Text = commonStringTBL.GetString(220777);
        }
        else
        {
            GameObject rewardObject = prefab.transform.Find("Reward3").gameObject;
            rewardObject.GetComponent<SpriteText>().Text = string.Empty;
            GameObject rewardTextObject = prefab.transform.Find("Reward3Text").gameObject;
            rewardTextObject.GetComponent<SpriteText>().Text = string.Empty;
        }

        name = pMissionStringTBL.GetString(info.DescID);
        
        GameObject descObject = prefab.transform.Find("Desc").gameObject;
        descObject.GetComponent<SpriteText>().Text = name;
        
        GameObject[] conditionNameObject = { prefab.transform.Find("Condition_Name1").gameObject,
                                              prefab.transform.Find("Condition_Name2").gameObject,
                                              prefab.transform.Find("Condition_Name3").gameObject
                                             };

        GameObject[] conditionValueObject = { prefab.transform.Find("Condition_Count1").gameObject,
                                               prefab.transform.Find("Condition_Count2").gameObject,
                                               prefab.transform.Find("Condition_Count3").gameObject
                                              };
        // Shows at most three success conditions as "current / max", e.g. "2 / 5"; rows beyond the
        // list's count are hidden, and conditions past the third are not shown.
        for (int i=0; i<3; i++)
        {
            if(i < info.m_SuccessConditionList.Count)
            {
                conditionNameObject[i].GetComponent<SpriteText>().Text = pMissionStringTBL.GetString(info.m_SuccessConditionList[i].m_NameID);
                name = string.Format("{0} / {1}", info.m_SuccessConditionList[i].GetCurrentValue(), info.m_SuccessConditionList[i].GetMaxValue());
                conditionValueObject[i].GetComponent<SpriteText>().Text = name;
            }
            else
            {
                conditionNameObject[i].SetActive(false);
                conditionValueObject[i].SetActive(false); 
            }
        }

        // The current scale is saved only while time is running, so a value saved earlier by the
        // pause popup is kept if time is already stopped.
        if(Time.timeScale > 0.0f) {
            s_timeScale = Time.timeScale;
        }
        // Time stops while the popup is open; CloseMissionAssignPopup restores the saved scale.
        Time.timeScale = 0.0f;

        s_IsActive_MissionAssignPopup = true;
    }

    //-----------------------------------------------------------------------------
    // CloseMissionAssignPopup
    //-----------------------------------------------------------------------------
    public static void CloseMissionAssignPopup()
    {
        // Looked up by clone name, so only an instance made by OpenMissionAssignPopup is removed.
        GameObject prefab = GameObject.Find("MissionAssignPopup(Clone)");
        if (prefab != null) {
            GameObject.Destroy(prefab);
        }

        // A saved scale of zero is never restored; open saves the scale only while time is
        // running, so an earlier nonzero value is kept.
        if(s_timeScale > 0.0f)
        {
            Time.timeScale = s_timeScale;
        }

        // Clears only the assign flag; IsActive_MissionPopup stays true while the success popup is
        // also open.
        s_IsActive_MissionAssignPopup = false;
    }

    /// <summary>
    /// Opens the pause popup and stops time, hiding the first play UI layer when the game manager
    /// reports class type 6. A second call while the flag is set returns at once, so the saved time
    /// scale and UI state are not overwritten. CloseGamePausePopup undoes these steps.
    /// </summary>
    public static void OpenGamePausePopup() {
        const bool ACTIVE = true;
        if(s_IsActive_GamePausePopup == true)
            return;

		GameObject prefab = GameObject.Find("GamePausePrefab(Clone)");
		
		if (prefab != null) {
			prefab.SetActive(true);
		} else { 
			UnityEngine.Object assignPopup = Resources.Load("UI/GamePausePrefab");
			prefab = GameObject.Instantiate(assignPopup) as GameObject;

			UIAdjustTool AdjustTool = new UIAdjustTool();
			AdjustTool.LoadUIInfoInObject("GamePausePrefab_UIInfo", prefab);
			GameObject camera = GameObject.Find("UICamera");
			if (camera != null)
				prefab.transform.localPosition = new Vector3(0, 0, camera.transform.localPosition.z + camera.camera.nearClipPlane + 1.5f);
		}   

        // Shares s_timeScale with the mission assign popup; a scale already at zero leaves the
        // saved value as it is.
        if(Time.timeScale > 0.0f) {
            s_timeScale = Time.timeScale;
        } 
        Time.timeScale = 0.0f;



        s_IsActive_GamePausePopup = true;

        MonoBehaviourExtend ptrGameManager = GlobalData.GetGameManager();
        if( ptrGameManager != null && ptrGameManager.GetClassType() == 6) 
        {
            HDLSceneManager pGameManager = ptrGameManager as HDLSceneManager;
            // Records whether the first UI layer was visible, so closing re-shows it only in that
            // case.
            s_IsActive_GamePause_PlayUI = (pGameManager.m_UILayer[0].activeSelf == ACTIVE ? true : false);
            if(s_IsActive_GamePause_PlayUI) {
                pGameManager.m_UILayer[0].SetActive(false);
            }
        }
        
    }

    /// <summary>
    /// Destroys the pause popup and restores time and the play UI layer. Objects are found by the
    /// "PausePrefab" tag rather than by name, so every object carrying that tag is destroyed,
    /// including any other than the popup.
    /// </summary>
    public static void CloseGamePausePopup() {
        GameObject []prefab = GameObject.FindGameObjectsWithTag("PausePrefab");
        for(int i=0; i<prefab.Length; ++i) {
            if (prefab[i] != null ) {
                GameObject.Destroy(prefab[i]);
            }
        }

        // Because s_timeScale is shared with the mission assign popup, closing this while that
        // popup is still open also resumes time.
        if(s_timeScale > 0.0f) {
            Time.timeScale = s_timeScale;
        }

        s_IsActive_GamePausePopup = false;

        MonoBehaviourExtend ptrGameManager = GlobalData.GetGameManager();
        if( ptrGameManager != null && ptrGameManager.GetClassType() == 6) 
        {
            HDLSceneManager pGameManager = ptrGameManager as HDLSceneManager;
            // Uses the visibility recorded at open; that flag is not reset here, so it holds until
            // the next open overwrites it.
            if(s_IsActive_GamePause_PlayUI) {
                pGameManager.m_UILayer[0].SetActive(true);
            }
        }
    }
}
