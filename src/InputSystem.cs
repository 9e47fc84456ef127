/*
 * Turns tilt, arrow-button or steering-wheel input into steer, motor and handbrake values and
 * passes them to the player car's Move each physics step, or zeros until the game controller has
 * started. SwitchController picks one of three steering modes and shows its UI. With the GAS
 * setting on, the throttle stays at 1 and only braking cuts it; otherwise Accel sets it. The
 * component disables itself in Awake until something enables it.
 */
using UnityEngine;

public class InputSystem : MonoBehaviour
{

    public static InputSystem Instance;
    public InputType controllType;
    public LineCarControl lineCarControl;
    float motorInput, steerInput;
    int handBrake;
    [Header("Components")]
    public SteeringWheel steeringWheel;
    bool sWheelControl;
    public GameObject wControll, aControll, gControll;
    Vector3 curAc;

    public float GetAxisH;

    bool accelInput, arrowInput;
    [HideInInspector] public bool left, right;
    bool gas;
    [Header("Accelerometer")]
    public float accelSensibility = 10f;
    public float accelSmooth = 0.5f;
    public  void SwitchController(int i)
    {

        gas = SetManager.Instance.GAS;
		sWheelControl = false;
		arrowInput = false;
		accelInput = false;
		// Mode 0 is tilt, 1 arrow buttons, 2 steering wheel; any other value leaves all three
		// flags false, so Update stops changing steering.
		if (i == 0) {
			wControll.SetActive (false);
			aControll.SetActive (false);
			gControll.SetActive (true);
			accelInput = true;
			
		}
		if (i == 1) {
			wControll.SetActive (false);
			aControll.SetActive (true);
			gControll.SetActive (false);
			arrowInput = true;
			
		}
		if (i == 2) {
			wControll.SetActive (true);
			aControll.SetActive (false);
			gControll.SetActive (false);
			sWheelControl = true;
			
		}
        PanelBase<GameViewPresenter>.Instance.SetGAS(i, gas);
        if (gas)
        {
            motorInput = 1f;
        }
    }

    void Awake()
    {
        Instance = this;
        this.enabled = false;
    }

    void Start()
    {
        controllType = InputType.Mobile;
    }

    void Update()
    {
		if (accelInput) {
			// A gain of 5 means a tilt reading of 0.2 already gives full lock, e.g. 0.1 gives 0.5.
			steerInput = Input.acceleration.x * 5.0F;
			steerInput = Mathf.Clamp (steerInput, -1f, 1f);
			
			
		} else if (sWheelControl) {
			steerInput = steeringWheel.GetClampedValue ();
			
		} else if (arrowInput) {
			if (left) {
				steerInput -= Time.deltaTime *5;
				// Clamping to [-1,0] snaps a right turn straight to zero when left is pressed,
				// before steering builds to the left.
				steerInput = Mathf.Clamp (steerInput, -1f, 0f);
			}
			if (right) {
				steerInput += Time.deltaTime *5;
				steerInput = Mathf.Clamp (steerInput, 0f, 1f);
			}
			if (!left && !right) {
				// With neither button held, steering eases back toward centre.
				steerInput = Mathf.Lerp (steerInput, 0f, Time.deltaTime *5);
				
			}
			
		}
    }


    void FixedUpdate()
    {
		if (GameMgr.Instance.GameController.start) {
			lineCarControl.Move (steerInput, motorInput, handBrake);
		} else {
			lineCarControl.Move (0, 0, 0);
		}
    }

	public void  OverUpdate()
	{
		// Keeps throttle and handbrake but forces steering to zero.
		lineCarControl.Move (0, motorInput, handBrake);
	}

    public  void SteerRelease()
    {
        if (controllType == InputType.Mobile)
        {
            steerInput = 0;
        }
    }
    public void Brake(bool state)
    {
        if (state)
        {
            // In GAS mode braking also cuts the throttle, and releasing the brake restores it to
            // 1.
            if (gas)
            {
                motorInput = 0F;
            }
            handBrake = 1;
            lineCarControl.OnBrakeSkid(true);

        }
        else
        {
            handBrake = 0;
            lineCarControl.OnBrakeSkid(false);
            if (gas)
            {
                motorInput = 1F;
            }
        }
    }

    public void Accel(bool state)
    {
        // With GAS on the throttle is held by SwitchController and Brake, so Accel is ignored.
        if (!gas)
        {
            if (state)
            {
                motorInput = 1f;

            }
            else
            {

                motorInput = 0f;

            }
        }
    }
}
