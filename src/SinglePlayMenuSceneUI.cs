/*
 * Runs the single-play menu screen. It binds the description labels, the roster and team-deck
 * texts, and two background images by name. It hides the free-star button when the offerwall is
 * off, and writes label texts when asked. Update runs a looping crossfade between the two
 * backgrounds: each stays fully shown for five seconds, then the other fades in over two. At every
 * settle, the hidden image is loaded with the next of eight numbered textures.
 */
using UnityEngine;

public class SinglePlayMenuSceneUI : SceneUI
{

	/// <summary>
	/// Before Initialize the phase is eBCS_FIRST_NONE, which Update ignores. After that it cycles
	/// FIRST_ACTIVE, FIRST_TO_SECOND, SECOND_ACTIVE, SECOND_TO_FIRST, and back to FIRST_ACTIVE.
	/// </summary>
	private enum BACKGROUND_CHANGE_SEQ
	{
		eBCS_FIRST_NONE =-1,
		eBCS_FIRST_ACTIVE,
		eBCS_FIRST_TO_SECOND,
		eBCS_SECOND_ACTIVE,
		eBCS_SECOND_TO_FIRST,
		
		
		
	};

	


	GameObject	m_ExercisePlayButtonDesc; 
	GameObject	m_HomerunButtonDesc; 
	GameObject	m_LeagueButtonDesc; 
	GameObject	m_NetworkButtonDesc; 
	GameObject	m_SpecialButtonDesc; 




	GameObject	m_RosterText;
	
	GameObject  m_TeamDeckGroup;
	GameObject  m_TeamDeckText;
	
	GameObject 				m_BackGroundImg1;
	GameObject 				m_BackGroundImg2;
	
	/// <summary>
	/// Time.time recorded at the last phase change. Update measures each phase's elapsed time from
	/// it.
	/// </summary>
	float	m_BackGroundChangeTimer;
	BACKGROUND_CHANGE_SEQ	m_BackGroundChangeSeq = BACKGROUND_CHANGE_SEQ.eBCS_FIRST_NONE;

	
	/// <summary>
	/// Texture number shared by both images. After each advance it lies in 1 to 8.
	/// </summary>
	int	m_CurBackGround;



	public SinglePlayMenuSceneUI()
	{
	}

	public override int GetClassType()
	{
		return (int)SCENEUI_TYPE.eSUT_SINGLE_MENU;
	}

	void Start()
	{

	}

	void AttachUI()
	{


		m_ExercisePlayButtonDesc	= GameObject.Find("ExercisePlayButtonDesc");
		m_HomerunButtonDesc			= GameObject.Find("HomerunButtonDesc");
		m_LeagueButtonDesc			= GameObject.Find("LeagueButtonDesc");
		m_NetworkButtonDesc			= GameObject.Find("NetworkButtonDesc");
		m_SpecialButtonDesc			= GameObject.Find("SpecialButtonDesc");
		
		m_RosterText				= GameObject.Find("RosterText");

		m_TeamDeckGroup				= GameObject.Find("TeamDeckGroup");
		m_TeamDeckText				= GameObject.Find("TeamDeckText");
		
		m_BackGroundImg1			= GameObject.Find("BackGround");
		m_BackGroundImg2			= GameObject.Find("BackGround2");

		
		// When the offerwall is disabled, the free-star button is deactivated. That object must
		// exist and be active at this point for Find to return it.
		if (UnityToApp.getOfferwallEnabled() == false)
		{
			GameObject go = GameObject.Find( "FreeStarButton");
			go.SetActive(false);
		}



	}



