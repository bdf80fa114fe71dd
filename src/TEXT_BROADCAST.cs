using UnityEngine;

public enum  TEXT_BROADCAST
{
	/// <summary>
	/// Maximum number of text lines kept for a broadcast, here 10.
	/// </summary>
	eTB_TEXT_LINE_MAX		= 10,	// 텍스트 줄 갯수
}
