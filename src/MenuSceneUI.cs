/*
 * Drives the menu scene's dialogs. Initialize loads UI layout info, binds the scene objects by
 * name through AttachUI, then opens the standby dialog. ShowDialog handles five dialog values, and
 * each one shows its dialog and hides the other four. Showing the network dialog clears its ID and
 * password fields, and showing the role dialog re-enables both role buttons. OnSelectHitterButton
 * and OnSelectPitcherButton slide the hero or player label sideways so it sits over the chosen
 * role button.
 */
using UnityEngine;

public class MenuSceneUI : SceneUI
{
	private GameObject		m_StandByDialog;
	private GameObject		m_MenuDialog;
	private GameObject		m_NetworkDialog;
	private GameObject		m_SelectRoleDailog;
	private	GameObject		m_NetworkStandbyDialog;

	private UITextField	m_IDText;
	private UITextField	m_PWText;

	private UIButton		m_HitterButton;
	private UIButton		m_PitcherButton;

	/// <summary>
	/// Both labels are held as UIButton components. The two OnSelect methods move them by reading
	/// their position and width.
	/// </summary>
	private UIButton 		m_HeroLabel;
	private UIButton		m_PlayerLabel;



	
	public MenuSceneUI()
	{
	}
	
	~MenuSceneUI()
	{}
	
	public override int GetClassType()
	{
		return (int)SCENEUI_TYPE.eSUT_MENU_SCENE;
	}

	/// <summary>
	/// Every field is bound with GameObject.Find, which only finds active objects. This must run
	/// before ShowDialog deactivates any dialog. A missing object here fails at the GetComponent
	/// call, not later.
	/// </summary>
	void AttachUI()
	{
		m_StandByDialog			= GameObject.Find("UIStandbyDlg");
		m_MenuDialog			= GameObject.Find("UIMenuDlg");
		m_NetworkDialog			= GameObject.Find("UINetworkDlg");
		m_SelectRoleDailog		= GameObject.Find("UISelectRoleDlg");

		m_NetworkStandbyDialog	= GameObject.Find("UINetworkStandByDlg");


		m_IDText	= GameObject.Find("IDEdit").GetComponent<UITextField>();
		m_PWText	= GameObject.Find("PWEdit").GetComponent<UITextField>();

		m_PitcherButton	= GameObject.Find("PitcherButton").GetComponent<UIButton>();
		m_HitterButton	= GameObject.Find("HitterButton").GetComponent<UIButton>();

		m_HeroLabel		= GameObject.Find("HeroLabel").GetComponent<UIButton>();
		m_PlayerLabel	= GameObject.Find("PlayerLabel").GetComponent<UIButton>();
	}

	
	public override bool Initialize( MonoBehaviourExtend manager, ClassObject obj )
	{
		UIAdjustTool	adjust = new UIAdjustTool();
		adjust.LoadUIInfo();

		// Called before ShowDialog because after the standby dialog is shown the other four are
		// inactive and GetComponent lookups through Find would no longer reach them.
		AttachUI();

		ShowDialog( MENU_SCENE_DIALOG.eMSD_STANDBY );

		return true;
	}
	
	public override void Destroy()
	{
		
	}
	
	public override AutoSpriteControlBase GetControl( eGAME_UI eUI )
	{
		return null;
	}
	
	public override bool ProcessFunction( eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2 )
	{
		return true;
	}
	
	public override bool ProcessEvent( eGAME_UI_EVENT eUIEvent, AutoSpriteControlBase control, ref POINTER_INFO ptr )
	{
		return true;
	}

	public override void Update()
	{
		
	}

	private	void	ActiveStandbyDlg( bool bShow )
	{
		m_StandByDialog.SetActive( bShow );
	}

	private	void	ActiveMenuDlg( bool bShow )
	{
		m_MenuDialog.SetActive( bShow );
	}

	/// <summary>
	/// Clearing only happens on show, so text typed earlier is wiped each time the network dialog
	/// reopens but survives while it stays hidden.
	/// </summary>
	private	void	ActiveNetworkDlg( bool bShow )
	{
		m_NetworkDialog.SetActive( bShow );

		if ( bShow )
		{
			m_IDText.Text = string.Empty;
			m_PWText.Text = string.Empty;
		}
	}

