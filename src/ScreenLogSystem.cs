/*
 * Keeps a static on-screen log that OnGUIDraw renders, either as a list of recent lines or as one
 * replaceable string, as chosen by SetLogSystemType. InitLogSystem must run before AddString or
 * list drawing, since it creates the list and the half-transparent black row background.
 * BeginProfile and EndProfile share one start time, so profiles cannot nest.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScreenLogSystem
{
	static public List<string> m_ScreenLogList;

	static public int m_LineCount = 10;


	static public bool m_bShow = false;

	static private LOG_SYSTEM_TYPE m_LogSystemType = LOG_SYSTEM_TYPE.eLST_STRING;

	static private string m_LogString = string.Empty;

	static private float m_ProfileStartTime;

	static private Texture2D m_Texture2D;

	~ScreenLogSystem()
	{
	}
	
	public static void InitLogSystem(int lineCount)
	{
		m_ScreenLogList = new List<string>();
		m_LineCount = lineCount;

		// A 600x1 strip used as the background behind each drawn row.
		m_Texture2D = MakeTex(600, 1, new Color(0f, 0f, 0f, 0.5f));
	}

	public static void SetLogSystemType(LOG_SYSTEM_TYPE logType)
	{
        m_LogSystemType = logType;
	}

	public static void SetLineCount(int lineCount)
	{
		m_LineCount = lineCount;
	}

	public static void SetActive(bool bActive)
	{
		m_bShow = bActive;
	}

	public static void SetString(string logString)
	{
        m_LogString = logString;
	}

	public static void AddString(string logString)
	{
		// When full, the oldest line is dropped before appending: with 10 lines, the 11th add
		// removes index 0. If m_LineCount is zero or less, the list keeps one line.
		if(m_ScreenLogList.Count > 0 && m_ScreenLogList.Count >= m_LineCount)
		{
			m_ScreenLogList.RemoveAt(0);
			m_ScreenLogList.Add(logString);
		}
		else
		{
            m_ScreenLogList.Add(logString);
		}
	}

	static public void BeginProfile()
	{
		m_ProfileStartTime = Time.realtimeSinceStartup;
	}

	static public float EndProfile()
	{
		float fEndTime = Time.realtimeSinceStartup;
		
		// Seconds of real time since the last BeginProfile, unaffected by time scale.
		float diffTime = fEndTime - m_ProfileStartTime;
		return diffTime;
	}

	private static Texture2D MakeTex(int width, int height, Color col)
	{
		Color[] pix = new Color[width * height];
		for (int i = 0; i < pix.Length; i++)
			pix[i] = col;

		Texture2D result = new Texture2D(width, height);
		result.SetPixels(pix);
		// Apply uploads the filled pixels so the texture can be drawn.
		result.Apply();

		return result;
	}

	static public void OnGUIDraw()
	{
		if (m_bShow)
		{
			GUIStyle test = new GUIStyle();
			test.normal.background = m_Texture2D;

			if (m_LogSystemType == LOG_SYSTEM_TYPE.eLST_LIST)
			{
				foreach(string contents in m_ScreenLogList)
				{
					GUILayout.BeginHorizontal(test);
					GUILayout.Label(contents);
					GUILayout.EndHorizontal();
				}
			}

			else
			{
				GUILayout.BeginHorizontal(test);
				GUILayout.Label(m_LogString);
				GUILayout.EndHorizontal();
			}
		}
	}

	
}
