using UnityEngine;

public class RJoyStick
{
	public GUITexture 	m_BackBoard;
	public GUITexture 	m_Stick;

	// 움직이지 못하게 잠그는거임.
	public bool		m_bMoveLock = false;

	// 현재 스틱의 방향
	private RSTICK_DIRECTION	m_currentDir = RSTICK_DIRECTION.eRSD_NONE;
	
	// Event...
	public delegate void JoystickEvent(RJoyStick stick);
	
	// 눌럿을때..
	private bool		m_bPress = false;
	private JoystickEvent 	m_PressEvent = null;
	
	private JoystickEvent 	m_ReleaseEvent = null;
	private JoystickEvent	m_SelectChangeEvent = null;
		
	private int 	numTouches;
	protected int[] activePointers;
	
	public RJoyStick()
	{
		numTouches 		= 5;
		activePointers 	= new int[numTouches];
	}
	
	~RJoyStick()
	{
		
	}
	
	private void SetDirection(RSTICK_DIRECTION stickDirection)
	{
		if(m_currentDir != stickDirection)
		{
			m_currentDir = stickDirection;
			
			if(m_SelectChangeEvent != null)
				m_SelectChangeEvent(this);
		}
	}		
	
	public RSTICK_DIRECTION	GetDirection()
	{
		return m_currentDir;
	}
	
	public void	AttachStick(GUITexture backBoard, GUITexture stick)
	{
		m_BackBoard = backBoard;	
		m_Stick		= stick;
	}
	
	public void	SetInputPressDelegate(JoystickEvent stickEvent)
	{
		m_PressEvent = stickEvent;
	}
		
	public void SetInputReleaseDelegate(JoystickEvent stickEvent)
	{
		m_ReleaseEvent = stickEvent;
	}
		
	public void SetInputSelectChangeDelegate(JoystickEvent stickEvent)
	{
		m_SelectChangeEvent = stickEvent;
	}
	
	private bool CheckStickOnMouse(GUITexture sticBack)
	{
		Vector2 backViewPos = new Vector2(sticBack.pixelInset.x, sticBack.pixelInset.y);
		Vector2 backViewEndPos = new Vector2(sticBack.pixelInset.x + sticBack.pixelInset.width, sticBack.pixelInset.y + sticBack.pixelInset.height);
		
		Vector2 mousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		
		if(backViewPos.x < mousePos.x && backViewPos.y < mousePos.y && 
		   backViewEndPos.x > mousePos.x && backViewEndPos.y > mousePos.y)
		{
			return true;
		}
		
		return false;
	}
	
	private bool CheckStickOnMousebyCircle(Rect sticBack, Vector2 Pos)
	{
		Vector2 backViewPos = new Vector2(sticBack.x, sticBack.y);
		
		float	raius = backViewPos.x + sticBack.width*0.5f;
		float	raiusY = backViewPos.y + sticBack.height*0.5f;
		
		float 	distance = Vector2.Distance(new Vector2(raius, raiusY), new Vector2(Pos.x, Pos.y));
		
		if(distance > sticBack.width*0.5f)
			return false;
			
		return true;
	}
	
	private void AdjustStickPos(Vector2 pos)
	{
		Rect rc = m_Stick.pixelInset;
		rc.x = pos.x - rc.width*0.5f;
		rc.y = pos.y - rc.height*0.5f;
		
		m_Stick.pixelInset = rc;	
	}
	
	private void AdjustStickRest()
	{
		float	xPos = m_BackBoard.pixelInset.x + m_BackBoard.pixelInset.width*0.5f;
		float	yPos = m_BackBoard.pixelInset.y + m_BackBoard.pixelInset.height*0.5f;
		
		AdjustStickPos(new Vector2(xPos, yPos));
		
		SetDirection(RSTICK_DIRECTION.eRSD_NONE);
	}
	
	private void OnPress()
	{
		if(m_PressEvent != null)
			m_PressEvent(this);
		
	}
	
	private void OnRelease()
	{
		if(m_ReleaseEvent != null)
			m_ReleaseEvent(this);
			
		AdjustStickRest();
	}
	
