/*
 * Checks race start-up and driving: what the spawned car is wired to, the tip panels that pause
 * time, steering, throttle and brake in each control layout, auto gas, arrow steering, nitro,
 * horn, camera and pause. Speeds are checked as ranges after set frame counts.
 */
using UnityEngine;
using Xunit;

public class RaceTests {
    /// <summary>
    /// The spawned car starts at x 1.5 and is expected in every place that uses it: the spawn
    /// holder, the input system, the police target, the curved-world pivot, the body cube map and
    /// the audio list. Layout 0 shows the G buttons but no steering arrows.
    /// </summary>
    [Fact]
    public void RaceStartSpawnsAndWiresTheChosenCar() {
        Game.Race();
        LineCarControl car = Game.Car;
        Assert.Equal(1.5f, car.transform.position.x);
        Assert.Same(car.gameObject, GamePlay.Instance.spawnParent.play);
        Assert.Same(car, InputSystem.Instance.lineCarControl);
        Assert.Same(car, Game.Police.player);
        Assert.Same(car.transform, Object.FindObjectOfType<CurvedWorld_Controller>().pivotPoint);
        Assert.Same(GamePlay.Instance.cubeMap, car.GetComponent<PlayShare>().bodyMaterial.GetTexture("_Cube"));
        Assert.Contains(car.lineCarAudio.source, SetManager.Instance.audioList);
        Assert.Equal("BGM2", SoundManager.Instance.bgmAudioSource.clip.name);
        Assert.True(SoundManager.Instance.bgmAudioSource.isPlaying);
        Assert.NotNull(Game.Find("btnThrottleG"));
        Assert.Null(Game.Find("btnSteerLeft"));
    }

