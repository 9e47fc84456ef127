/*
 * Trigger zone that raises the controller's addTime flag and runs the info panel's move animation
 * while the player is inside it; leaving clears both.
 */
using UnityEngine;
public class AddTime : MonoBehaviour {

	void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag ("Player")) {
			GameMgr.Instance.GameController.addTime = true;
			PanelBase<GameInfoViewPresenter>.Instance.uiMoveAni.enabled = true;
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.CompareTag ("Player")) {
			GameMgr.Instance.GameController.addTime = false;
			PanelBase<GameInfoViewPresenter>.Instance.uiMoveAni.enabled = false;
		}
	}
	// Update is called once per frame
	void Update () {
		// Deactivates once it sits more than 50 units behind the player car in z, e.g. zone at
		// z=10 with the car at z=61 gives -51.
		if (transform.position.z - GameMgr.Instance.GameController.lineCarControl.transform.position.z < (-50f)) {
			this.gameObject.SetActive (false);
		}
	}
}
