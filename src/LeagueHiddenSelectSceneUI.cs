/*
 * Wraps the hidden league selection screen's UI objects. Initialize calls UIAdjustTool.LoadUIInfo,
 * then looks up each named scene object once and caches it in a field. It also labels the
 * CompleteButton from the common string table. The public setters then write text into the cached
 * objects' SpriteText components or toggle whether they are active, so Initialize must run before
 * any of them or the fields are still null.
 */
using System.Text;
using UnityEngine;



/// <summary>
/// 히든 리그 선택 씬 UI
/// </summary>
public class LeagueHiddenSelectSceneUI
{
	#region 멤버
	private GameObject	m_TitleText;
	private GameObject	m_NextLeagueSelectButton1Text;
	private GameObject	m_NextLeagueSelectButton2Text;
	private GameObject	m_NextLeagueSelectButton3Text;
	/// <summary>
	/// Button 3 has two alternate objects, a disabled look and an enabled look;
	/// ShowNextLeagueSelectButton3Enable keeps exactly one of them active, for example true hides
	/// Disable and shows Enable.
	/// </summary>
	private GameObject	m_NextLeagueSelectButton3Disable;
	private GameObject	m_NextLeagueSelectButton3Enable;
	private GameObject	m_NextLeagueSelectDesc;
	private GameObject	m_NextLeagueSelectWarning;

	#endregion	

	public LeagueHiddenSelectSceneUI() {
	}

	private void Start()
	{
		Initialize();
	}

	public void Initialize()
	{
		UIAdjustTool uat = new UIAdjustTool();
		    
		uat.LoadUIInfo();

		AttachUI();
	}
	

	/// <summary>
	/// Objects are looked up once here because GameObject.Find only returns active objects; the
	/// cached references stay usable after ShowNextLeagueSelectWarning or the button 3 toggle
	/// deactivates them.
	/// </summary>
	private void AttachUI()
	{
		m_TitleText = GameObject.Find("TitleText");
		m_NextLeagueSelectButton1Text = GameObject.Find("NextLeagueSelectButton1Text");
		m_NextLeagueSelectButton2Text = GameObject.Find("NextLeagueSelectButton2Text");
		m_NextLeagueSelectButton3Text = GameObject.Find("NextLeagueSelectButton3Text");
		m_NextLeagueSelectButton3Disable = GameObject.Find("NextLeagueSelectButton3Disable");
		m_NextLeagueSelectButton3Enable = GameObject.Find("NextLeagueSelectButton3Enable");
		m_NextLeagueSelectDesc = GameObject.Find("NextLeagueSelectDesc");
		m_NextLeagueSelectWarning = GameObject.Find("NextLeagueSelectWarning");

		// Reads the level manager registered in GlobalData, so one must have been set before
		// Initialize is called.
		BCommonStringTBL commonStringTBL =
			GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		GameObject cb = GameObject.Find("CompleteButton");
		cb.GetComponent<UIButton>().Text = commonStringTBL.GetString((uint)STRING_ID.eSI_CheckCompleteBtn);
	}
	
	public void SetTitle(string text)
	{
		m_TitleText.GetComponent<SpriteText>().Text = text;
	}

	public void SetNextLeagueSelectButton1Text(string text)
	{
		m_NextLeagueSelectButton1Text.GetComponent<SpriteText>().Text = text;
	}
	
	public void SetNextLeagueSelectButton2Text(string text)
	{
		m_NextLeagueSelectButton2Text.GetComponent<SpriteText>().Text = text;
	}
	
	public void SetNextLeagueSelectButton3Text(string text)
	{
		m_NextLeagueSelectButton3Text.GetComponent<SpriteText>().Text = text;
	}
	
	public void ShowNextLeagueSelectButton3Enable(bool enable) {
		if(enable) {
			m_NextLeagueSelectButton3Disable.SetActive(false);
			m_NextLeagueSelectButton3Enable.SetActive(true);
		} else {
			m_NextLeagueSelectButton3Disable.SetActive(true);
			m_NextLeagueSelectButton3Enable.SetActive(false);
		}
	}
	
	public void SetNextLeagueSelectDesc(string text)
	{
		m_NextLeagueSelectDesc.GetComponent<SpriteText>().Text = text;
	}
	
	public void SetNextLeagueSelectWarning(string text)
	{
		m_NextLeagueSelectWarning.GetComponent<SpriteText>().Text = text;
	}
	
	public void ShowNextLeagueSelectWarning(bool show) {
		m_NextLeagueSelectWarning.SetActive(show);
	}	
}
