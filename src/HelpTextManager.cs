/*
 * Shows up to two help text objects for a few seconds when help types are requested, and tracks
 * for each type whether it may still be shown. Initialize must run first. DisplayText fills the
 * objects from the common string table, DisableDisplayText can switch a type off, and Update hides
 * both objects once the display time has passed.
 */
using UnityEngine;

public class HelpTextManager {
	public const float cfDisplayTime = 3.0f;	// 表示時間.
	float fDisplayTime = 0.0f;
	bool[] bHelpDisplay;			// 表示フラグ.
	bool[] bHelpDisplayFirst;		// 初めて表示するか.
	int[] arrHelpNumber;			// ヘルプ番号.
	public GameObject[] UIHelpText;	// ヘルプテキスト.
	public s_LevelManager LEVEL_MANAGER;

	// 初期化.
	public void Initialize( s_LevelManager g )
	{
		LEVEL_MANAGER = g;
		// Twelve slots; each type is indexed by its enum value minus 230000, so types must lie in
		// 230000 to 230011.
		int num = 12;
		// フラグ初期化.
		bHelpDisplay = new bool[num];
		for( int i=0; i<num; i++ ) {
			bHelpDisplay[i] = true;
		}
		bHelpDisplayFirst = new bool[num];
		for( int i=0; i<num; i++ ) {
			bHelpDisplayFirst[i] = true;
		}
		arrHelpNumber = new int[num];
		for(int i=0; i<num; i++) {
			arrHelpNumber[i] = 0;
		}
		// Object取得.
		UIHelpText = new GameObject[2];
		UIHelpText[0] = GameObject.Find("UIHelpText");
		UIHelpText[1] = GameObject.Find("HelpText_Sub");
		// 非表示.
		UIHelpText[0].SetActive(false);
		UIHelpText[1].SetActive(false);
		// 一番上に持ってく.
		UIHelpText[0].transform.Translate(0.0f, 0.0f, -1.0f);
	}
	
	// 無効にする.
	public void DisableDisplayText( HELP_TEXT_TYPE eType, int nNumber ) {
		// 初めてではないか.
		if(!bHelpDisplayFirst[(int)eType-230000]) {
			// Once a type has been shown, a call with a number other than the one recorded at
			// display switches it off; nothing here switches it back on.
			if(nNumber != arrHelpNumber[(int)eType-230000]) {
				bHelpDisplay[(int)eType-230000] = false;
			}
		}
	}
	// 表示する.
	public void DisplayText( HELP_TEXT_TYPE[] eType, int nNumber )
	{
		// 表示初期化.
		ClearDisplay();
		int nObjectNumber = 0;
		// 表示.
		for(int i=0; i<eType.Length; i++) {
			// Each shown type takes the next of the two objects, so one call can place at most two
			// enabled types.
			if(bHelpDisplay[(int)eType[i]-230000]) {
				// 表示時間を記録する.
				fDisplayTime = Time.time + cfDisplayTime;
				// テキスト取得.
				BCommonStringTBL CommonString = LEVEL_MANAGER.m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
				UIHelpText[nObjectNumber].GetComponent<SpriteText>().Text = CommonString.GetString((uint)eType[i]);
				// 表示させる.
				UIHelpText[nObjectNumber].SetActive(true);
				bHelpDisplayFirst[(int)eType[i]-230000] = false;
				arrHelpNumber[(int)eType[i]-230000] = nNumber;
				nObjectNumber++;
			}
		}
	}
	// 表示初期化.
	public void ClearDisplay()
	{
		foreach(GameObject i in UIHelpText)
		{
			if(i.activeSelf == true)
				i.SetActive(false);
		}
	}
	
	// 更新.
	public void Update()
	{
		// 表示されている場合.
		if(UIHelpText[0].activeSelf == true) {
			float fNowTime = Time.time;
			// Both objects are hidden together, judged only by whether the first one is active.
			if(fDisplayTime <= fNowTime) {
				UIHelpText[0].SetActive(false);
				UIHelpText[1].SetActive(false);
				// 時間がずれないようにその時間から足
				fDisplayTime = fNowTime;
			}
		}
	}
}
