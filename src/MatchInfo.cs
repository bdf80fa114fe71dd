using UnityEngine;

/// <summary>
/// Widget handles for one game slot on the match-info screen.
/// </summary>
public class MatchInfo
{
    public GameObject m_Group;            //그룹
    public GameObject m_GroundName;       //로고 + 경기장이름
    public GameObject m_HomePitcherName;  //홈 투수이름
    public GameObject m_HomeTeamLogo;     //홈 로고
    public GameObject m_HomeTeamScore;    //홈 점수
    public GameObject m_HomeWinIcon;      //화살표

    public GameObject m_AwayPitcherName;  //원정 투수이름
    public GameObject m_AwayTeamLogo;     //원정 로고
    public GameObject m_AwayTeamScore;    //원정 점수
    public GameObject m_AwayWinIcon;      //화살표

    /// <summary>
    /// Draw marker, used instead of the win arrows.
    /// </summary>
    public GameObject m_DrowIcon;         //무승부 표기   
    public GameObject m_ScoreColon;       //스코어 표기
    public GameObject m_VSIcon;           //브이에스 표기
}
