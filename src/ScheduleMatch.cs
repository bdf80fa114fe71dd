/*
 * Holds the GameObjects that make up one schedule row and destroys them together on request. It
 * also checks whether a given object sits anywhere below the row's list container, searching child
 * levels recursively.
 */
using UnityEngine;

//=====================================================================================
public class ScheduleMatch
{
    public GameObject m_RoundInfo;
    public GameObject m_HomeTeamLogo;
    public GameObject m_AwayTeamLogo;
    public GameObject m_HomeTeamScore;
    public GameObject m_AwayTeamScore;
    public GameObject m_Home;
    public GameObject m_Away;
    public GameObject m_HomeTeamWinIcon;
    public GameObject m_AwayTeamWinIcon;
    public GameObject m_DrawIcon;
    public GameObject m_MatchBack;
    public GameObject m_MatchBack2;
    public GameObject m_BreakDayBack;
    public GameObject m_BreakDayBack2;
    public GameObject m_GroundName;
    public GameObject m_ScoreColon;
    public GameObject m_VS;
    /// <summary>
    /// Root searched by IsInclusion; Destroy leaves it in place.
    /// </summary>
    public GameObject m_listContainer;

    /// <summary>
    /// Destroys every part object of the row except m_listContainer.
    /// </summary>
    public void Destroy()
    {
        GameObject.Destroy(m_RoundInfo);
        GameObject.Destroy(m_HomeTeamLogo);
        GameObject.Destroy(m_AwayTeamLogo);
        GameObject.Destroy(m_HomeTeamScore);
        GameObject.Destroy(m_AwayTeamScore);
        GameObject.Destroy(m_Home);
        GameObject.Destroy(m_Away);
        GameObject.Destroy(m_HomeTeamWinIcon);
        GameObject.Destroy(m_AwayTeamWinIcon);
        GameObject.Destroy(m_DrawIcon);
        GameObject.Destroy(m_MatchBack);
        GameObject.Destroy(m_MatchBack2);
        GameObject.Destroy(m_BreakDayBack);
        GameObject.Destroy(m_BreakDayBack2);
        GameObject.Destroy(m_GroundName);
        GameObject.Destroy(m_ScoreColon);
        GameObject.Destroy(m_VS);
    }
    //  비교 함수
    public bool IsInclusion(GameObject go) // 리스트 만큼 비교해서 포함하는지를 체크 
    {
        return IsInclusion(go, m_listContainer);
    }
    /// <summary>
    /// Depth-first search over all descendants of gob for goa; gob itself never counts as a match.
    /// Each child is compared first, then its own subtree is searched.
    /// </summary>
    private bool IsInclusion(GameObject goa, GameObject gob)
    {
        int nChildCnt = gob.transform.childCount;
        for (int i = 0; i < nChildCnt; ++i)
        {
            if (gob.transform.GetChild(i).gameObject == goa)
                return true;

            if (IsInclusion(goa, gob.transform.GetChild(i).gameObject))
                return true;
        }

        return false;
    }
}
