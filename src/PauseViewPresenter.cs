using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pause panel: it stops and restarts game time, and opens the first-game tips.
/// </summary>
public class PauseViewPresenter : PanelBase<PauseViewPresenter> {
    public Button btnResume;
    public ColorAni pauseAni;
    public FristReminder reminder;

    protected override void Awake() {
        base.Awake();
        RegisterBtn(btnResume, Resume);
    }

    public void Pause() {
        Time.timeScale = 0;
    }

    public void Resume() {
        Time.timeScale = 1;
        UIGameObject.SetActive(false);
        PanelBase<GameViewPresenter>.Instance.ShowPanel();
        foreach (AudioSource source in FindObjectsOfType<AudioSource>()) {
            source.enabled = true;
        }
    }

    public void ShowPanel() {
        UIGameObject.SetActive(true);
    }

    public void CreateReminder() {
        Pause();
        Instantiate(reminder.gameObject);
    }
}
