/*
 * Holds the league intro screen's complete button and two description text objects. They are found
 * by name once in Initialize, after UIAdjustTool.LoadUIInfo, and the scene manager then sets the
 * description texts.
 */
using UnityEngine;

/// <summary>
/// 리그전 소개 씬 UI.
/// </summary>
public class LeagueIntroSceneUI 
{
	#region 멤버
	private UnityEngine.GameObject m_CompleteButton;
	private UnityEngine.GameObject m_LeagueDescription1;
	private UnityEngine.GameObject m_LeagueDescription2;
	#endregion

	public LeagueIntroSceneUI () {}

	private void Start()
	{
	}

	public void Initialize()
	{
		UIAdjustTool uiAdjust = new UIAdjustTool();

		// load
		uiAdjust.LoadUIInfo();
		AttachUI();
	}

	private void AttachUI()
	{
		m_CompleteButton = GameObject.Find("CompleteButton");
		m_LeagueDescription1 = GameObject.Find("LeagueDescription1");
		m_LeagueDescription2 = GameObject.Find("LeagueDescription2");
				
		BCommonStringTBL commonStringTBL =
			GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		// Requires a CompleteButton object in the scene; otherwise m_CompleteButton is null at
		// this point.
		UIButton compUIButton = m_CompleteButton.GetComponent<UIButton>();
		compUIButton.Text = commonStringTBL.GetString((uint)STRING_ID.eSI_CheckCompleteBtn);
	}
	

	public void SetLeagueDescription1(string description)
	{
		// Only the first description is passed through Utility.GetLinePeedText before display;
		// SetLeagueDescription2 assigns its text unchanged.
		string lineBreakDesc = Utility.GetLinePeedText(description);
		
		m_LeagueDescription1.GetComponent<SpriteText>().Text = lineBreakDesc;
	}
	
	public void SetLeagueDescription2(string description)
	{
		m_LeagueDescription2.GetComponent<SpriteText>().Text = description;
	}
}
