/*
 * Plain holders of scene object references, with no behaviour.
 */
using UnityEngine;

public class PlayerNameTag{
		// Object.
		public GameObject m_Name = null;
		public GameObject m_GradeStar = null;
		public GameObject m_Grade = null;
		public GameObject m_Year = null;
		public GameObject m_Position = null;
		
}

public class PlayerLineupTag : PlayerNameTag{
		public GameObject m_Order = null;
		/// <summary>
		/// new hides the base m_Position, so code holding a PlayerNameTag reference reads the base
		/// field instead.
		/// </summary>
		public new GameObject m_Position = null;
		public GameObject m_Focus = null;
}

// PlayerUpdateFuncの球場用.
public class InningScore{
	public GameObject m_GameObject = null;
	public bool m_bShow = false;
}