    /// <summary>
    /// Without PlayGameNum 2, the first game shows two tips, and time stays paused until both are
    /// closed. One frame after the second is closed, time runs again, the reminder clone is
    /// destroyed and PlayGameNum is 2.
    /// </summary>
    [Fact]
    public void FirstGameTipsPauseUntilBothAreClosed() {
        Game.Reset();
        Scenes.StartRace();
        Game.Run(30);
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Game.Find("imgReminderInput"));
        Game.Click("btnInputOk");
        Assert.Null(Game.Find("imgReminderInput"));
        Assert.Equal(0, Time.timeScale);
        Game.Click("btnControlOk");
        Game.Run(1);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Game.Find("FristReminder(Clone)"));
        Assert.Equal(2, PlayerManager.Instance.PlayGameNum);
    }

    /// <summary>
    /// Ten frames after btnOk time is still paused, and 30 frames after it time runs; Game.Race
    /// waits out this gap with its Run(30).
    /// </summary>
    [Fact]
    public void OneOffTipResumesAfterThePauseAnimation() {
        Game.Reset();
        PlayerManager.Instance.PlayGameNum = 2;
        Scenes.StartRace();
        Game.Run(5);
        Assert.Equal(0, Time.timeScale);
        Game.Click("btnOk");
        Game.Run(10);
        Assert.Equal(0, Time.timeScale);
        Assert.Null(Game.Find("FristTs"));
        Game.Run(20);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// Layout 0 steers by tilt, 1 by the right arrow and 2 by dragging the wheel 100 to the right.
    /// In each, 100 frames of throttle should take the car from x 1.5 to past 3 at a speed of 30 to
    /// 50. Then 25 frames of brake bring it to 10 to 30, and 25 more frames with only the throttle
    /// bring it to 20 to 40.
    /// </summary>
    [Theory]
    [InlineData(0, "btnThrottleG", "btnBrakeG")]
    [InlineData(1, "btnThrottleA", "btnBrakeA")]
    [InlineData(2, "btnThrottleW", "btnBrakeW")]
    public void EachLayoutSteersSpeedsUpAndBrakes(int layout, string throttle, string brake) {
        Game.Race(layout);
        if (layout == 0) {
            Input.acceleration = new Vector3(0.1f, 0, 0);
        } else if (layout == 1) {
            Game.Press("btnSteerRight");
        } else {
            Host.Drag(Game.Find("steeringWheel"), new Vector2(100, 0));
        }
        Game.Press(throttle);
        Game.Run(100);
        Assert.InRange(Game.Car.speed, 30, 50);
        Assert.True(Game.Car.transform.position.x > 3);
        Game.Press(brake);
        Game.Run(25);
        Assert.InRange(Game.Car.speed, 10, 30);
        Game.Release(brake);
        Game.Run(25);
        Assert.InRange(Game.Car.speed, 20, 40);
    }

    /// <summary>
    /// The gas layout hides the throttle. The car reaches 15 to 25 on its own in 50 frames, drops
    /// to 0 to 5 under its brake and climbs back to 5 to 15 once the brake is released.
    /// </summary>
    [Fact]
    public void AutoGasDrivesAloneAndItsBrakeCutsIt() {
        Game.Race(1, true);
        Assert.Null(Game.Find("btnThrottleA"));
        Game.Run(50);
        Assert.InRange(Game.Car.speed, 15, 25);
        Game.Press("btnBrakeA_gas");
        Game.Run(25);
        Assert.InRange(Game.Car.speed, 0, 5);
        Game.Release("btnBrakeA_gas");
        Game.Run(25);
        Assert.InRange(Game.Car.speed, 5, 15);
    }

    /// <summary>
    /// Switching from the left arrow to the right moves the input from -1 to between 0 and 0.2 in
    /// two frames, without easing through the negative values. After the right arrow is released,
    /// the input eases from 1 to between 0.3 and 0.5 in 10 frames.
    /// </summary>
    [Fact]
    public void ArrowSteeringSnapsToTheNewSideAndEasesBack() {
        Game.Race(1);
        Game.Press("btnThrottleA");
        Game.Press("btnSteerLeft");
        Game.Run(15);
        Assert.Equal(-1, Game.Car.steerInput);
        Game.Release("btnSteerLeft");
        Game.Press("btnSteerRight");
        Game.Run(2);
        Assert.InRange(Game.Car.steerInput, 0, 0.2f);
        Game.Run(15);
        Assert.Equal(1, Game.Car.steerInput);
        Game.Release("btnSteerRight");
        Game.Run(10);
        Assert.InRange(Game.Car.steerInput, 0.3f, 0.5f);
    }

    /// <summary>
    /// Speed reaches 120 by frame 300. Nitro lifts it to 160 in 100 frames, with the gauge at 0.6,
    /// and it is back to 120 after 160 more frames, though the button is still held. Fifty frames
    /// after release the gauge reads 0.05.
    /// </summary>
    [Fact]
    public void NitroHornCameraAndPause() {
        Game.Race();
        Game.Press("btnThrottleG");
        Game.Run(300);
        Assert.Equal(120, Game.Car.speed, 1);
        Game.Press("btnFull");
        Game.Run(100);
        Assert.Equal(160, Game.Car.speed, 1);
        Assert.Equal(0.6f, Game.Fill("imgFull"), 2);
        Game.Run(160);
        Assert.Equal(120, Game.Car.speed, 1);
        Game.Release("btnFull");
        Game.Run(50);
        Assert.Equal(0.05f, Game.Fill("imgFull"), 2);

        Game.Click("btnHorn");
        Assert.Equal("horn", Game.Sound);
        // The first camera click parents CameraFollow3 to the car. The second click detaches it,
        // and one frame later it sits 8.05 behind the car in z.
        Game.Click("btnCamera");
        Assert.Same(Game.Car.transform, GamePlay.Instance.CameraFollow3.parent);
        Game.Click("btnCamera");
        Game.Run(1);
        Assert.Null(GamePlay.Instance.CameraFollow3.parent);
        Assert.Equal(Game.Car.transform.position.z - 8.05f, GamePlay.Instance.CameraFollow3.position.z, 2);

        // Pausing swaps GamePanel for PausePanel, turns off the car audio and holds z still for 10
        // frames. Resuming restores the panel and the audio, and the car moves again on the next
        // frame.
        Game.Click("btnPause");
        Assert.NotNull(Game.Find("PausePanel"));
        Assert.Null(Game.Find("GamePanel"));
        Assert.False(Game.Car.lineCarAudio.source.enabled);
        float z = Game.Car.transform.position.z;
        Game.Run(10);
        Assert.Equal(z, Game.Car.transform.position.z);
        Game.Click("btnResume");
        Assert.NotNull(Game.Find("GamePanel"));
        Assert.True(Game.Car.lineCarAudio.source.enabled);
        Game.Run(1);
        Assert.True(Game.Car.transform.position.z > z);
    }
}
