/*
 * Plain data holders for a player's stamina, condition and position; the Before fields sit beside
 * current values, and position starts at -1.
 */
using UnityEngine;

// スタミナ
public class PlayerStamina {
  public float m_max = 0;
  public float m_Current = 0;
  public float m_Before = 0;

	public PlayerStamina () {
	}
}

// コンディション
public class PlayerCondition {
  public int m_Currnt = 0;
  public int m_Before = 0;

	public PlayerCondition () {
	}
}

// ポジション
public class PlayerPosition {
  public int m_Position = -1;

	public PlayerPosition () {
	}
}
