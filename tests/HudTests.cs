/*
 * Checks the race heads-up display: its texts and badges after set frame counts of driving, how
 * the high-speed and wrong-road badges share two screen slots, and the time pickup and game end of
 * a ModeType.Two race. A null from Game.Find is read as the object being hidden or gone.
 */
using UnityEngine;
using Xunit;

public class HudTests {
    [Fact]
    public void HudShowsSpeedDistanceScoreClockBadgesAndCombo() {
        Game.Race();
        // The police is parked 20 units ahead at speed 0. With a 0.2 tilt and the throttle held,
        // by frame 100 the display should show speed 40, distance 0.04, clock 58, the wrong-road
        // badge and combo X1.
        Game.Police.transform.position = new Vector3(-1.5f, 0, 20);
        Game.Police.speed = 0;
        Input.acceleration = new Vector3(0.2f, 0, 0);
        Game.Press("btnThrottleG");
        Game.Run(100);
        Assert.Equal("40", Game.Text("txtCurrentSpeed"));
        Assert.Equal("0.04", Game.Text("txtDistance"));
        Assert.Equal("58", Game.Text("txtTime"));
        Assert.NotNull(Game.Find("imgErrorRoad"));
        Assert.Equal("X1", Game.Text("txtCombo"));
        Assert.Equal("+100", Game.Text("LeftScoreAni"));
        Assert.Equal("103", Game.Text("txtScore"));
        // By frame 300 the speed reads 120 and the overtake badge is gone. After 300 frames of
        // tilt the other way, the wrong-road badge is gone and high speed reads 7.0.
        Game.Run(200);
        Assert.Equal("120", Game.Text("txtCurrentSpeed"));
        Assert.Null(Game.Find("imgOverTake"));
        Input.acceleration = new Vector3(-0.2f, 0, 0);
        Game.Run(300);
        Assert.Null(Game.Find("imgErrorRoad"));
        Assert.Equal("7.0", Game.Text("txtHighSpeed"));
    }

    [Fact]
    public void TheTwoBadgesShareTwoSlots() {
        Game.Race();
        GameInfoViewPresenter info = PanelBase<GameInfoViewPresenter>.Instance;
        // Slot one starts at the high-speed badge and slot two at the wrong-road badge. A badge
        // that is shown takes the first free slot, and when one hides, the other moves to slot
        // one: wrong road shown first holds slot one and high speed takes slot two.
        Vector3 first = info.imgHighSpeed.transform.position, second = info.imgErrorRoad.transform.position;
        info.UpdateErrorRoad(1);
        info.ShowOrHideHighSpeed(true);
        Assert.Equal(first, info.imgErrorRoad.transform.position);
        Assert.Equal(second, info.imgHighSpeed.transform.position);
        info.UpdateErrorRoad(0);
        Assert.Equal(first, info.imgHighSpeed.transform.position);
        info.UpdateErrorRoad(2);
        Assert.Equal(second, info.imgErrorRoad.transform.position);
        info.ShowOrHideHighSpeed(false);
        Assert.Equal(first, info.imgErrorRoad.transform.position);
    }

    [Fact]
    public void TimePickupRaisesTheClockAndTheEndKeepsTheBestScore() {
        Game.Reset();
        // Score1 = 1 is a low earlier best. Unlike Game.Race, no 30 frames follow btnOk, so frame
        // 290 counts from the click.
        MapManager.Instance.currentMap.type = ModeType.Two;
        PlayerManager.Instance.PlayGameNum = 2;
        PlayerManager.Instance.Score1 = 1;
        Scenes.StartRace();
        Game.Click("btnOk");
        Game.Press("btnThrottleG");
        Game.Run(290);
        // The time fill rises between frames 290 and 300, at the pickup, and the move animation
        // runs; by frame 400 it has stopped and AddTime is gone.
        float fill = Game.Fill("imgTime");
        Game.Run(10);
        Assert.True(Game.Fill("imgTime") > fill);
        Assert.True(PanelBase<GameInfoViewPresenter>.Instance.uiMoveAni.enabled);
        Game.Run(100);
        Assert.False(PanelBase<GameInfoViewPresenter>.Instance.uiMoveAni.enabled);
        Assert.Null(Game.Find("AddTime"));
        Game.Run(2900);
        Assert.True(GameMgr.Instance.over);
        Assert.Equal(Game.Text("txtScore"), PlayerManager.Instance.Score1.ToString());
        // After the end, steering does nothing: x stays the same, and z still gains 24 in 10
        // frames, which is 2.4 per frame.
        Input.acceleration = new Vector3(0.2f, 0, 0);
        Vector3 at = Game.Car.transform.position;
        Game.Run(10);
        Assert.Equal(at.x, Game.Car.transform.position.x);
        Assert.Equal(at.z + 24, Game.Car.transform.position.z, 1);
    }
}
