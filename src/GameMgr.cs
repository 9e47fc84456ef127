/// <summary>
/// Runs the race: the controller's race step until the race is over, then only the car's
/// coasting.
/// </summary>
public class GameMgr {
    public static GameMgr Instance = new GameMgr();

    public bool over;
    public GameController GameController;

    public void LoadGame() {
        GameController.mode = MapManager.Instance.currentMap.type;
    }

    public void GameUpdate() {
        if (!over) {
            GameController.RaceUpdate();
        } else {
            InputSystem.Instance.OverUpdate();
        }
    }

    public void LateUpdate() {
        GameController.CameraUpdate();
    }
}
