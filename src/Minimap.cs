/// <summary>
/// Draws a baseball-style minimap: each tracked AIPlayer gets a pooled marker whose world position
/// is scaled into the screen rectangle of a backboard, plus steal-base icons, out-count lights and
/// defence-formation views. Initialize must run first, because it finds every UI node, computes the
/// world-to-screen ratios and fills a queue of four reusable markers. AddPlayer and DeletePlayer
/// move markers between that queue and m_PlayerList. UpdatePosition repositions every listed marker
/// and counts down the steal-icon timers, so it is expected to be called each frame.
/// </summary>
public class MinimapItem
{
	public AIPlayer m_AIPlayer = null;
	public UnityEngine.GameObject m_MM_BaseGroup = null;
}

/// <summary>
/// Pairs a steal icon with the timer that hides it again; SetStealSign arms the timer and
/// UpdatePosition counts it down.
/// </summary>
public class StealSign
{
	public UnityEngine.GameObject m_StealIcon		= null;
	public CustomTimer m_StealSignTime				= new CustomTimer();
}

public class Minimap
{
	// UI Node
	UnityEngine.GameObject m_MinimapGroup			= null;
	UIButton m_BaseBackBoard						= null;
	UIButton m_BaseRunnerUnit						= null;
	UIButton m_BaseRunnerNameTag					= null;
	/// <summary>
	/// Markers currently in use; each is also absent from m_MinimapCacheList while listed here.
	/// </summary>
	System.Collections.Generic.List<MinimapItem> m_PlayerList = new System.Collections.Generic.List<MinimapItem>();
	
	StealSign m_1stBase								= new StealSign();
	StealSign m_2ndBase								= new StealSign();
	
	UnityEngine.GameObject m_MM_MinimapNormal		= null;
	UnityEngine.GameObject m_MM_MinimapBunt			= null;
	UnityEngine.GameObject m_MM_MinimapInfield		= null;
	UnityEngine.GameObject m_MM_MinimapOutfield		= null;
	
	//UI Defence Formation
	UnityEngine.GameObject m_DefenceFormationGroup  = null;
	UnityEngine.GameObject m_Formation1Button		= null;
	UnityEngine.GameObject m_Formation2Button		= null;
	UnityEngine.GameObject m_Formation3Button		= null;
	UnityEngine.GameObject m_Formation4Button		= null;
	UnityEngine.GameObject m_FormationSelectButton	= null;
	UnityEngine.GameObject m_MM_OUTBTN1				= null;
	UnityEngine.GameObject m_MM_OUTBTN2				= null;
	UnityEngine.GameObject m_MinimapBroadCastGroup	= null;
	UnityEngine.GameObject m_MinimapFormationGroup	= null;
	
	/// <summary>
	/// World x of the 1stBase object, added to every player x so that world x of minus this value
	/// lands on the backboard's left edge.
	/// </summary>
	float m_fHalfWidth								= 0.0f;
	/// <summary>
	/// Screen pixels per world unit, set in Initialize from the backboard size divided by the field
	/// span between the base objects.
	/// </summary>
	float m_fXRatio									= 0.0f;
	float m_fYRatio									= 0.0f;
	/// <summary>
	/// Screen point of the backboard's left x and bottom y, used as the origin for marker
	/// placement.
	/// </summary>
	UnityEngine.Vector3 m_v3LB						= UnityEngine.Vector3.zero;
	float m_BaseWidth								= 0.0f;
	float m_BaseHeight								= 0.0f;
	float m_BaseNameTagWidth						= 0.0f;
	float m_BaseNameTagHeight						= 0.0f;

	/// <summary>
	/// Pool size; at most this many players can be shown at once, since popping from an empty Queue
	/// throws InvalidOperationException.
	/// </summary>
	const  int m_MinimapItemCacheNumber				= 4;
	System.Collections.Generic.Queue<MinimapItem> m_MinimapCacheList = null;
	
	public Minimap()
	{
	}
	
	~Minimap()
	{
	}

