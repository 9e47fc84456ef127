/*
 * Runs one race. InitPlayer must come first: it hands the car to InputSystem, picks the control
 * layout, finds the police cars, points them at the player and starts the clock. GameMgr then
 * calls RaceUpdate each frame until GameMgr.over is set. Each call moves the clock, distance,
 * timers, overtake combos, score and nitro gauge, and pushes them to the HUD. When the clock
 * reaches zero, Over sets that flag and stores the best score for the current mode.
 */
using UnityEngine;

/// <summary>
/// One race: it wires the player's car to the input and the police cars, and each physics step
/// counts distance, score, clock, nitro, high speed, off-road time and overtakes for the HUD.
/// </summary>
public class GameController {
    public LineCarControl lineCarControl;
    public SpawnParent spawnParent;
    public bool addTime;
    public bool start;
    public bool useFull;
    public ModeType mode;
    public float raceTime = 60f;
    public float highSpeed = 100f;
    public float comboTime = 3f;
    /// <summary>
    /// full is the nitro gauge, from 0 to 10; it starts full.
    /// </summary>
    float time, full = 10f, distance, highSpeedTime, errorRoadTime, comboLeft;
    int score, bonus, comboCount;
    PoliceCar[] policeCars;
    /// <summary>
    /// Matched to policeCars by index; each entry records whether that police car was ahead on the
    /// previous step.
    /// </summary>
    bool[] policeAhead;
    bool cameraOnCar;

    public void InitPlayer() {
        InputSystem.Instance.lineCarControl = lineCarControl;
        InputSystem.Instance.SwitchController(SetManager.Instance.Controller);
        policeCars = Object.FindObjectsOfType<PoliceCar>();
        // Sized from the police cars found now; any created later are not tracked.
        policeAhead = new bool[policeCars.Length];
        foreach (PoliceCar police in policeCars) {
            police.player = lineCarControl;
            police.road = GamePlay.Instance.roads;
        }
        time = raceTime;
        start = true;
    }

    public void RaceUpdate() {
        float dt = Time.deltaTime;
        GameInfoViewPresenter info = PanelBase<GameInfoViewPresenter>.Instance;
        Vector3 car = lineCarControl.transform.position;
        float speed = lineCarControl.speed;
        distance += speed * dt;
        info.UpdateCurrentSpeed(speed);
        info.UpdateDistance(distance / 1000f);

        // While addTime is set the clock counts up; the clamp at 0 lets the zero check at the end
        // trigger Over exactly once.
        time += addTime ? dt : -dt;
        time = Mathf.Max(time, 0);
        info.txtTime.text = time.ToString("0");
        // With 30 of 60 seconds left, the fill is 0.5.
        info.imgTime.fillAmount = time / raceTime;

        if (speed > highSpeed) {
            highSpeedTime += dt;
            info.ShowOrHideHighSpeed(true);
            info.UpdateHighSpeed(highSpeedTime);
        } else if (highSpeedTime > 0) {
            highSpeedTime = 0;
            info.ShowOrHideHighSpeed(false);
        }

        Transform[] lanes = GamePlay.Instance.roadWay;
        // With Scenes' lanes at world x -4.5 to 4.5, a car at x 5 counts as off-road.
        if (car.x < lanes[0].position.x || car.x > lanes[lanes.Length - 1].position.x) {
            errorRoadTime += dt;
            info.UpdateErrorRoad(errorRoadTime);
        } else if (errorRoadTime > 0) {
            errorRoadTime = 0;
            info.UpdateErrorRoad(0);
        }

        // A police car that was ahead and is now behind has been overtaken.
        for (int i = 0; i < policeCars.Length; i++) {
            Vector3 police = policeCars[i].transform.position;
            // Every flag starts false, so the first step counts no overtakes even for police cars
            // already ahead.
            if (policeAhead[i] && police.z < car.z) {
                comboCount++;
                comboLeft = 1;
                // Each overtake in a chain is worth more: the third one in a row gives 300, making
                // the bonus 100 + 200 + 300 = 600.
                int points = 100 * comboCount;
                bonus += points;
                info.ShowOrHideOverTake(true, comboCount);
                info.ShowOverTakeScore(police.x > car.x, "+" + points);
            }
            policeAhead[i] = police.z > car.z;
        }
        if (comboCount > 0) {
            // A combo lasts comboTime seconds (3 by default) and restarts at 1 with each overtake.
            comboLeft -= dt / comboTime;
            info.UpdateComboTime(comboLeft);
            if (comboLeft <= 0) {
                comboCount = 0;
                info.ShowOrHideOverTake(false, 0);
            }
        }
        // Distance 2500 with bonus 600 gives 250 + 600 = 850.
        score = (int)(distance / 10) + bonus;
        info.UpdateScore(score);

        if (useFull) {
            // Nitro drains at 2 per second, so a full gauge lasts 5 seconds; when empty it
            // switches the boost off. It refills at 0.5 per second, taking 20 seconds from empty.
            full = Mathf.Max(full - dt * 2f, 0);
            if (full == 0) {
                CarFull(false);
            }
        } else {
            full = Mathf.Min(full + dt * 0.5f, 10f);
        }
        PanelBase<GameViewPresenter>.Instance.UpdateImgFull(full);

        if (time == 0) {
            Over();
        }
    }

    void Over() {
        GameMgr.Instance.over = true;
        // From here GameMgr drives the car through OverUpdate alone.
        InputSystem.Instance.enabled = false;
        PlayerManager player = PlayerManager.Instance;
        switch (mode) {
            case ModeType.One:
                // Only a new best replaces the mode's stored score.
                player.Score0 = System.Math.Max(player.Score0, score);
                break;
            case ModeType.Two:
                player.Score1 = System.Math.Max(player.Score1, score);
                break;
            case ModeType.Timer:
                player.Score2 = System.Math.Max(player.Score2, score);
                break;
        }
    }

    public void CarFull(bool flag) {
        // The boost turns on only while the gauge has something left.
        lineCarControl.full = flag && full > 0;
    }

    public void CarHorn() {
        SoundManager.Instance.PlayAudio("horn");
    }

    public void SetCameraParent() {
        // Each call toggles between two states: the camera parented to the car one unit up, or
        // free and placed by CameraUpdate.
        cameraOnCar = !cameraOnCar;
        Transform camera = GamePlay.Instance.CameraFollow3;
        camera.parent = cameraOnCar ? lineCarControl.transform : null;
        if (cameraOnCar) {
            camera.localPosition = Vector3.up;
        }
    }

    public void CameraUpdate() {
        if (!cameraOnCar) {
            Vector3 follow = GamePlay.Instance.follow;
            // The camera keeps the x and y of follow and trails the car's z by follow.z.
            GamePlay.Instance.CameraFollow3.position = new Vector3(follow.x, follow.y, lineCarControl.transform.position.z - follow.z);
        }
    }
}
