/*
 * Cycles the renderer's main texture through m_VerticalCount stacked horizontal bands. Start
 * shrinks the visible window to one band, and each frame Update advances a wait/scroll timer state
 * machine and, while scrolling, slides the offset toward the next band.
 */
using UnityEngine;

public class ScrollUVAnimator : MonoBehaviour
{
	public float m_fWaitTIme = 1.0f;
	public float m_fScrollTime = 1.0f;
	public int m_MaterialIndex = 0;
	public int m_VerticalCount = 0;
	
	CustomTimer m_Timer;
	SCROLL_STATE m_ScrollState;
	
	Renderer m_Renderer;
	
	int m_CurrIndex = 0;
	
	// Use this for initialization
	void Start ()
	{
		m_Timer = new CustomTimer();
		m_Timer.Active = true;
		
		m_Renderer = renderer;
		
		// With m_VerticalCount 4, the window shows the full width and a quarter of the height.
		Vector2 size = new Vector2(1.0f, 1.0f / m_VerticalCount);
		m_Renderer.material.SetTextureScale("_MainTex", size);
	}
	
	void SetScrollState(SCROLL_STATE sState)
	{
		m_Timer.Time = 0.0f;
		m_ScrollState = sState;
	}

	void ProcessToggleState ()
	{
		m_Timer.Time += Time.deltaTime;
		if (m_ScrollState == SCROLL_STATE.eSS_WAIT)
		{
			if (m_Timer.Time > m_fWaitTIme)
			{
				SetScrollState( SCROLL_STATE.eSS_PLAY);
				
				// The band advances as each scroll begins and wraps to the first; with 4 bands it
				// goes 1, 2, 3, 0.
				m_CurrIndex++;
				
				if (m_CurrIndex>=m_VerticalCount)
				{
					m_CurrIndex = 0;
				}
			}
		}
		else
		{
			if (m_Timer.Time > m_fScrollTime)
			{
				SetScrollState(SCROLL_STATE.eSS_WAIT);
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{
		ProcessToggleState();
		
		if (m_ScrollState == SCROLL_STATE.eSS_PLAY)
		{
			// Example: band 1 of 4 halfway through the scroll lerps from 0.25 to 0.5, giving 0.375
			// and an offset of 0.625.
			float UCenter = Mathf.Lerp((float)m_CurrIndex/ (float)m_VerticalCount, (float)(m_CurrIndex+1)/(float)m_VerticalCount, m_Timer.Time/m_fScrollTime);
						
			Vector2 size = new Vector2(1.0f, 1.0f - UCenter);
			m_Renderer.material.SetTextureOffset("_MainTex", size);
		}
	}
}
