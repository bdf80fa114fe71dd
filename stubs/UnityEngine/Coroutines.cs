// Stands in for the Unity engine: coroutine handles and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal string m_Name;
		internal IEnumerator m_Root;
		internal List<IEnumerator> m_Stack = new List<IEnumerator>();
		internal bool m_Done;
		internal object m_Wait;
		internal int m_WaitFrame;
		internal float m_WaitUntil;
		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;
		internal float m_Progress;
		internal string m_Level;
		public bool isDone { get { return m_IsDone; } }
		public float progress { get { return m_Progress; } }
	}
}
