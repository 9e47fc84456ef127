using UnityEngine;

/// <summary>
/// The player's car on the straight road: throttle, brake and coasting set the speed, steer moves
/// it across the lanes, and five gears shift through the driver's animation.
/// </summary>
public class LineCarControl : MonoBehaviour {
    public float speed;
    public float steerInput;
    public bool isMoto;
    public bool changeGearing;
    public bool full;
    public float Revs;
    public float maxSpeed = 120f;
    public float fullMaxSpeed = 160f;
    public float accel = 20f;
    public float brake = 40f;
    public float drag = 5f;
    public float sideSpeed = 6f;
    public LineCarAudio lineCarAudio;
    public HandAniController handAniController;
    public CurvedWorld my_CurvedWorld_Controller;
    int gear = 1;
    bool shifting;

    void Start() {
        lineCarAudio.OnGearChange(gear, true);
    }

    public void Move(float steer, float accelInput, int handBrake) {
        float dt = Time.deltaTime;
        steerInput = steer;
        if (handBrake > 0) {
            speed -= brake * dt;
        } else if (accelInput > 0) {
            speed += accel * accelInput * dt;
        } else {
            speed -= drag * dt;
        }
        speed = Mathf.Clamp(speed, 0, full ? fullMaxSpeed : maxSpeed);
        // Sideways movement grows with speed up to 10, so a standing car doesn't slide.
        transform.position += new Vector3(steer * sideSpeed * Mathf.Min(speed, 10f) / 10f, 0, speed) * dt;
        UpdateGear();
    }

    void UpdateGear() {
        float span = maxSpeed / 5;
        if (changeGearing) {
            changeGearing = false;
            shifting = false;
            gear++;
            lineCarAudio.OnGearChange(gear, true);
        } else if (gear > 1 && speed < (gear - 1) * span) {
            gear--;
            lineCarAudio.OnGearChange(gear, false);
        }
        Revs = Mathf.Clamp01((speed - (gear - 1) * span) / span);
        if (Revs >= 1 && gear < 5 && !shifting) {
            shifting = true;
            handAniController.ChangeGear();
        }
    }

    public float ULerp(float from, float to, float value) {
        return (1.0f - value) * from + value * to;
    }

    /// <summary>
    /// Skid marks and tyre smoke are renderer effects; there is nothing to draw here.
    /// </summary>
    public void OnBrakeSkid(bool skid) {
    }
}