	/// <summary>
	/// Builds the pool by instantiating the MM_BaseGroup prefab under the minimap root; needs
	/// m_MinimapGroup to be found already.
	/// </summary>
	private void CreateMinimapItemCache()
	{
		// new list
		m_MinimapCacheList = new System.Collections.Generic.Queue<MinimapItem>();

		// cache 4 _MinimapItem
		MinimapItem aItem = null;
		for (int i = 0; i < m_MinimapItemCacheNumber; i ++)
		{
			aItem								= new MinimapItem();
			aItem.m_MM_BaseGroup 				= UnityEngine.Object.Instantiate(UnityEngine.Resources.Load( "UI/MM_BaseGroup" )) as UnityEngine.GameObject;
			aItem.m_MM_BaseGroup.transform.parent = m_MinimapGroup.transform;
			PushMinimapItem2Cache(aItem);
		}
	}
	
	private void DestroyMinimapItemCache()
	{
		MinimapItem pItem = null;

		// The loop body runs before the count is checked, so it dequeues at least once.
		do {
			pItem = m_MinimapCacheList.Dequeue();
			pItem.m_AIPlayer = null;
			UnityEngine.Object.Destroy(pItem.m_MM_BaseGroup);
		        pItem=null;
		} while (m_MinimapCacheList.Count != 0);

		m_MinimapCacheList.Clear();
	}
	
	/// <summary>
	/// Takes the oldest pooled marker, clears any stale player link and makes it visible again.
	/// </summary>
	private MinimapItem PopMinimapItemFromCache()
	{
		MinimapItem pItem												= m_MinimapCacheList.Dequeue();
		pItem.m_AIPlayer												= null;
		pItem.m_MM_BaseGroup.SetActive(true);

		return pItem;
	}
	
	/// <summary>
	/// Returns a marker to the pool hidden and unlinked; the caller removes it from m_PlayerList.
	/// </summary>
	private void PushMinimapItem2Cache(MinimapItem item)
	{
		item.m_AIPlayer													= null;
		item.m_MM_BaseGroup.SetActive(false);
		m_MinimapCacheList.Enqueue(item);
	}

