using UnityEngine;

// 선수 하나의 경기기록을 정리하게되는 스크립트
// 타자의 경기기록
// 투수의 경기기록
public class PlayerRecord
{
	/// <summary>
	/// Fixed 35 counters indexed by position; slot 0 holds the points score written by the Calc
	/// methods.
	/// </summary>
	public int[]	m_Record = new int[35];
	
	public void Init()
	{
		for(int i=0; i < 35; i++)
			m_Record[i] = 0;
	}
	
	public void Copy(PlayerRecord orig)
	{
		for(int i=0; i < 35; i++)
			m_Record[i] = orig.m_Record[i];		
	}
	
	// 타자 관련
	public int GetHits()
	{
		// Hits are the sum of slots 3 to 6; slugging weights them 1 to 4 in the same order.
		return m_Record[3] + m_Record[4] + m_Record[5] + m_Record[6];	
	}
	
	public int GetAB()
	{
		// At-bats are slot 2 minus slots 7, 13 and 14, so the result can go negative if those
		// exceed slot 2.
		return m_Record[2] - (m_Record[7]
					+ m_Record[13]
					+ m_Record[14]);
	}
	
	public float GetAVG()
	{
		float 	hit = (float)GetHits();
		float 	ab = (float)GetAB();
		float	result = hit / ab ;
		
		// Zero hits over zero at-bats gives NaN, reported as 0; hits over zero at-bats give
		// infinity and pass through.
		if(float.IsNaN(result))
			return 0f;
		
		return result;
	}
	
	public float GetOBP()
	{
		float 	hit 	= (float)(GetHits() + m_Record[7]);
		float 	ab 		= (float)(m_Record[2] - m_Record[13]);
		float	result 	= hit / ab ;
		
		if(float.IsNaN(result))
			return 0f;
		
		return result;
	}
	
	public float GetSLG()
	{
		float 	total 	= (float)(m_Record[3]*1 + m_Record[4]*2 + 
						  m_Record[5]*3 + m_Record[6]*4);
		
		// Example: 2 singles and 1 home run over 10 in slot 2 and 0 in slot 7 gives (2 + 4) / 10 =
		// 0.6.
		float	result 	= total / (m_Record[2] - m_Record[7]);
		
		if(float.IsNaN(result))
			return 0f;
		
		return result;
	}
	
	public float GetOPS()
	{
		return (GetOBP() + GetSLG());
	}
	
	// 투수관련
	public float GetERA()
	{
		// ERA = 자책점 * 27 / 아웃카운트
		
		float result = ((float)(27 * m_Record[32])) / ((float)m_Record[19]);
		
		if(float.IsInfinity(result))
			return 99.99f;
		
		if(float.IsNaN(result))
			return 0f;
			
		return result;
	}
	
	public float GetWHIP()
	{
		// WHIP = (볼넷 + 피안타) / 아웃카운트
		
		int		hits 	= (m_Record[28] + m_Record[30]);
		
		float 	Div		= (float)(m_Record[19] / 3);
		// Div holds whole innings (outs / 3), and Mod / 3 adds the remainder once; 7
		// outs gives 2 + 0.33 = 2.33.
		int 	Mod 	= m_Record[19] % 3;
		
		// 소숫점처리.
		Div += ((float)Mod / 3.0f);
		
		float   result 	= (float)((float)hits / Div);
		
		if(float.IsInfinity(result))
			return 99.99f;
		
		if(float.IsNaN(result))
			return 0f;
		
		return result;
	}
	
	// 타자의 거포지수 계산
	public void CalcBatterGongPoint()
	{
		// Slot 0 is reset first because every step below adds to it.
		m_Record[0] = 0;
		
		// 장타 5% 상승 5P
		m_Record[0] += m_Record[10]*5;
		
		// 안타 10P
		m_Record[0] += m_Record[3]*10;
		
		// 2루타 20P
		m_Record[0] += m_Record[4]*20;
		
		// 3루타 30P
		m_Record[0] += m_Record[5]*30;
		
		// 홈런 50P
		m_Record[0] += m_Record[6]*50;
		
		// 희타 10P
		m_Record[0] += m_Record[9]*10;
		
		// 희생타 5P
		m_Record[0] += m_Record[12]*5;
					
		// 희생플라이 5P
		m_Record[0] += m_Record[7]*5;
		
		// 볼넷 20P
		m_Record[0] += m_Record[15]*20;
		
		// 사구 5P
		m_Record[0] += m_Record[14]*5;
		
		// 진루타 5P
		m_Record[0] += m_Record[13]*5;
		
		// 주루사 	-5P
		m_Record[0] += m_Record[8]*(-5);
		
		// 병살타	-10P
		m_Record[0] += m_Record[16]*(-10);
	
		// 안타못치면 -P / 한개당.
		m_Record[0] += (GetAB() - GetHits())*(-5);
		
		// 실책 -5P
		m_Record[0] += m_Record[17]*(-5);
	}
	
	// 투수의 거포지수 계산
	public void CalcPitcherGongPoint()
	{
		m_Record[0] = 0;
		
		// 완투 100P
		m_Record[0] += m_Record[21]*100;
		
		// 이닝 10P
		m_Record[0] += (m_Record[19]>0) ? (m_Record[19]/3)*10 : 0;
		
		// QS 10P
		m_Record[0] += m_Record[31]*10;
		
		// 탈삼진 40P
		m_Record[0] += m_Record[23]*40;
		
		// 20P
		m_Record[0] += m_Record[24]*20;
		
	
		// -25
		m_Record[0] += m_Record[22]*(-25);
	
		// 피안 -3P
		m_Record[0] += (m_Record[28] + m_Record[29])*(-3);
		
		// 피홈런 -10
		m_Record[0] += m_Record[29]*(-10);	
		
		// 사구 -5
		m_Record[0] += m_Record[30]*(-5);
		
		// 자책점 -10
		m_Record[0] += m_Record[32]*(-10);
		
		// +25
		m_Record[0] += m_Record[26]*25;	
		
		// +25
		m_Record[0] += m_Record[27]*25;	
		
		// 블론세이브 1개 할 때마다 -25
		m_Record[0] += m_Record[25]*(-25);
	}
}
