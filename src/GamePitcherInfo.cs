/*
 * Records a game's pitchers: each side's starter, the winner, the loser and a list of hold
 * pitchers, plus the current RBI batter and scoring runner.
 */
using System.Collections.Generic;
using UnityEngine;

public class GamePitcherInfo
{
    public AIPlayer m_HomeStartPitcher = null;

    public AIPlayer m_AwayStartPitcher = null;

    public AIPlayer m_WinPitcher = null;

    public AIPlayer m_LosePitcher = null;

    public List<AIPlayer> m_HoldPitcher = null;

    public AIPlayer m_currRBIBatter = null;

    public AIPlayer m_currRunRunner = null;

    public GamePitcherInfo() { }

    /// <summary>
    /// SavePitcher reads m_HoldPitcher, which stays null until this runs.
    /// </summary>
    public void Init()
    {
        m_HoldPitcher = new List<AIPlayer>();
    }

    /// <summary>
    /// Returns the most recently added hold pitcher (for [A, B], B), or null when the list is
    /// empty.
    /// </summary>
    public AIPlayer SavePitcher()
    {
        if (m_HoldPitcher.Count == 0)
            return null;

        return m_HoldPitcher[m_HoldPitcher.Count - 1];
    }

}