	public void Initialize()
	{
		// UI Root
		m_MinimapGroup = UnityEngine.GameObject.Find("UIMinimap");
		m_BaseBackBoard = UnityEngine.GameObject.Find("MM_Minimap").GetComponent<UIButton>();
		m_BaseRunnerUnit = UnityEngine.GameObject.Find("MM_Base").GetComponent<UIButton>();
		m_BaseRunnerNameTag = UnityEngine.GameObject.Find("MM_BaseNameTag").GetComponent<UIButton>();
		m_1stBase.m_StealIcon = UnityEngine.GameObject.Find("MM_1BaseStealSign");
		m_2ndBase.m_StealIcon = UnityEngine.GameObject.Find("MM_2BaseStealSign");

		m_MM_MinimapNormal = UnityEngine.GameObject.Find("MM_MinimapNormal");
		m_MM_MinimapBunt = UnityEngine.GameObject.Find("MM_MinimapBunt");
		m_MM_MinimapInfield = UnityEngine.GameObject.Find("MM_MinimapInfield");
		m_MM_MinimapOutfield = UnityEngine.GameObject.Find("MM_MinimapOutfield");
		m_DefenceFormationGroup  = UnityEngine.GameObject.Find("DefenceFormationGroup");
		m_Formation1Button  = UnityEngine.GameObject.Find("Formation1Button");
		m_Formation2Button  = UnityEngine.GameObject.Find("Formation2Button");
		m_Formation3Button  = UnityEngine.GameObject.Find("Formation3Button");
		m_Formation4Button  = UnityEngine.GameObject.Find("Formation4Button");
		m_FormationSelectButton  = UnityEngine.GameObject.Find("Formation_Selected");
		FormationData _FormationData = null;
		// Formation ids are looked up in a fixed order that maps 400001, 400002, 400004 and 400003
		// to buttons 1 to 4; if any lookup fails the method returns here, leaving the out buttons,
		// broadcast groups, ratios and pool unset.
		if (GlobalData.GetLevelManager().m_FormationDataManager.FindDefShiftData(400001,out _FormationData))
		{
			m_Formation1Button.GetComponent<UIButton>().Text = _FormationData.GetName();
			m_FormationSelectButton.GetComponent<UIButton>().Text = _FormationData.GetName();
		}
		else
		{
			return;
		}
		if (GlobalData.GetLevelManager().m_FormationDataManager.FindDefShiftData(400002,out _FormationData))
		{
			m_Formation2Button.GetComponent<UIButton>().Text = _FormationData.GetName();
		}
		else
		{
			return;
		}
		if (GlobalData.GetLevelManager().m_FormationDataManager.FindDefShiftData(400004,out _FormationData))
		{
			m_Formation3Button.GetComponent<UIButton>().Text = _FormationData.GetName();
		}
		else
		{
			return;
		}
		if (GlobalData.GetLevelManager().m_FormationDataManager.FindDefShiftData(400003,out _FormationData))
		{
			m_Formation4Button.GetComponent<UIButton>().Text = _FormationData.GetName();
		}
		else
		{
			return;
		}

		m_MM_OUTBTN1 = UnityEngine.GameObject.Find("MM_OUTBTN1");
		m_MM_OUTBTN2 = UnityEngine.GameObject.Find("MM_OUTBTN2");
		m_MinimapBroadCastGroup  = UnityEngine.GameObject.Find("MinimapBroadCastGroup");
		m_MinimapFormationGroup  = UnityEngine.GameObject.Find("MinimapFormationGroup");
		
		// Calculate Ratio
		UnityEngine.Vector3 pLBDummy = UnityEngine.Vector3.zero;
		
		// The backboard's transform position is treated as its top-left corner, so adding width
		// and subtracting height gives the bottom-right corner v3RT in world space.
		pLBDummy = m_BaseBackBoard.transform.position;                             
		UnityEngine.Vector3 v3LB = m_BaseBackBoard.renderCamera.WorldToScreenPoint(m_BaseBackBoard.transform.position);
		float Width = pLBDummy.x + m_BaseBackBoard.width;
		float Height = pLBDummy.y - m_BaseBackBoard.height;
		UnityEngine.Vector3 v3RT = m_BaseBackBoard.renderCamera.WorldToScreenPoint(new UnityEngine.Vector3(Width,Height,0.0f));
		m_BaseRunnerUnit.transform.position = m_BaseRunnerUnit.renderCamera.ScreenToWorldPoint(v3RT);
		m_BaseRunnerNameTag.transform.position = m_BaseRunnerNameTag.renderCamera.ScreenToWorldPoint(v3RT);
		
		// Screen y grows upward, so the top (v3LB.y) minus the bottom (v3RT.y) gives a positive
		// board height.
		float fWidthDefault = v3RT.x - v3LB.x;
		float fHeightDefault = v3LB.y - v3RT.y;
		m_v3LB = new UnityEngine.Vector3(v3LB.x, v3RT.y, 0);
	                                                                         
		UnityEngine.GameObject _1Base = UnityEngine.GameObject.Find("1stBase");
		m_fHalfWidth = _1Base.transform.position.x;
		// The field is assumed symmetric about world x = 0, so its full width is twice the 1stBase
		// x.
		float fWidth = m_fHalfWidth + m_fHalfWidth;
	                                                               
	                                                   
		UnityEngine.GameObject _2Base = UnityEngine.GameObject.Find("2stBase");
		// World z of 2stBase serves as the field depth that maps to the full board height.
		float fHeight = _2Base.transform.position.z;

		// Calculate Ratio
		m_fXRatio = fWidthDefault / fWidth;
		m_fYRatio = fHeightDefault / fHeight;

		// Copy Minimap Item
		m_BaseWidth = m_BaseRunnerUnit.width;
		m_BaseHeight = m_BaseRunnerUnit.height;
	             
		m_BaseNameTagHeight = m_BaseRunnerNameTag.width;
		m_BaseNameTagHeight = m_BaseRunnerNameTag.height;

		// The template runner marker is hidden; visible markers come only from the pool.
		m_BaseRunnerUnit.gameObject.SetActive(false);

		// Create Cache _MinimapItem
		CreateMinimapItemCache();

		m_1stBase.m_StealIcon.SetActive(false);
		m_2ndBase.m_StealIcon.SetActive(false);

		// hide old item
		UnityEngine.GameObject aItem = UnityEngine.GameObject.Find("MM_BaseGroup");
		if( aItem != null )
		{
			aItem.SetActive(false);
		}
	}
	
