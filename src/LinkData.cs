/*
 * Stores an AIPlayer reference on a GameObject for other code to read.
 */
using UnityEngine;

public class LinkData : MonoBehaviour {

    AIPlayer m_AIPlayer;

    public void SetAIPlayer(AIPlayer aiPlayer)
    {
        m_AIPlayer = aiPlayer;
    }

    public AIPlayer GetAIPlayer()
    {
        return m_AIPlayer;
    }
}