	private	void	ActiveNetworkStandByDlg( bool bShow )
	{
		m_NetworkStandbyDialog.SetActive( bShow );
	}

	/// <summary>
	/// Sets the same enabled state on both role buttons, so they are always enabled or disabled
	/// together.
	/// </summary>
	public	void	ActiveButton( bool bActive )
	{
		m_HitterButton.controlIsEnabled = bActive;
		m_PitcherButton.controlIsEnabled = bActive;
	}

	/// <summary>
	/// Showing this dialog re-enables both role buttons even if ActiveButton(false) disabled them
	/// earlier. Hiding it leaves their state as it is.
	/// </summary>
	private	void	ActiveSelectRoleDlg( bool bShow )
	{
		m_SelectRoleDailog.SetActive( bShow );

		if ( bShow )
		{
			ActiveButton(true);
		}
	}

	public	UITextField		GetID()
	{
		return m_IDText;
	}

	public	UITextField		GetPW()
	{
		return m_PWText;
	}

	/// <summary>
	/// A value not listed in the switch changes nothing, leaving whatever dialogs were active.
	/// </summary>
	public	void	ShowDialog( MENU_SCENE_DIALOG sceneDialog )
	{
		switch( sceneDialog )
		{
			case MENU_SCENE_DIALOG.eMSD_STANDBY:
				ActiveStandbyDlg( true );
				ActiveMenuDlg( false );
				ActiveNetworkDlg( false );
				ActiveNetworkStandByDlg( false );
				ActiveSelectRoleDlg( false );
				break;
			case MENU_SCENE_DIALOG.eMSD_MENU:
				ActiveStandbyDlg( false );
				ActiveMenuDlg( true );
				ActiveNetworkDlg( false );
				ActiveNetworkStandByDlg( false );
				ActiveSelectRoleDlg( false );
				break;
			case MENU_SCENE_DIALOG.eMSD_NETWORK:
				ActiveStandbyDlg( false );
				ActiveMenuDlg( false );
				ActiveNetworkDlg( true );
				ActiveNetworkStandByDlg( false );
				ActiveSelectRoleDlg( false );
				break;
			case MENU_SCENE_DIALOG.eMSD_NETWORK_STANDBY:
				ActiveStandbyDlg( false );
				ActiveMenuDlg( false );
				ActiveNetworkDlg( false );
				ActiveNetworkStandByDlg( true );
				ActiveSelectRoleDlg( false );
				break;
			case MENU_SCENE_DIALOG.eMSD_SELECT_ROLE:
				ActiveStandbyDlg( false );
				ActiveMenuDlg( false );
				ActiveNetworkDlg( false );
				ActiveNetworkStandByDlg( false );
				ActiveSelectRoleDlg( true );
				break;
		}

	}

	/// <summary>
	/// bHero picks which label moves. Only the label's x changes; its y and z stay where they were.
	/// </summary>
	public void OnSelectHitterButton( bool bHero )
	{
		UIButton	hitter = m_HitterButton.GetComponent<UIButton>();

		UIButton	label;
		if ( bHero )
		{
			label = m_HeroLabel.GetComponent<UIButton>();
		}
		else
		{
		 	label = m_PlayerLabel.GetComponent<UIButton>();
		}

		Vector3	hitterPos = hitter.transform.position;
		Vector3	labelPos = label.transform.position;

		// Example: button x 100, width 40, label width 20 gives 100 + 20 - 10 = 110. This lines up
		// the two midpoints when both positions mark left edges.
		labelPos.x = hitterPos.x + (float)( hitter.width/2.0f )  - (float)( label.width/2.0f );

		label.transform.position = labelPos;
	}

	public void OnSelectPitcherButton( bool bHero )
	{
		UIButton	pitcher = m_PitcherButton.GetComponent<UIButton>();
		
		UIButton	label;
		if ( bHero )
		{
			label = m_HeroLabel.GetComponent<UIButton>();
		}
		else
		{
		 	label = m_PlayerLabel.GetComponent<UIButton>();
		}

		Vector3	pitcherPos = pitcher.transform.position;
		Vector3	labelPos = label.transform.position;

		// Same centring as the hitter case, measured against the pitcher button instead.
		labelPos.x = pitcherPos.x + (float)( pitcher.width/2.0f )  - (float)( label.width/2.0f );

		label.transform.position = labelPos;
	}



}