	/// <summary>
	/// Items are toggled as well as the root so that showing the group also reactivates each listed
	/// marker.
	/// </summary>
	public void ShowMinimapGroup(bool bShow)
	{
		m_MinimapGroup.SetActive(bShow);
		ShowMinimapItem(bShow);
	}
	
	private void ShowMinimapItem(bool bShow)
	{
		MinimapItem pItem	= null;
		for(int i = 0; i < m_PlayerList.Count; i ++)
		{
			pItem = m_PlayerList[i];
			pItem.m_MM_BaseGroup.SetActive(bShow);
		}
	
	}
	
	/// <summary>
	/// Pops a marker, sizes it like the template runner and labels it with the card name above the
	/// speed for the player's current role, then refreshes all positions.
	/// </summary>
	public void AddPlayer(AIPlayer player)
	{
		// Pop From Cache
		MinimapItem pItem				= PopMinimapItemFromCache();
		pItem.m_AIPlayer				= player;
		
		// Init Item Proper
		UIButton pRunnerUnit		= (pItem.m_MM_BaseGroup.transform.FindChild("MM_Base")).gameObject.GetComponent<UIButton>();  
		pRunnerUnit.width		= m_BaseWidth;
		pRunnerUnit.height	= m_BaseHeight;
	                                                                                                          
		int dwSpeed					= (int)player.m_AIPlayerData.CommonSpeed(player.GetAIRole());
		// The label puts the name on the first line and the integer-truncated speed on the next,
		// e.g. a speed of 7.8 shows as 7.
		string strName				= string.Format("{0}\n\r{1}", player.GetCardBaseInfo().GetName(), dwSpeed);
		(pItem.m_MM_BaseGroup.transform.FindChild("MM_BaseName")).gameObject.GetComponent<SpriteText>().Text				= strName;
		
		m_PlayerList.Add(pItem);

		// Update Position
		UpdatePosition();
	}
	
	/// <summary>
	/// Relinks only the first marker that belongs to player and rewrites its label; its position
	/// updates on the next UpdatePosition.
	/// </summary>
	public void ChangePlayer(AIPlayer player, AIPlayer newPlayer)
	{
		foreach(MinimapItem miItem in m_PlayerList)
		{
			if (miItem.m_AIPlayer == player)
			{
				miItem.m_AIPlayer = newPlayer;
				int dwSpeed					= (int)miItem.m_AIPlayer.m_AIPlayerData.CommonSpeed(miItem.m_AIPlayer.GetAIRole());
				string strName				= string.Format("{0}\n\r{1}", miItem.m_AIPlayer.GetCardBaseInfo().GetName(), dwSpeed);
				(miItem.m_MM_BaseGroup.transform.FindChild("MM_BaseName")).gameObject.GetComponent<SpriteText>().Text				= strName;
				break;
			}
		}
	}
	
	/// <summary>
	/// Recomputes every label, skipping markers without a player, so speed changes for a role show
	/// up.
	/// </summary>
	public void UpdatePlayerInfo()
	{
		foreach(MinimapItem miItem in m_PlayerList)
		{
			if (miItem.m_AIPlayer != null)
			{
				int dwSpeed					= (int)miItem.m_AIPlayer.m_AIPlayerData.CommonSpeed(miItem.m_AIPlayer.GetAIRole());
				string strName				= string.Format("{0}\n\r{1}", miItem.m_AIPlayer.GetCardBaseInfo().GetName(), dwSpeed);
				(miItem.m_MM_BaseGroup.transform.FindChild("MM_BaseName")).gameObject.GetComponent<SpriteText>().Text				= strName;
			}
		}
	}
	