	public override bool Initialize( MonoBehaviourExtend manager, ClassObject obj )
	{

		UIAdjustTool	adjust = new UIAdjustTool();
		adjust.LoadUIInfo();
		AttachUI();
		
		
		// Example: a start value of 3 gives image 1 texture 4 and image 2 texture 5. Entering
		// FIRST_ACTIVE then advances image 2 to texture 6.
		m_CurBackGround = (int)Random.Range(0.0f,8.0f);
		NextBackGround1();
		NextBackGround2();
		
		SetBackGroundChangeSeq(BACKGROUND_CHANGE_SEQ.eBCS_FIRST_ACTIVE);

		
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




	//---------------------------

	public override void Update()
	{
		
		// Seconds since the current phase began. The 5-second hold and 2-second fade thresholds
		// below are compared against it.
		float	passTime = Time.time - m_BackGroundChangeTimer;
		
		switch( m_BackGroundChangeSeq ){
		case BACKGROUND_CHANGE_SEQ.eBCS_FIRST_ACTIVE:
			if ( passTime > 5.0f )
			{
				SetBackGroundChangeSeq( BACKGROUND_CHANGE_SEQ.eBCS_FIRST_TO_SECOND);
			}
			break;
		case BACKGROUND_CHANGE_SEQ.eBCS_FIRST_TO_SECOND:
			// Alpha rises as passTime/2, so one second into the fade image 2 is at 0.5.
			m_BackGroundImg2.GetComponent<UIButton>().SetColor( new Color(1.0f,1.0f,1.0f,passTime/2.0f));
			
			if ( passTime > 2.0f )
			{
				SetBackGroundChangeSeq( BACKGROUND_CHANGE_SEQ.eBCS_SECOND_ACTIVE );
			}
			break;
		case BACKGROUND_CHANGE_SEQ.eBCS_SECOND_ACTIVE:
			if ( passTime > 5.0f )
			{
				SetBackGroundChangeSeq( BACKGROUND_CHANGE_SEQ.eBCS_SECOND_TO_FIRST );
			}
			break;
		case BACKGROUND_CHANGE_SEQ.eBCS_SECOND_TO_FIRST:
			// Mirror of the first fade: image 1 fades in over image 2 during these two seconds.
			m_BackGroundImg1.GetComponent<UIButton>().SetColor( new Color(1.0f,1.0f,1.0f,passTime/2.0f));
			
			if ( passTime > 2.0f )
			{
				SetBackGroundChangeSeq( BACKGROUND_CHANGE_SEQ.eBCS_FIRST_ACTIVE );
			}
			break;
		default:
			break;
		}
		
	}

	
	public	void	SetExercisePlayButtonText( string text, string desc )
	{
		// The raw desc goes through Utility.GetLinePeedText before it is shown in the description
		// label.
		string	linePeedText = Utility.GetLinePeedText( desc );
		m_ExercisePlayButtonDesc.GetComponent<SpriteText>().Text  = linePeedText;
	}

	public	void	SetHomerunButtonText( string text, string desc )
	{
		string	linePeedText = Utility.GetLinePeedText( desc );
		m_HomerunButtonDesc.GetComponent<SpriteText>().Text  = linePeedText;
	}

	public	void	SetLeagueButtonText( string text, string desc )
	{
		string	linePeedText = Utility.GetLinePeedText( desc );
		m_LeagueButtonDesc.GetComponent<SpriteText>().Text  = linePeedText;
	}

	public	void	SetNetworkButtonText( string text, string desc )
	{
		string	linePeedText = Utility.GetLinePeedText( desc );
		m_NetworkButtonDesc.GetComponent<SpriteText>().Text  = linePeedText;
	}


	public	void	SetSpecialButtonText( string text, string desc )
	{
		string	linePeedText = Utility.GetLinePeedText( desc );
		m_SpecialButtonDesc.GetComponent<SpriteText>().Text  = linePeedText;
	}

	


	public	void	SetRosterText( string text )
	{
		m_RosterText.GetComponent<SpriteText>().Text = text;
	}


	
	private void NextBackGround1()
	{	
		m_CurBackGround++;
		// Wraps after 8, so 8 advances to 1. The same rule is in NextBackGround2.
		if ( m_CurBackGround > 8 )
			m_CurBackGround = 1;

		Texture2D texture = Resources.Load( "UITexture/Main_Background"+m_CurBackGround.ToString() ) as Texture2D;
		((SpriteRoot)(m_BackGroundImg1.GetComponent<UIButton>())).SetTexture( texture );
	}
	
	
	private void NextBackGround2()
	{	
		m_CurBackGround++;
		if ( m_CurBackGround > 8 )
			m_CurBackGround = 1;
		
		Texture2D texture = Resources.Load( "UITexture/Main_Background"+m_CurBackGround.ToString() ) as Texture2D;
		((SpriteRoot)(m_BackGroundImg2.GetComponent<UIButton>())).SetTexture( texture );
	}

	/// <summary>
	/// Resets the phase timer on every change. Only the two settled phases change the images: they
	/// set full and zero alpha, swap depth, and load the next texture into the now-transparent
	/// image so the following fade reveals a new picture.
	/// </summary>
	private void	SetBackGroundChangeSeq( BACKGROUND_CHANGE_SEQ	eSeq )
	{
		m_BackGroundChangeSeq = eSeq;
		m_BackGroundChangeTimer = Time.time;
		
		switch( m_BackGroundChangeSeq ){
		case BACKGROUND_CHANGE_SEQ.eBCS_FIRST_ACTIVE:
			((SpriteRoot)(m_BackGroundImg1.GetComponent<UIButton>())).SetColor( new Color(1.0f,1.0f,1.0f,1.0f));
			((SpriteRoot)(m_BackGroundImg2.GetComponent<UIButton>())).SetColor( new Color(1.0f,1.0f,1.0f,0.0f));
			// The shown image sits at z 8.0 and the one about to fade in at 7.9. SECOND_ACTIVE
			// swaps these depths.
			m_BackGroundImg1.transform.localPosition = new Vector3( m_BackGroundImg1.transform.localPosition.x,m_BackGroundImg1.transform.localPosition.y,8.0f);
			m_BackGroundImg2.transform.localPosition = new Vector3( m_BackGroundImg2.transform.localPosition.x,m_BackGroundImg2.transform.localPosition.y,7.9f);
			
			NextBackGround2();
			break;
		case BACKGROUND_CHANGE_SEQ.eBCS_SECOND_ACTIVE:
			((SpriteRoot)(m_BackGroundImg1.GetComponent<UIButton>())).SetColor( new Color(1.0f,1.0f,1.0f,0.0f));
			((SpriteRoot)(m_BackGroundImg2.GetComponent<UIButton>())).SetColor( new Color(1.0f,1.0f,1.0f,1.0f));
			m_BackGroundImg1.transform.localPosition = new Vector3( m_BackGroundImg1.transform.localPosition.x,m_BackGroundImg1.transform.localPosition.y,7.9f);
			m_BackGroundImg2.transform.localPosition = new Vector3( m_BackGroundImg2.transform.localPosition.x,m_BackGroundImg2.transform.localPosition.y,8.0f);
			// Image 1 is transparent at this point, so its texture can change without a visible
			// jump before it fades back in.
			NextBackGround1();
			break;
		default:
			break;
		}
	}

	public	void	DeActiveTeamDeckGroup()
	{
		m_TeamDeckGroup.SetActive( false );
	}
	
	public	void	SetTeamDeckText( string	strText )
	{
		m_TeamDeckText.GetComponent<SpriteText>().Text		= strText;		
	}
	


}
