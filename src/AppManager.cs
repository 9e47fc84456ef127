using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Pausing the game and loading the race scene.
/// </summary>
public static class AppManager {
    public static void GamePause(UnityAction show) {
        PanelBase<PauseViewPresenter>.Instance.Pause();
        show();
    }

    public static void LoadGame(UnityAction loading) {
        loading();
        SceneManager.LoadScene("GamePlay");
    }
}