	/// <summary>
	/// Removing from the list inside foreach is followed directly by break, so the enumerator is
	/// never advanced after the change; only the first match is removed.
	/// </summary>
	public void DeletePlayer(AIPlayer aiPlayer)
	{
		foreach(MinimapItem miItem in m_PlayerList)
		{
			if (miItem.m_AIPlayer == aiPlayer)
			{
				PushMinimapItem2Cache(miItem);
				m_PlayerList.Remove(miItem);
				break;
			}
		}
	}
	
	/// <summary>
	/// Shows the matching steal icon for one second; roles other than the first and second runner
	/// are ignored.
	/// </summary>
	public void SetStealSign(AIATK_PLAYER_ROLE baseRole)
	{
		switch(baseRole)
		{
		case	AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
			{
				m_1stBase.m_StealSignTime.Active = true;
				m_1stBase.m_StealSignTime.Time = 1.0f;
				m_1stBase.m_StealIcon.SetActive(true);
				break;
			}
		case	AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
			{
				m_2ndBase.m_StealSignTime.Active = true;
				m_2ndBase.m_StealSignTime.Time = 1.0f;
				m_2ndBase.m_StealIcon.SetActive(true);
				break;
			}
		}
	}
	
	/// <summary>
	/// Pools every marker before clearing the list so none is lost from the four-item pool.
	/// </summary>
	public void ClearAllPlayer()
	{
		foreach (MinimapItem miItem in m_PlayerList)
		{
			PushMinimapItem2Cache(miItem);
		}
		m_PlayerList.Clear();
	}
	
	/// <summary>
	/// Also drives the steal-icon timers, so skipping a call freezes both markers and the icons'
	/// countdown.
	/// </summary>
	public void UpdatePosition()
	{
		// get vector3
		UnityEngine.Vector3 pSrc	= UnityEngine.Vector3.zero;
		UnityEngine.Vector3 pDest	= UnityEngine.Vector3.zero;
		for(int i = 0; i < m_PlayerList.Count; i ++)
		{
			MinimapItem pItem = m_PlayerList[i];
		
			// The world position is shrunk by fixed factors, shifted so the left edge is 0, then
			// scaled to pixels; e.g. x=10, z=20 with half width 30 and ratios 2 and 3 gives
			// x=(9+30)*2=78 and z=19*3=57, placed at m_v3LB plus (78, 57).
			pSrc = pItem.m_AIPlayer.GetObjectRootDummyPos();
			pSrc.x *= 0.9f;
			pSrc.z *= 0.95f;
			pSrc.x += m_fHalfWidth;
			pSrc.x *= m_fXRatio;
			pSrc.z *= m_fYRatio;
		
			float fWidth = m_v3LB.x + pSrc.x;
			float fHeight = m_v3LB.y + pSrc.z;
			// World z is used as screen y, so depth on the field becomes height on the board.
			pDest = m_BaseBackBoard.renderCamera.ScreenToWorldPoint(new UnityEngine.Vector3(fWidth, fHeight, 0));
		
			pItem.m_MM_BaseGroup.transform.position = pDest;
		}
		
		// Steal Sign
		if (m_1stBase.m_StealSignTime.Active)
		{
			// The timer falls by frame time and hides the icon once it goes below zero, about one
			// second after SetStealSign.
			m_1stBase.m_StealSignTime.Time -= UnityEngine.Time.deltaTime;
			if (m_1stBase.m_StealSignTime.Time < 0)
			{
				m_1stBase.m_StealIcon.SetActive(false);
				m_1stBase.m_StealSignTime.Active = false;
			}
		}

		if (m_2ndBase.m_StealSignTime.Active)
		{
			m_2ndBase.m_StealSignTime.Time -= UnityEngine.Time.deltaTime;
			
			if (m_2ndBase.m_StealSignTime.Time < 0)
			{
				m_2ndBase.m_StealIcon.SetActive(false);
				m_2ndBase.m_StealSignTime.Active = false;
			}
		}
	}
	
