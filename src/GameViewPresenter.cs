/*
 * Wires the race screen's driving controls to input and game controller calls. Hold buttons
 * (steering, brakes, throttles and btnFull) get an EventTriggerListener in Awake whose press and
 * release both go to BtnAlways. BtnAlways picks the action by GameObject name and passes true on
 * press and false on release. Horn, pause and camera are plain clicks. SetGAS swaps between
 * separate brake/throttle buttons and a single combined one for two control layouts. Pause
 * disables the scene's audio before handing control to AppManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameViewPresenter : PanelBase<GameViewPresenter> {
    public Button btnJietu;
    public Button btnSteerLeft;
    public Button btnSteerRight;
    public Button btnFull;
    public Button btnBrakeW;
    public Button btnThrottleW;
    public Button btnBrakeG_gas;
    public Button btnBrakeG;
    public Button btnThrottleG;
    public Button btnThrottleA;
    public Button btnBrakeA;
    public Button btnBrakeA_gas;
    public Button btnHorn;
    public Button btnCamera;
    public Button btnPause;
    public Image imgFull;
    public GameObject jieTuObj;

    protected override void Awake() {
        base.Awake();
        AddEventAlways(btnSteerLeft);
        AddEventAlways(btnSteerRight);
        AddEventAlways(btnFull);
        AddEventAlways(btnBrakeW);
        AddEventAlways(btnThrottleW);

        AddEventAlways(btnBrakeG);
        AddEventAlways(btnBrakeG_gas);
        AddEventAlways(btnThrottleG);
        AddEventAlways(btnThrottleA);

        AddEventAlways(btnBrakeA_gas);
        AddEventAlways(btnBrakeA);

        RegisterBtn(btnHorn, OnBtnHornClick);
        RegisterBtn(btnPause, OnBtnPauseClick);
        RegisterBtn(btnCamera, OnBtnCameraClick);
    }

    private void Start() {
        if (GameContext.gameContext.isTest) {
            // The button is wired only when GameContext reports isTest; otherwise it is hidden so
            // it cannot be pressed.
            RegisterBtn(btnJietu, OnBtnJietuClick);
        } else {
            btnJietu.gameObject.SetActive(false);
        }
    }

    private void OnBtnJietuClick() {
        var obj = Instantiate(jieTuObj,UIGameObject.transform);
        // Created under the UI root, then detached so it sits at the scene root while keeping its
        // world placement.
        obj.transform.parent = null;
    }

    private void OnBtnHornClick() {
        GameMgr.Instance.GameController.CarHorn();
    }

    private void OnBtnPauseClick() {
        UIGameObject.SetActive(false);
        SoundManager.Instance.PlayAudio("ButtonClick");

        HidePanel();
        // Every AudioSource found is disabled except SoundManager's button source, so click sounds
        // still play while paused.
        var audioSources = FindObjectsOfType<AudioSource>();
        foreach (var item in audioSources) {
            if (item == SoundManager.Instance.btnAudioSource) {
                item.enabled = true;
            } else {
                item.enabled = false;
            }

        }
        // The pause panel is shown through the callback handed to GamePause rather than directly
        // here.
        AppManager.GamePause(PanelBase<PauseViewPresenter>.Instance.ShowPanel);
    }
    private void OnBtnCameraClick() {
        SoundManager.Instance.PlayAudio("ButtonClick");
        GameMgr.Instance.GameController.SetCameraParent();
    }

    /// <summary>
    /// Press and release share one handler pair, so a held button reports true until it is
    /// released.
    /// </summary>
    private void AddEventAlways(Button btn) {
        EventTriggerListener et = btn.gameObject.AddComponent<EventTriggerListener>();
        et.onDown = OnDownAlways;
        et.onUp = OnUpAlways;
    }
    private void AddEventDown(Button btn) {
        EventTriggerListener et = btn.gameObject.AddComponent<EventTriggerListener>();
        et.onDown = OnDownOnly;
    }

    public void UpdateImgFull(float f) {
        // Input is on a 0..10 scale: 5 gives fillAmount 0.5 and 10 fills the image.
        imgFull.fillAmount = f * 0.1f;
    }

    /// <summary>
    /// Layout 0 toggles the G buttons and layout 1 the A buttons. When gas is true only the
    /// combined brake button shows and the separate pair is hidden; false does the reverse. Other
    /// values of i change nothing.
    /// </summary>
    public void SetGAS(int i, bool gas) {

        switch (i) {
            case 0:
                if (gas) {
                    btnBrakeG_gas.gameObject.SetActive(true);
                    btnBrakeG.gameObject.SetActive(false);
                    btnThrottleG.gameObject.SetActive(false);
                } else {
                    btnBrakeG_gas.gameObject.SetActive(false);
                    btnBrakeG.gameObject.SetActive(true);
                    btnThrottleG.gameObject.SetActive(true);
                }

                break;
            case 1:
                if (gas) {
                    btnBrakeA_gas.gameObject.SetActive(true);
                    btnThrottleA.gameObject.SetActive(false);
                    btnBrakeA.gameObject.SetActive(false);
                } else {
                    btnBrakeA_gas.gameObject.SetActive(false);
                    btnThrottleA.gameObject.SetActive(true);
                    btnBrakeA.gameObject.SetActive(true);
                }
                break;
            default:
                break;
        }

    }


    private void UseFull(bool flag) {
        // The flag is stored on the controller before CarFull is called with the same value.
        GameMgr.Instance.GameController.useFull = flag;
        GameMgr.Instance.GameController.CarFull(flag);
    }
    public void ShowPanel() {
        UIGameObject.SetActive(true);
    }
    public void HidePanel() {
        UIGameObject.SetActive(false);
    }

    /// <summary>
    /// Dispatch is by GameObject name, so renaming a button in the scene silently drops its action.
    /// Every brake variant maps to Brake and every throttle variant to Accel.
    /// </summary>
    private void BtnAlways(GameObject go, bool pressed) {
        switch (go.name) {
            case "btnSteerLeft":
                InputSystem.Instance.left = pressed;
                break;
            case "btnSteerRight":
                InputSystem.Instance.right = pressed;
                break;
            case "btnBrakeW":                
                InputSystem.Instance.Brake(pressed);
                break;
            case "btnBrakeG":
                InputSystem.Instance.Brake(pressed);
                break;
            case "btnBrakeG_gas":
                InputSystem.Instance.Brake(pressed);
                break;
            case "btnBrakeA_gas":
                InputSystem.Instance.Brake(pressed);
                break;
            case "btnBrakeA":
                InputSystem.Instance.Brake(pressed);
                break;
            case "btnThrottleG":
                InputSystem.Instance.Accel(pressed);
                break;
            case "btnThrottleW":
                InputSystem.Instance.Accel(pressed);
                break;
            case "btnThrottleA":
                InputSystem.Instance.Accel(pressed);
                break;
            case "btnFull":
                UseFull(pressed);
                break;
            default:
                break;
        }
    }

    private void OnUpAlways(GameObject go) {
        BtnAlways(go, false);
    }
    private void OnDownAlways(GameObject go) {
        BtnAlways(go, true);
    }
    private void OnDownOnly(GameObject go) {
        switch (go.name) {
            default:
                break;
        }
    }
}
