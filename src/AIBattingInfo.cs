/*
 * Holds the result record for one batter: the hitter, runs batted in, and flags for a preceding
 * runner forced out and a caught fly.
 */
using UnityEngine;

public class AIBattingInfo
{
    public AIPlayer m_Hitter = null;

    public int m_RBI = 0;

    public bool m_PrecedenceRunnerForceOut = false;

    public bool m_FlyCatch = false;

    public AIBattingInfo()
    {

    }

    /// <summary>
    /// Sets the hitter and clears the other fields, so a reused instance carries nothing over from
    /// an earlier hitter.
    /// </summary>
    public void Init(AIPlayer aiPlayer)
    {
        m_Hitter = aiPlayer;

        m_RBI = 0;

        m_PrecedenceRunnerForceOut = false;

        m_FlyCatch = false;
    }
}