	/// <summary>
	/// Lights one out button per out: 0 shows none, 1 shows the first, 2 shows both, and any other
	/// count hides both.
	/// </summary>
	public void SetOutCount( int Count )
	{
		switch ( Count ) 
		{
		case 0:
			m_MM_OUTBTN1.SetActive(false);
			m_MM_OUTBTN2.SetActive(false);
			break;
		case 1:
			m_MM_OUTBTN1.SetActive(true);
			m_MM_OUTBTN2.SetActive(false);
			break;
		case 2:
			m_MM_OUTBTN1.SetActive(true);
			m_MM_OUTBTN2.SetActive(true);
			break;
		default:
			m_MM_OUTBTN1.SetActive(false);
			m_MM_OUTBTN2.SetActive(false);
			break;
		}
	}
	
	public void ShowDefenceFormationList( bool show )
	{
		m_DefenceFormationGroup.SetActive(show);
	}
	
	/// <summary>
	/// Shows all four formation choices; SelectDefenceFormationList hides them again.
	/// </summary>
	public void OpenDefenceFormationList()
	{
		m_Formation1Button.SetActive(true);
		m_Formation2Button.SetActive(true);
		m_Formation3Button.SetActive(true);
		m_Formation4Button.SetActive(true);
	}
	
	/// <summary>
	/// Shows only the minimap view for the chosen formation, closes the choice list and names the
	/// selection.
	/// </summary>
	public void SelectDefenceFormationList( DEF_FORMATION def )
	{
		switch ( def ) 
		{
		case DEF_FORMATION.eMMDF_NORMAL:
			m_MM_MinimapNormal.SetActive(true);
			m_MM_MinimapBunt.SetActive(false);
			m_MM_MinimapInfield.SetActive(false);
			m_MM_MinimapOutfield.SetActive(false);
			break;
		case DEF_FORMATION.eMMDF_BUNT:
			m_MM_MinimapNormal.SetActive(false);
			m_MM_MinimapBunt.SetActive(true);
			m_MM_MinimapInfield.SetActive(false);
			m_MM_MinimapOutfield.SetActive(false);
			break;
		case DEF_FORMATION.eMMDF_INFIELD:
			m_MM_MinimapNormal.SetActive(false);
			m_MM_MinimapBunt.SetActive(false);
			m_MM_MinimapInfield.SetActive(true);
			m_MM_MinimapOutfield.SetActive(false);
			break;
		case DEF_FORMATION.eMMDF_OUTFIELD:
			m_MM_MinimapNormal.SetActive(false);
			m_MM_MinimapBunt.SetActive(false);
			m_MM_MinimapInfield.SetActive(false);
			m_MM_MinimapOutfield.SetActive(true);
			break;
		}
		m_Formation1Button.SetActive(false);
		m_Formation2Button.SetActive(false);
		m_Formation3Button.SetActive(false);
		m_Formation4Button.SetActive(false);
		FormationData _FormationData = null;
		// The enum value itself is used as the formation id, so it must match the ids used in
		// Initialize; when no data is found the selected label keeps its old text.
		if (GlobalData.GetLevelManager().m_FormationDataManager.FindDefShiftData((uint)def,out _FormationData))
		{
			m_FormationSelectButton.GetComponent<UIButton>().Text = _FormationData.GetName();
		}
		else
		{
			return;
		}
	}
	
	/// <summary>
	/// The broadcast and formation groups are mutually exclusive: exactly one is active after each
	/// call.
	/// </summary>
	public void ActiveBroadCastMinimap(bool active)
	{
		if (active)
		{
			m_MinimapBroadCastGroup.SetActive(true);
			m_MinimapFormationGroup.SetActive(false);
		}
		else
		{
			m_MinimapBroadCastGroup.SetActive(false);
			m_MinimapFormationGroup.SetActive(true);
		}
	}
}
