/*
 * Gives the tests their entry points: Reset rebuilds the stub host and replaces each manager
 * singleton, Menu and Race then build a scene on that, and Run advances the host one frame per
 * count. The other helpers look objects up by scene name and pass clicks, presses and reads to the
 * host. The assembly attribute turns off parallel test runs, since all of this state is static.
 */
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game anew, as a new launch of the player would, and works it as the example's
/// commands do.
/// </summary>
static class Game {
    public static LineCarControl Car => GameMgr.Instance.GameController.lineCarControl;
    public static PoliceCar Police => Object.FindObjectOfType<PoliceCar>();

    public static void Reset() {
        Host.Reset();
        PlayerManager.Instance = new PlayerManager();
        MapManager.Instance = new MapManager();
        SetManager.Instance = new SetManager();
        GameMgr.Instance = new GameMgr();
        GameContext.gameContext = null;
    }

    public static void Menu() {
        Reset();
        Scenes.StartMenu();
    }

    /// <summary>A race after the first game, past the one-off tip.</summary>
    public static void Race(int layout = 0, bool gas = false) {
        Reset();
        SetManager.Instance.Controller = layout;
        SetManager.Instance.GAS = gas;
        // At 2 the two first-game tips are skipped, leaving the one-off tip that btnOk closes.
        // Time.timeScale is back at 1 between 11 and 30 frames after that click, so after the 30
        // frames below, play is running.
        PlayerManager.Instance.PlayGameNum = 2;
        Scenes.StartRace();
        Click("btnOk");
        Run(30);
    }

    public static void Run(int frames) {
        for (int i = 0; i < frames; i++) {
            Host.Step();
        }
    }

    public static GameObject Find(string name) => GameObject.Find(name);
    public static void Click(string name) => Host.Click(Find(name));
    public static void Press(string name) => Host.Down(Find(name));
    public static void Release(string name) => Host.Up(Find(name));
    public static string Text(string name) => Find(name).GetComponent<Text>().text;
    public static float Fill(string name) => Find(name).GetComponent<Image>().fillAmount;
    public static string Sound => SoundManager.Instance.btnAudioSource.lastOneShot.name;
}
