/*
 * Shows a two-step first-play reminder: the input tip appears on Start, its OK button swaps to the
 * control tip, and that tip's OK destroys the reminder and resumes the game through the pause
 * presenter.
 */
using UnityEngine;
using UnityEngine.UI;

public class FristReminder : MonoBehaviour {

	public Button btnInputOk;
	public Button btnControlOk;

	public Image imgReminderInput;
	public Image imgReminderControl;

	bool showInput;
	bool showControl;

	float timer = 0;

	float controlTipTime = 0.5F;

	void Awake()
	{
		btnInputOk.onClick.AddListener (ShowControl);
		btnControlOk.onClick.AddListener (CloseReminder);
	}

	void Start()
	{
		ShowInput ();
	}

	//提示输入控制
	void ShowInput()
	{
		showInput = true;
		showControl = false;
		imgReminderInput.gameObject.SetActive (true);
		imgReminderControl.gameObject.SetActive (false);
	}

	//提示控制
	void ShowControl()
	{
		
		timer = controlTipTime;

		showInput = false;
		showControl = true;
		imgReminderInput.gameObject.SetActive (false);
		imgReminderControl.gameObject.SetActive (true);
	}
	//关闭提示界面
	void CloseReminder()
	{
		// Destroy only takes effect at the end of the frame, so the Resume call below still runs.
		Destroy (this.gameObject);

		PanelBase<PauseViewPresenter>.Instance.Resume ();
	}

}
