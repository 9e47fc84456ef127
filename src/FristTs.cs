/*
 * Popup that pauses the game on Start and, on OK, destroys itself and resumes inside the callback
 * passed to the pause animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class FristTs : MonoBehaviour {

	public Button btnOk;
	// Use this for initialization
	void Start () {

		btnOk.onClick.AddListener (Close);
		PanelBase<PauseViewPresenter>.Instance.Pause ();
	}
	
	void Close()
	{
		Destroy (this.gameObject);
		PanelBase<PauseViewPresenter>.Instance.pauseAni.Show (()=>{
			PanelBase<PauseViewPresenter>.Instance.Resume ();
		});
	}

}
