/*
 * Drives the in-race heads-up display: callers push speed, score, distance, combo and off-road
 * values into the Update and ShowOrHide methods, which write text, fill amounts and a needle
 * rotation. The high-speed badge and the off-road badge share two slots captured in Start. pos0
 * holds whichever badge is shown alone and pos1 holds the second when both show, so showing or
 * hiding one can move the other. Overtake score popups are routed to a left or right ScoreAni.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameInfoViewPresenter : PanelBase<GameInfoViewPresenter>
{	
	public Text txtCurrentSpeed;
	public Text txtHighSpeed;
	public Text txtScore;
	public Text txtCurrentGear;
	public Text txtTime;
	public Text txtCombo;
	public Text txtErrorRoadTime;
	public Text txtDistance;
	public Image imgTime;
	public Image imgTimeBg;
	public Image imgSpeed;
	public Image imgIndic;
	public Image imgHighSpeed;
	public Image imgOverTake;
	public Image imgComboTime;
	public Image imgErrorRoad;
	/// <summary>
	/// Reused rotation vector; only its z is changed before it is assigned to the needle image.
	/// </summary>
	private Vector3 indicAngles = Vector3.zero;
	private Vector3 pos0;
	private Vector3 pos1;
	public ScoreAni LeftScoreAni;
	public ScoreAni RightScoreAni;
	public UIMoveAni uiMoveAni;
	/// <summary>
	/// Yielding a plain value waits one frame before the slot positions are read, so until then
	/// pos0 and pos1 are Vector3.zero.
	/// </summary>
	IEnumerator Start()
	{
		imgOverTake.gameObject.SetActive (false);
		imgErrorRoad.gameObject.SetActive (false);

		yield return 1f;
		pos0 = imgHighSpeed.transform.position;
		pos1 = imgErrorRoad.transform.position;
	}
	public void UpdateErrorRoad(float errorRoadTime)
	{
		// Zero means off-road time has ended; if the high-speed badge is still shown it moves back
		// to the first slot.
		if (errorRoadTime == 0) {
			if (imgErrorRoad.gameObject.activeSelf) {
				imgErrorRoad.gameObject.SetActive (false);
				if (imgHighSpeed.gameObject.activeSelf) {
					imgHighSpeed.transform.position=pos0;
				}
			}
		} else {
			if (!imgErrorRoad.gameObject.activeSelf) {
				imgErrorRoad.gameObject.SetActive (true);
				if (imgHighSpeed.gameObject.activeSelf) {
					imgErrorRoad.transform.position = pos1;
				} else {
					imgErrorRoad.transform.position = pos0;
				}
			}
			txtErrorRoadTime.text = errorRoadTime.ToString ("0.0");
		}
	}
	public void UpdateComboTime(float f)
	{
		imgComboTime.fillAmount = f;
	}
	public void ShowOrHideOverTake(bool isShow,int combo)
	{
		if (isShow) {
			txtCombo.text = "X"+combo;
			if (!imgOverTake.gameObject.activeSelf) {
				imgOverTake.gameObject.SetActive (true);
			}
		} else {
			imgOverTake.gameObject.SetActive (false);
		}
	}
	public void ShowOrHideHighSpeed(bool b)
	{
		if (b) {
			if (!imgHighSpeed.gameObject.activeSelf) {
				imgHighSpeed.gameObject.SetActive (true);
				if (!imgErrorRoad.gameObject.activeSelf) {
					imgHighSpeed.transform.position = pos0;
				} else {
					imgHighSpeed.transform.position = pos1;
				}
			}
		} else {
			if (imgHighSpeed.gameObject.activeSelf) {
				imgHighSpeed.gameObject.SetActive (false);
				if (imgErrorRoad.gameObject.activeSelf) {
					imgErrorRoad.transform.position = pos0;
				}
			}
		}
	}
	public void UpdateHighSpeed(float f)
	{
		txtHighSpeed.text = f.ToString ("0.0");
	}
	public void UpdateScore(int score)
	{
		txtScore.text = score.ToString();
	}
	public void UpdateCurrentSpeed(float speed)
	{
		txtCurrentSpeed.text = speed.ToString ("00");
		// Maps speed 0..150 to 165..10 degrees; Lerp clamps its factor, so 75 gives 87.5 and
		// anything at or above 150 stays at 10.
		indicAngles.z = Mathf.Lerp (165f, 10f, speed/150);
		imgIndic.transform.localEulerAngles = indicAngles;

	}
	public void UpdateDistance(float distance)
	{
		txtDistance.text = distance.ToString ("0.00");
	}
	public void HidePanel()
	{
		UIGameObject.SetActive (false);
	}
	public void ShowPanel()
	{
		UIGameObject.SetActive (true);
	}
	public void ShowOverTakeScore(bool isRight,string str)
	{
		if (isRight) {
			RightScoreAni.SetText (str);
		} else {
			LeftScoreAni.SetText (str);
		}
	}
}
