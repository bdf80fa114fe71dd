/*
 * Button callbacks that close popups, directly for the common dialog and otherwise through GameUI.
 */
using UnityEngine;

public class UIConnector : MonoBehaviour {
	
	void OnCommonDlg_Ok_btn() {
		Destroy(gameObject);
		GameUI.s_IsActive_CommonPopup = false;
	}
	void OnMissionAssignCloseBtn() {
		GameUI.CloseMissionAssignPopup();
	}
	void OnPauseCloseBtn() {
		GameUI.CloseGamePausePopup();
	}
}
