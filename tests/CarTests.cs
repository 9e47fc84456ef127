/*
 * Checks the player's car sound, the driver animation and the police car in races built by
 * Game.Race, which rebuilds the host and the managers first. Each expected value is read after a
 * fixed count of Game.Run frames, so it depends on every frame before it, and the counts cannot be
 * changed one at a time.
 */
using UnityEngine;
using Xunit;

public class CarTests {
    /// <summary>
    /// The pitch multiplier goes from the first-gear 0.6 to 0.75 at the first shift, within 74
    /// frames of held throttle; the same shift plays the gear sound and dips the volume to 0.75,
    /// and six frames later the volume is back at 1.
    /// </summary>
    [Fact]
    public void EngineShiftsUpThroughFiveGearsAndBackDown() {
        Game.Race();
        LineCarAudio audio = Game.Car.lineCarAudio;
        Game.Press("btnThrottleG");
        Game.Run(1);
        Assert.Equal(0.6f, audio.pitchMultiplier);
        Game.Run(73);
        Assert.Equal(0.75f, audio.pitchMultiplier);
        Assert.Equal("gear", Game.Sound);
        Assert.Equal(0.75f, audio.source.volume);
        Game.Run(6);
        Assert.Equal(1, audio.source.volume);
        // By frame 380 the multiplier is 0.8 and the pitch reads 1.6, twice the multiplier, to
        // three decimals; after 200 frames of braking both read 0.6.
        Game.Run(300);
        Assert.Equal(0.8f, audio.pitchMultiplier);
        Assert.Equal(2f * 0.8f, audio.source.pitch, 3);
        Game.Release("btnThrottleG");
        Game.Press("btnBrakeG");
        Game.Run(200);
        Assert.Equal(0.6f, audio.pitchMultiplier);
        Assert.Equal(0.6f, audio.source.pitch, 3);
    }

    /// <summary>
    /// Gear 3 sets 0.7 and the false flag keeps the volume at 1. Gear 6 lies outside the five, so
    /// it keeps 0.7 while true dips the volume to 0.75. Gear 1 starts no dip of its own, so that
    /// 0.75 stays until six frames have passed.
    /// </summary>
    [Fact]
    public void GearMultipliersDipOnlyAboveFirstAndKeepTheLastOutsideFive() {
        Game.Race();
        LineCarAudio audio = Game.Car.lineCarAudio;
        audio.OnGearChange(3, false);
        Assert.Equal(0.7f, audio.pitchMultiplier);
        Assert.Equal(1, audio.source.volume);
        audio.OnGearChange(6, true);
        Assert.Equal(0.7f, audio.pitchMultiplier);
        Assert.Equal(0.75f, audio.source.volume);
        audio.OnGearChange(1, true);
        Assert.Equal(0.75f, audio.source.volume);
        Game.Run(6);
        Assert.Equal(1, audio.source.volume);
    }

    /// <summary>
    /// A 0.2 tilt with the throttle held puts the steer parameter between 0.9 and 1 by frame 65,
    /// while shiftgear is up; by frame 80 shiftgear is down again.
    /// </summary>
    [Fact]
    public void DriverSteersShiftsAndPinsHandsWithIK() {
        Game.Race();
        HandAniController driver = Game.Car.handAniController;
        Input.acceleration = new Vector3(0.2f, 0, 0);
        Game.Press("btnThrottleG");
        Game.Run(65);
        Assert.InRange(driver.animator.GetFloat("steer"), 0.9f, 1);
        Assert.True(driver.animator.GetBool("shiftgear"));
        Game.Run(15);
        Assert.False(driver.animator.GetBool("shiftgear"));
        // The left-hand IK goal stays at the origin until ret is set, then matches the IKPoints
        // left hand one frame later.
        Assert.Equal(Vector3.zero, driver.animator.GetIKPosition(AvatarIKGoal.LeftHand));
        driver.ret = true;
        Game.Run(1);
        Assert.Equal(driver.IKPoints.leftHand.position, driver.animator.GetIKPosition(AvatarIKGoal.LeftHand));
    }

    /// <summary>
    /// With no throttle, the police speed rises within 10 frames. By frame 110 the police car is
    /// more than 10 units ahead in z, and by frame 210 its speed is between 0 and 20.
    /// </summary>
    [Fact]
    public void PoliceClosesInPassesAndMatchesSpeed() {
        Game.Race();
        PoliceCar police = Game.Police;
        float speed = police.speed;
        Game.Run(10);
        Assert.True(police.speed > speed);
        Game.Run(100);
        Assert.True(police.transform.position.z > Game.Car.transform.position.z + 10);
        Game.Run(100);
        Assert.InRange(police.speed, 0, 20);
    }

    /// <summary>
    /// Moving the player's car to x -4.5 should, 20 frames later, send the police to roadId 1,
    /// heading for x -1.5.
    /// </summary>
    [Fact]
    public void PoliceTakesTheLaneWhoseRayHitsFarthest() {
        Game.Race();
        Game.Car.transform.position = new Vector3(-4.5f, 0, 0);
        Game.Run(20);
        Assert.Equal(1, Game.Police.roadId);
        Assert.Equal(-1.5f, Game.Police.gotoRoad);
    }

    /// <summary>
    /// The block is a box collider because the stub raycast sees only enabled box colliders whose
    /// layer is in the mask; it stands 5 units past roadWay[3]. With both cars at 40 and the police
    /// 20 units ahead, the police should be at 20 to 30 after 25 frames and stay on roadId 0.
    /// </summary>
    [Fact]
    public void PoliceAheadBrakesForALaneBlockedNearbyAndKeepsItsLaneChoice() {
        Game.Race();
        Game.Run(10);
        PoliceCar police = Game.Police;
        GameObject block = new GameObject("block");
        block.layer = Scenes.PlayerLayer;
        block.AddComponent<BoxCollider>();
        block.transform.position = GamePlay.Instance.roadWay[3].position + new Vector3(0, 0, 5);
        Game.Car.speed = 40;
        Game.Press("btnThrottleG");
        police.transform.position = new Vector3(-1.5f, 0, 20);
        police.speed = 40;
        Game.Run(25);
        Assert.InRange(police.speed, 20, 30);
        Assert.Equal(0, police.roadId);
    }
}