	private float Vector2Angle(Vector2 pos1, Vector2 pos2)
	{
		Vector2 pos2Pos1 = pos2 - pos1;
		Vector2 	TriVec	= new Vector2(1.0f, 0f);
		float	angle = Vector2.Angle(pos2Pos1, TriVec);
			
		// 스탠다드 각도, 표준각도
		if(Vector3.Cross(pos2Pos1, TriVec).z > 0f)
			angle = 360f - angle;
		return angle;
	}
	
	private void OnStickPosUpdate(Vector2 mousePos)
	{
		if(m_bMoveLock)
			return;
			
		Vector2 backViewPos = new Vector2(m_BackBoard.pixelInset.x, m_BackBoard.pixelInset.y);
		
		float	width = m_BackBoard.pixelInset.width*0.5f;
		float	height = m_BackBoard.pixelInset.height*0.5f;
		
		width = backViewPos.x + width;
		height = backViewPos.y + height;
		
		Vector2 v2LocalPos = new Vector2(width, height);
		
		float angle = Vector2Angle(v2LocalPos, mousePos);
		
		AdjustStickPos(mousePos);
		
		float distance = Vector2.Distance(v2LocalPos, mousePos);
		if(distance > m_BackBoard.pixelInset.width * 0.025f)
		{
			if(angle > (337.5f) || angle < (22.5f))
			{
				SetDirection(RSTICK_DIRECTION.eRSD_RIGHT);
			}
			else
			if(angle >= (22.5f) && angle < (67.5f))
			{
				SetDirection(RSTICK_DIRECTION.eRSD_RIGHT_UP);
			}
			else
			if(angle >= (67.5f) && angle < (112.5f))
			{
				SetDirection(RSTICK_DIRECTION.eRSD_UP);
			}
			else
			if(angle >= (112.5f) && angle < (157.5f))
			{
				SetDirection(RSTICK_DIRECTION.eRSD_LEFT_UP);
			}
			else
			if(angle >= (157.5f) && angle < (202.5f))
			{
				SetDirection(RSTICK_DIRECTION.eRSD_LEFT);
			}
			else
			if(angle >= (202.5f) && angle < (247.5f))
			{
				SetDirection(RSTICK_DIRECTION.eRSD_LEFT_DOWN);
			}
			else
			if(angle >= (247.5f) && angle < (292.5f))
			{
				SetDirection(RSTICK_DIRECTION.eRSD_DOWN);
			}
			else
			if(angle >= (292.5f) && angle < (337.5f))
			{
				SetDirection(RSTICK_DIRECTION.eRSD_RIGHT_DOWN);
			}
		}
		else
		{
			SetDirection(RSTICK_DIRECTION.eRSD_NONE);
		}
	}
	
	protected void PollTouchpad()
	{
		int numActiveTouches = Mathf.Min(numTouches, Input.touchCount);
		bool checkTouched = false;
		
		for (var i= 0; i < numActiveTouches; i++)
	   	{
	     		Touch touch = Input.GetTouch(i);
			
			if(CheckStickOnMousebyCircle(m_BackBoard.pixelInset, touch.position))
			{
				switch(touch.phase)
				{
					case TouchPhase.Moved:		OnStickPosUpdate(touch.position);		break;
					
					case TouchPhase.Began:		OnPress();	m_bPress = true;		break;
				
					case TouchPhase.Ended:		m_bPress = false;	OnRelease();			break;
					case TouchPhase.Canceled:	m_bPress = false;	OnRelease();			break;
				}
				checkTouched = true;
			}
	     	}
		
		if(!checkTouched && m_bPress == true)
		{
			m_bPress = false;
			OnRelease();
		}
	}
	
	private void PollMouse()
	{
		if (Input.GetMouseButton(0))
		{
			Vector2 mousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			
			if(CheckStickOnMousebyCircle(m_BackBoard.pixelInset, mousePos))
			{	
				if(m_bPress == false)
				{	
					m_bPress = true;
					
					OnPress();
				}
				OnStickPosUpdate(mousePos);
			}
		}
		else
		if(m_bPress == true)
		{
			m_bPress = false;
				
			OnRelease();
		}
	}
			
	public void Update()
	{
#if UNITY_EDITOR
		PollMouse();
#elif UNITY_WP8
		if(GlobalData.g_BRIRAFEN == true)
		{
			PollMouse();
		}
		else
		{
			PollTouchpad();
		}
#elif UNITY_IOS || UNITY_ANDROID || UNITY_BLACKBERRY
		PollTouchpad();
#else
#endif
	}
}
