/*
 * At start, hides its own GameObject when the game manager reports class type 6 and shadows are
 * off.
 */
using UnityEngine;

public class ShadowChecker : MonoBehaviour {

	// Use this for initialization
	void Start () {
		MonoBehaviourExtend gameManager = GlobalData.GetGameManager();
		if( gameManager != null && gameManager.GetClassType() == 6 ) {
			if( GlobalData.g_bUseShadow == false ) {
				this.gameObject.SetActive(false);
			}
		}
	}
}
