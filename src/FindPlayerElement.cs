using UnityEngine;

/// <summary>
/// 해당타구에 대한 정보이다.
/// </summary>
public struct FindPlayerElement
{
    /// <summary>
    /// fTime is paired with the AIPlayer it belongs to, so each element ties one time to one
    /// player.
    /// </summary>
    public float fTime;
    public AIPlayer aiPlayer;
}
