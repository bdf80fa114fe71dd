/*
 * Plain data holder for one team uniform record: identifiers, display strings, a year defaulting
 * to 1900, and fixed-size mesh and color arrays.
 */
using UnityEngine;

/*
 * @brief 팀 유니폼 정보 데이터.
*/

public class BPlayerTeamUniform
{
	public  uint		    m_UID;
	public  string			m_Name;
    public  uint            m_TeamUID;
	public  string			m_DugOut;
	public  string			m_UniformPhoto;
	public  ushort		    m_Year			= 1900;

	public  int[]	        m_Mesh				=	new int[15];
	public  uint[]	        m_ColorID	        =	new uint[3];

	public BPlayerTeamUniform()
	{
		
	}
}
