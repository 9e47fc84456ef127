/*
 * Builds the menu and race scenes in code; Build is handed to Host as the scene builder before
 * each load. The first build also makes the objects kept across loads: the sound manager and a
 * GameContext holding the one car prefab. Later builds skip them once GameContext.gameContext is
 * set. Each builder creates objects, adds components and assigns the scripts' fields directly.
 * This gives the game's scripts the references they expect, and Program's commands can find each
 * object by its name. UI elements take x positions from a shared counter, so each has its own
 * spot.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The host's scene files: builds the menu ("Menu") and the race ("GamePlay") from code, each
/// object named after the field that points at it, with blank placeholder clips and images.
/// </summary>
public static class Scenes {
    /// <summary>
    /// The player car's layer; the police car's ray mask is built from it as 1 &lt;&lt; 8.
    /// </summary>
    public const int PlayerLayer = 8;
    public const int ZoneLayer = 9;
    /// <summary>
    /// This counter is shared by every build and never reset, so the first UI element sits at x 10,
    /// the next at 20, and later scenes continue the sequence.
    /// </summary>
    static int slot;

    /// <summary>Starts the game in the menu, opened at the map step as the cars panel's "go on" does.</summary>
    public static void StartMenu() {
        // The builder must be set before the load, so that Host.LoadScene builds this scene
        // through Build.
        Host.SceneBuilder = Build;
        Host.LoadScene("Menu");
        // One frame is stepped before MapViewPresenter.Instance is touched, so the newly built
        // objects get a frame of their own first.
        Host.Step();
        MapViewPresenter.Instance.ShowPanel();
        MapViewPresenter.Instance.ShowScene(true);
    }

    /// <summary>Starts straight in the race scene, with the map chosen so far.</summary>
    public static void StartRace() {
        Host.SceneBuilder = Build;
        Host.LoadScene("GamePlay");
        Host.Step();
    }

    static void Build(string scene) {
        // GameContext's Awake sets the static and keeps its object across loads, so the kept
        // objects are built only on the first scene load.
        if (!GameContext.gameContext) {
            BuildKept();
        }
        if (scene == "Menu") {
            BuildMenu();
        } else {
            BuildRace();
        }
    }

    /// <summary>
    /// SetParent with worldPositionStays false makes x and z local to the parent; a null parent
    /// leaves the object at the scene root.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float z = 0) {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, 0, z);
        return go;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component {
        return Obj(name, parent).AddComponent<T>();
    }

    /// <summary>A UI element; each gets a spot of its own, so that no button lies over another.</summary>
    static T UI<T>(string name, Transform parent, bool active = true) where T : Component {
        // The RectTransform is given at creation, as UI components need, together with the
        // requested component.
        GameObject go = new GameObject(name, typeof(RectTransform), typeof(T));
        go.transform.SetParent(parent, false);
        // Pre-increment, so the first element lands at x 10, not 0.
        go.transform.localPosition = new Vector3(++slot * 10, 0, 0);
        // Inactive elements are still fully wired; GetComponent finds components on an inactive
        // object.
        go.SetActive(active);
        return go.GetComponent<T>();
    }

    static Button Btn(string name, Transform parent) => UI<Button>(name, parent);
    static Text Txt(string name, Transform parent) => UI<Text>(name, parent);
    static Image Img(string name, Transform parent, bool active = true) => UI<Image>(name, parent, active);
    static GameObject Panel(string name, Transform parent, bool active = true) => UI<RectTransform>(name, parent, active).gameObject;
    /// <summary>
    /// One second of mono audio: 44100 samples at 44100 Hz, not streamed.
    /// </summary>
    static AudioClip Clip(string name) => AudioClip.Create(name, 44100, 1, 44100, false);

    /// <summary>
    /// Creates an inactive black image with its ColorAni; ColorAni.Show later activates it and
    /// moves the alpha from from to to.
    /// </summary>
    static ColorAni Fade(string name, Transform parent, float from, float to) {
        Image image = Img(name, parent, false);
        ColorAni ani = image.gameObject.AddComponent<ColorAni>();
        ani.image = image;
        ani.fromAlpha = from;
        ani.toAlpha = to;
        // Starting at the from alpha means the first frame of a shown fade matches the fade's
        // start.
        image.color = new Color(0, 0, 0, from);
        return ani;
    }

    static void BuildKept() {
        SoundManager sound = Add<SoundManager>("SoundManager");
        // Button sounds and background music get separate sources on the same object, so one does
        // not cut off the other.
        sound.btnAudioSource = sound.gameObject.AddComponent<AudioSource>();
        sound.bgmAudioSource = sound.gameObject.AddComponent<AudioSource>();
        // The clips are named for lookup by name; GameController's horn plays "horn".
        sound.clips = new[] { "ButtonClick", "buy", "FreeCoins", "horn", "gear", "BGM2" }.Select(Clip).ToArray();
        GameContext context = Add<GameContext>("GameContext");
        // The only prefab sits at index 0, which a fresh CarInfo's id (0) points at.
        context.prefabs = new[] { BuildCar() };
    }

    static LineCarControl BuildCar() {
        GameObject car = Obj("Car");
        // The Player tag and layer 8 are what the police car's ray mask selects.
        car.tag = "Player";
        car.layer = PlayerLayer;
        // The collider is 2 wide, 1.5 high and 4.5 long.
        car.AddComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4.5f);
        LineCarControl control = car.AddComponent<LineCarControl>();
        control.lineCarAudio = car.AddComponent<LineCarAudio>();
        control.lineCarAudio.source = car.AddComponent<AudioSource>();
        control.lineCarAudio.m_AudioClip = Clip("engine");
        car.AddComponent<PlayShare>().bodyMaterial = new Material();
        HandAniController hand = Add<HandAniController>("driver", car.transform);
        hand.animator = hand.gameObject.AddComponent<Animator>();
        hand.carController = control;
        // IK targets are placed relative to the car: hands at x ±0.4, z 0.5; feet at x ±0.3, z 1.
        hand.IKPoints = new HandAniController.IKPointsClass {
            leftHand = Obj("leftHand", car.transform, -0.4f, 0.5f).transform,
            rightHand = Obj("rightHand", car.transform, 0.4f, 0.5f).transform,
            leftFoot = Obj("leftFoot", car.transform, -0.3f, 1).transform,
            rightFoot = Obj("rightFoot", car.transform, 0.3f, 1).transform
        };
        control.handAniController = hand;
        // The finished car goes to Host.MakeAsset before it is stored as the prefab.
        Host.MakeAsset(car);
        return control;
    }

    static void BuildMenu() {
        Transform canvas = Panel("Canvas", null).transform;
        Add<UIAnimation>("UIAnimation");
        CarsViewPresenter cars = Add<CarsViewPresenter>("CarsView", canvas);
        // The garage panel starts active; the map panel below starts hidden until StartMenu calls
        // ShowPanel.
        cars.UIGameObject = Panel("CarsPanel", cars.transform);

        MapViewPresenter map = Add<MapViewPresenter>("MapView", canvas);
        map.UIGameObject = Panel("MapPanel", map.transform, false);
        Transform p = map.UIGameObject.transform;
        map.txtBiaoTi = Txt("txtBiaoTi", p);
        map.txtPlayerCoin = Txt("txtPlayerCoin", p);
        map.btnBack = Btn("btnBack", p);
        map.btnGetFree = Btn("btnGetFree", p);

        // The map and weather choices are children of imgScene, the first step of the map panel.
        map.imgScene = Img("imgScene", p);
        Transform s = map.imgScene.transform;
        map.btnMap0 = Btn("btnMap0", s);
        map.btnMap1 = Btn("btnMap1", s);
        map.imgMapbg = Img("imgMapbg", s);
        map.btnLocked0 = MapLock(map.btnMap0, "btnLocked0");
        map.btnLocked1 = MapLock(map.btnMap1, "btnLocked1");
        // Both arrays are indexed by map id: entry 0 belongs to map 0, entry 1 to map 1.
        map.btnLockeds = new[] { map.btnLocked0, map.btnLocked1 };
        map.txtMapPricesCoin = new[] { Txt("txtMapPriceCoin0", map.btnLocked0.transform), Txt("txtMapPriceCoin1", map.btnLocked1.transform) };
        map.btnWeather0 = Btn("btnWeather0", s);
        map.btnWeather1 = Btn("btnWeather1", s);
        map.btnWeather2 = Btn("btnWeather2", s);
        // The out argument writes the price text straight into the presenter's field.
        map.btnWeatherLocked0 = WeatherLock(map.btnWeather0, "btnWeatherLocked0", out map.txtWeatherPrice0);
        map.btnWeatherLocked1 = WeatherLock(map.btnWeather1, "btnWeatherLocked1", out map.txtWeatherPrice1);
        map.btnWeatherLocked2 = WeatherLock(map.btnWeather2, "btnWeatherLocked2", out map.txtWeatherPrice2);
        map.imgWeatherbg = Img("imgWeatherbg", s);
        map.btnNext = Btn("btnNext", s);
        map.btnNext.gameObject.AddComponent<PositionAni>();

        // imgType holds the mode choice and starts hidden, behind the map step.
        map.imgType = Img("imgType", p, false);
        Transform t = map.imgType.transform;
        map.btnType0 = Btn("btnType0", t);
        map.btnType1 = Btn("btnType1", t);
        map.btnType2 = Btn("btnType2", t);
        map.btnType3 = Btn("btnType3", t);
        map.imgMapbg2 = Img("imgMapbg2", t);
        map.txtTypeScores = new[] { Txt("txtTypeScore0", t), Txt("txtTypeScore1", t), Txt("txtTypeScore2", t) };
        map.btnPlay = Btn("btnPlay", t);
        map.btnPlay.gameObject.AddComponent<PositionAni>();

        // The presenter keeps only the transform of the object carrying BlurOptimized.
        map.sceneCamera = Add<BlurOptimized>("sceneCamera").transform;
        map.carContatiner = Obj("carContatiner");
        map.load = Panel("load", canvas, false);
        // This fade goes from alpha 0 to 1, darkening the menu.
        map.colorAni = Fade("colorAni", canvas, 0, 1);

        MessageWindow message = Add<MessageWindow>("MessageWindow", canvas);
        // The popup image starts hidden; ShowMessageTangKuang activates it.
        message.tanchang = Img("tanchang", message.transform, false);
        message.btnWatch = Btn("btnWatch", message.tanchang.transform);
        message.btnClose = Btn("btnClose", message.tanchang.transform);
    }

    /// <summary>
    /// Adds the unlock animation with its Up and Down parts to the map button. It returns a lock
    /// button that is also a child of that map button, at its own slot position.
    /// </summary>
    static Button MapLock(Button map, string name) {
        MapUnLockAni ani = map.gameObject.AddComponent<MapUnLockAni>();
        ani.UpRectTransform = UI<RectTransform>("Up", map.transform);
        ani.DownRectTransform = UI<RectTransform>("Down", map.transform);
        return Btn(name, map.transform);
    }

    /// <summary>The lock lies right over its weather button, so it takes the clicks while shown.</summary>
    static Button WeatherLock(Button weather, string name, out Text price) {
        // The lock is a sibling of the weather button, moved onto that button's local position;
        // the slot counter still advances when it is made.
        Button lockButton = Btn(name, weather.transform.parent);
        lockButton.transform.localPosition = weather.transform.localPosition;
        // The price text takes the lock name's last character: "btnWeatherLocked1" gives
        // "txtWeatherPrice1".
        price = Txt("txtWeatherPrice" + name[name.Length - 1], lockButton.transform);
        return lockButton;
    }

    static void BuildRace() {
        Transform canvas = Panel("Canvas", null).transform;
        CurvedWorld curved = Add<CurvedWorld>("CurvedWorld");
        curved.curvedWorld_Controller = curved.gameObject.AddComponent<CurvedWorld_Controller>();

        GamePlay play = Add<GamePlay>("GamePlay");
        // GamePlay sits at x 1.5, which shifts everything parented under it.
        play.transform.position = new Vector3(1.5f, 0, 0);
        play.spawnParent = Add<SpawnParent>("spawnParent", play.transform);
        play.CameraFollow3 = Obj("CameraFollow3", play.transform).transform;
        play.TirggerScoreCar = Obj("TirggerScoreCar", play.transform);
        play.roads = Obj("roads", play.transform).transform;
        // Four lane markers sit at local x -6, -3, 0 and 3 under roads. Because GamePlay is at x
        // 1.5, they land at world x -4.5, -1.5, 1.5 and 4.5. GameController treats the first and
        // last as the road edges.
        play.roadWay = new[] { -6f, -3f, 0f, 3f }.Select((x, i) => Obj("roadWay" + i, play.roads, x).transform).ToArray();
        play.cubeMap = new Cubemap();

        PoliceCar police = Add<PoliceCar>("PoliceCar");
        // The police car starts at world x -1.5 (the second lane's x) and 60 units back along z.
        police.transform.position = new Vector3(-1.5f, 0, -60);
        police.body = Obj("body", police.transform).transform;
        police.Wheel1 = Obj("Wheel1", police.body).transform;
        police.Wheel2 = Obj("Wheel2", police.body).transform;
        police.BlueLight = Obj("BlueLight", police.body).transform;
        police.RedLight = Obj("RedLight", police.body).transform;
        // Four ray points are created, all at the police car's origin.
        police.rayPoint = Enumerable.Range(0, 4).Select(i => Obj("rayPoint" + i, police.transform).transform).ToArray();
        // The police car shares GamePlay's lane array, so both use the same four markers.
        police.roadWays = play.roadWay;
        police.speed = 60;
        police.angle = 15;
        police.angleSpeed = 5;
        police.audio = police.gameObject.AddComponent<AudioSource>();
        police.audio.clip = Clip("siren");
        // The mask has only bit 8 set (256), so the police car's rays consider the player layer
        // alone.
        police.lm = 1 << PlayerLayer;

        // The trigger box is centred at x 1.5, z 300, and is 20 wide, 5 high and 100 long. It
        // covers z 250 to 350 and x -8.5 to 11.5.
        GameObject zone = Obj("AddTime", null, 1.5f, 300);
        zone.layer = ZoneLayer;
        BoxCollider box = zone.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(20, 5, 100);
        zone.AddComponent<AddTime>();

        GameViewPresenter view = Add<GameViewPresenter>("GameView", canvas);
        view.UIGameObject = Panel("GamePanel", view.transform);
        Transform g = view.UIGameObject.transform;
        view.btnJietu = Btn("btnJietu", g);
        view.btnFull = Btn("btnFull", g);
        view.btnHorn = Btn("btnHorn", g);
        view.btnCamera = Btn("btnCamera", g);
        view.btnPause = Btn("btnPause", g);
        view.imgFull = Img("imgFull", g);
        // This panel is made at the root rather than under the canvas and goes to Host.MakeAsset,
        // like the car.
        view.jieTuObj = Panel("jieTuObj", null);
        Host.MakeAsset(view.jieTuObj);

        InputSystem input = Add<InputSystem>("InputSystem");
        // The three panels match the control layouts from Program: gControll for tilt (0),
        // aControll for arrows (1) and wControll for the wheel (2).
        input.gControll = Panel("gControll", g);
        view.btnBrakeG = Btn("btnBrakeG", input.gControll.transform);
        view.btnThrottleG = Btn("btnThrottleG", input.gControll.transform);
        view.btnBrakeG_gas = Btn("btnBrakeG_gas", input.gControll.transform);
        input.aControll = Panel("aControll", g);
        view.btnSteerLeft = Btn("btnSteerLeft", input.aControll.transform);
        view.btnSteerRight = Btn("btnSteerRight", input.aControll.transform);
        view.btnThrottleA = Btn("btnThrottleA", input.aControll.transform);
        view.btnBrakeA = Btn("btnBrakeA", input.aControll.transform);
        view.btnBrakeA_gas = Btn("btnBrakeA_gas", input.aControll.transform);
        input.wControll = Panel("wControll", g);
        // Its name is the one Program's drag command looks up.
        input.steeringWheel = UI<SteeringWheel>("steeringWheel", input.wControll.transform);
        view.btnBrakeW = Btn("btnBrakeW", input.wControll.transform);
        view.btnThrottleW = Btn("btnThrottleW", input.wControll.transform);

        GameInfoViewPresenter info = Add<GameInfoViewPresenter>("GameInfoView", canvas);
        info.UIGameObject = Panel("InfoPanel", info.transform);
        Transform h = info.UIGameObject.transform;
        info.txtCurrentSpeed = Txt("txtCurrentSpeed", h);
        info.txtScore = Txt("txtScore", h);
        info.txtCurrentGear = Txt("txtCurrentGear", h);
        info.txtDistance = Txt("txtDistance", h);
        info.imgSpeed = Img("imgSpeed", h);
        info.imgIndic = Img("imgIndic", h);
        info.imgTimeBg = Img("imgTimeBg", h);
        // GameController sets this image's fill to the time left over the race time.
        info.imgTime = Img("imgTime", info.imgTimeBg.transform);
        info.txtTime = Txt("txtTime", info.imgTimeBg.transform);
        info.uiMoveAni = info.imgTime.gameObject.AddComponent<UIMoveAni>();
        // The move animation is added but left disabled.
        info.uiMoveAni.enabled = false;
        // Starts hidden; GameController shows it only above the high-speed threshold.
        info.imgHighSpeed = Img("imgHighSpeed", h, false);
        info.txtHighSpeed = Txt("txtHighSpeed", info.imgHighSpeed.transform);
        info.imgErrorRoad = Img("imgErrorRoad", h);
        info.txtErrorRoadTime = Txt("txtErrorRoadTime", info.imgErrorRoad.transform);
        info.imgOverTake = Img("imgOverTake", h);
        info.txtCombo = Txt("txtCombo", info.imgOverTake.transform);
        info.imgComboTime = Img("imgComboTime", info.imgOverTake.transform);
        // Two popups, one per side; GameController picks the side by whether the overtaken police
        // car is right of the player.
        info.LeftScoreAni = ScorePopup("LeftScoreAni", h);
        info.RightScoreAni = ScorePopup("RightScoreAni", h);

        PauseViewPresenter pause = Add<PauseViewPresenter>("PauseView", canvas);
        pause.UIGameObject = Panel("PausePanel", pause.transform, false);
        pause.btnResume = Btn("btnResume", pause.UIGameObject.transform);
        // The pause fade runs the other way, from alpha 1 to 0.
        pause.pauseAni = Fade("pauseAni", canvas, 1, 0);
        pause.reminder = BuildReminder();

        FristTs tip = Add<FristTs>("FristTs", canvas);
        tip.btnOk = Btn("btnOk", tip.transform);
    }

    /// <summary>
    /// Adds the ScoreAni before deactivating the text, so the popup starts hidden with its
    /// animation already attached.
    /// </summary>
    static ScoreAni ScorePopup(string name, Transform parent) {
        Text text = Txt(name, parent);
        ScoreAni ani = text.gameObject.AddComponent<ScoreAni>();
        ani.text = text;
        text.gameObject.SetActive(false);
        return ani;
    }

    static FristReminder BuildReminder() {
        // The reminder is a root-level UI object with no parent and goes to Host.MakeAsset once
        // its two steps are wired.
        FristReminder reminder = UI<FristReminder>("FristReminder", null);
        reminder.imgReminderInput = Img("imgReminderInput", reminder.transform);
        reminder.btnInputOk = Btn("btnInputOk", reminder.imgReminderInput.transform);
        reminder.imgReminderControl = Img("imgReminderControl", reminder.transform);
        reminder.btnControlOk = Btn("btnControlOk", reminder.imgReminderControl.transform);
        Host.MakeAsset(reminder.gameObject);
        return reminder;
    }
}
