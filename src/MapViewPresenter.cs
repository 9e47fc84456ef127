/*
 * Runs the map and mode selection menu shown before a race. Awake binds each button to a handler
 * with its index. Handlers write the chosen map, weather and mode into
 * MapManager.Instance.currentMap, spend coins through PlayerManager to unlock maps or weathers,
 * and then refresh the highlights whose parent or position marks the current choice. The panel has
 * a map-and-weather page and a mode page, toggled through imgScene and imgType; Next moves to the
 * mode page and Back steps back. Start must run before ShowScene or ShowType animate, since it
 * caches the rest positions they slide to.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityStandardAssets.ImageEffects;
public class MapViewPresenter : PanelBase<MapViewPresenter>, IGetCoinsUpdate {

    #region UI
    //场景
    public Button btnMap0;
    public Button btnMap1;
    /// <summary>
    /// Rest local positions cached in Start and used as the end point of the slide-in animation.
    /// </summary>
    private Vector3 btnMap0RctPos;
    private Vector3 btnMap1RctPos;
    private Vector3 btnMap2RctPos;
    private Vector3 btnMap3RctPos;

    //模式
    public Button btnType0;
    public Button btnType1;
    public Button btnType2;
    public Button btnType3;
    /// <summary>
    /// Rest positions of the four mode buttons, filled in Start for the slide-in in ShowType.
    /// </summary>
    private Vector3 btnType0RctPos;
    private Vector3 btnType1RctPos;
    private Vector3 btnType2RctPos;
    private Vector3 btnType3RctPos;

    public Button btnPlay;
    public Button btnNext;
    public Button btnBack;

    public Button btnLocked0;
    public Button btnLocked1;

    public Button btnGetFree;
    public Button[] btnLockeds;

    public Button btnWeather0;
    public Button btnWeather1;
    public Button btnWeather2;
    public Button btnWeatherLocked0;
    public Button btnWeatherLocked1;
    public Button btnWeatherLocked2;
    public Image imgScene;
    public Image imgType;
    public Image imgMapbg;
    public Image imgMapbg2;
    public Image imgWeatherbg;
    public Text txtBiaoTi;
    public Text txtPlayerCoin;
    public Text txtWeatherPrice0;
    public Text txtWeatherPrice1;
    public Text txtWeatherPrice2;
    public Text[] txtMapPricesCoin;
    public Text[] txtTypeScores;
    public Transform sceneCamera;
    public GameObject carContatiner;
    public GameObject load;
    /// <summary>
    /// Entrance animations taken from the Next and Play buttons in Start; ShowScene and ShowType
    /// play them.
    /// </summary>
    private PositionAni positionAni;
    private PositionAni positionPlayAni;
    public ColorAni colorAni;
    #endregion
    protected override void Awake() {
        base.Awake();
        // The trailing integer is passed to the handler, so it is the map, mode or weather index
        // that the handler switches on.
        RegisterBtn(btnMap0, SelectedMap, 0);
        RegisterBtn(btnMap1, SelectedMap, 1);

        RegisterBtn(btnType0, SelectedType, 0);
        RegisterBtn(btnType1, SelectedType, 1);
        RegisterBtn(btnType2, SelectedType, 2);
        RegisterBtn(btnType3, SelectedType, 3);

        RegisterBtn(btnPlay, OnBtnPlayClick);

        RegisterBtn(btnNext, OnBtnNextClick);
        RegisterBtn(btnBack, OnBtnBackClick);

        RegisterBtn(btnLocked0, UnLockedMap, 0);
        RegisterBtn(btnLocked1, UnLockedMap, 1);
        
        RegisterBtn(btnWeather0, OnBtnWeatherClick, 0);
        RegisterBtn(btnWeather1, OnBtnWeatherClick, 1);
        RegisterBtn(btnWeather2, OnBtnWeatherClick, 2);
        RegisterBtn(btnWeatherLocked0, OnBtnWeatherLockedClick, 0);
        RegisterBtn(btnWeatherLocked1, OnBtnWeatherLockedClick, 1);
        RegisterBtn(btnWeatherLocked2, OnBtnWeatherLockedClick, 2);

        RegisterBtn(btnGetFree, OnBtnGetFreeClick);

    }
    private void Start() {
        btnMap0RctPos = btnMap0.transform.localPosition;
        btnMap1RctPos = btnMap1.transform.localPosition;

        btnType0RctPos = btnType0.transform.localPosition;
        btnType1RctPos = btnType1.transform.localPosition;
        btnType2RctPos = btnType2.transform.localPosition;
        btnType3RctPos = btnType3.transform.localPosition;

        positionAni = btnNext.GetComponent<PositionAni>();
        positionAni.Init();

        positionPlayAni = btnPlay.GetComponent<PositionAni>();
        positionPlayAni.Init();

        // Lock overlays and prices are set here once, from each map's Locked flag.
        UpdateMapinfo();

    }




    private void OnBtnGetFreeClick() {
        SoundManager.Instance.PlayAudio("ButtonClick");
        // The panel itself is passed along, the same way it is passed to MessageWindow when coins
        // run short.
        GameContext.gameContext.WatchVedio(AdGetType.GetCoinInGrage, null, this);
    }


    private void OnBtnPlayClick() {
        SoundManager.Instance.PlayAudio("ButtonClick");
        // Disabling these components stops further clicks on them during the fade. LoadGame runs
        // inside the callback given to colorAni.Show, with Load as its own callback.
        btnGetFree.enabled = false;
        btnBack.enabled = false;
        colorAni.Show(() => {
            AppManager.LoadGame(Load);
        });
    }

    private void OnBtnNextClick() {
        SoundManager.Instance.PlayAudio("ButtonClick");
        ShowType(true);
    }

    private void OnBtnBackClick() {
        SoundManager.Instance.PlayAudio("ButtonClick");
        // On the mode page Back returns to the map page; on the map page it leaves the menu for
        // the cars panel.
        if (imgType.gameObject.activeSelf) {
            txtBiaoTi.text = "MAP SELECTION";
            imgScene.gameObject.SetActive(true);
            imgType.gameObject.SetActive(false);
        } else {
            HidePanel();
            PanelBase<CarsViewPresenter>.Instance.ShowPanel();
        }
    }

    private void OnBtnWeatherClick(int i) {
        SoundManager.Instance.PlayAudio("ButtonClick");
        // The index is cast straight to Weather, and the highlight moves onto the matching button.
        MapManager.Instance.currentMap.weaher = (Weather)i;
        switch (i) {
            case 0:
                imgWeatherbg.transform.position = btnWeather0.transform.position;
                break;
            case 1:
                imgWeatherbg.transform.position = btnWeather1.transform.position;
                break;
            case 2:
                imgWeatherbg.transform.position = btnWeather2.transform.position;
                break;
            default:
                break;
        }

    }

    private void OnBtnWeatherLockedClick(int i) {
        SoundManager.Instance.PlayAudio("ButtonClick");
        switch (i) {
            case 0:
                // Each case unlocks one weather only when GetCoins returns true for its price: it
                // clears the lock, makes that weather current, moves the highlight and re-enables
                // Next. Otherwise MessageWindow is shown. Indices 0, 1 and 2 are Sun, Nightfall
                // and Fog.
                if (PlayerManager.Instance.GetCoins(MapManager.Instance.currentMap.Sun_Price)) {
                    MapManager.Instance.currentMap.Sun_Locked = false;
                    MapManager.Instance.currentMap.weaher = Weather.Sun;
                    imgWeatherbg.transform.position = btnWeather0.transform.position;
                    btnNext.interactable = true;
                    UpdateMapSunNightFogInfo();
                } else {
                    MessageWindow.Instance.ShowMessageTangKuang(null, this);
                }
                break;
            case 1:
                if (PlayerManager.Instance.GetCoins(MapManager.Instance.currentMap.Nightfall_Price)) {
                    MapManager.Instance.currentMap.Nightfall_Locked = false;
                    MapManager.Instance.currentMap.weaher = Weather.Nightfall;
                    imgWeatherbg.transform.position = btnWeather1.transform.position;
                    btnNext.interactable = true;
                    UpdateMapSunNightFogInfo();
                } else {
                    MessageWindow.Instance.ShowMessageTangKuang(null, this);
                }
                break;
            case 2:
                if (PlayerManager.Instance.GetCoins(MapManager.Instance.currentMap.Fog_Price)) {
                    MapManager.Instance.currentMap.Fog_Locked = false;
                    MapManager.Instance.currentMap.weaher = Weather.Fog;
                    imgWeatherbg.transform.position = btnWeather2.transform.position;
                    btnNext.interactable = true;
                    UpdateMapSunNightFogInfo();
                } else {
                    MessageWindow.Instance.ShowMessageTangKuang(null, this);
                }
                break;
            default:
                break;
        }

        // The coins text is refreshed whatever the outcome, including an index outside 0..2.
        txtPlayerCoin.text = PlayerManager.Instance.Coins.ToString();
    }

    private void UnLockedMap(int i) {
        SoundManager.Instance.PlayAudio("ButtonClick");
        // btnLockeds is indexed like mapList, so a purchase hides the lock of the same map and
        // plays the MapUnLockAni found on that lock's parent.
        if (PlayerManager.Instance.GetCoins(MapManager.Instance.mapList[i].Price)) {
            MapManager.Instance.currentMap = MapManager.Instance.mapList[i];
            MapManager.Instance.currentMap.Locked = false;
            btnLockeds[i].transform.gameObject.SetActive(false);
            btnLockeds[i].transform.parent.gameObject.GetComponent<MapUnLockAni>().Show();
            UpdateCoins(false);
            UpdateMapbg();
            SoundManager.Instance.PlayAudio("buy");
        } else {
            MessageWindow.Instance.ShowMessageTangKuang(null, this);
        }

    }
    private void SelectedMap(int i) {
        SoundManager.Instance.PlayAudio("ButtonClick");
        // A locked map cannot be selected; the click only plays the sound.
        if (MapManager.Instance.mapList[i].Locked) {

        } else {
            MapManager.Instance.currentMap = MapManager.Instance.mapList[i];
            UpdateMapbg();
        }
    }

    private void UpdateMapbg() {
        // The highlight is reparented to the button of map Id 0 or 1 and centred on it. Any other
        // Id leaves its parent unchanged but still resets its local position.
        switch (MapManager.Instance.currentMap.Id) {
            case 0:
                imgMapbg.transform.parent = btnMap0.transform;
                break;
            case 1:
                imgMapbg.transform.parent = btnMap1.transform;
                break;
            default:
                break;
        }
        imgMapbg.transform.localPosition = Vector3.zero;

        UpdateMapSunNightFogInfo();
    }
    private void UpdateMapSunNightFogInfo() {
        // With all three weathers locked nothing is selectable, so the highlight is hidden and
        // Next is disabled; one unlocked weather is enough to allow the mode page.
        if (MapManager.Instance.currentMap.Sun_Locked
            && MapManager.Instance.currentMap.Nightfall_Locked
            && MapManager.Instance.currentMap.Fog_Locked) {
            imgWeatherbg.gameObject.SetActive(false);
            btnNext.interactable = false;
        } else {
            btnNext.interactable = true;
        }
        // A locked weather shows its price and lock button. An unlocked weather that is also
        // current shows the highlight at that slot's lock button position.
        if (MapManager.Instance.currentMap.Sun_Locked == true) {
            txtWeatherPrice0.text = MapManager.Instance.currentMap.Sun_Price.ToString();
            btnWeatherLocked0.gameObject.SetActive(true);
        } else {
            btnWeatherLocked0.gameObject.SetActive(false);
            if (MapManager.Instance.currentMap.weaher == Weather.Sun) {
                imgWeatherbg.gameObject.SetActive(true);
                imgWeatherbg.transform.position = btnWeatherLocked0.transform.position;
            }
        }
        if (MapManager.Instance.currentMap.Nightfall_Locked == true) {
            txtWeatherPrice1.text = MapManager.Instance.currentMap.Nightfall_Price.ToString();
            btnWeatherLocked1.gameObject.SetActive(true);
        } else {
            btnWeatherLocked1.gameObject.SetActive(false);
            if (MapManager.Instance.currentMap.weaher == Weather.Nightfall) {
                imgWeatherbg.gameObject.SetActive(true);
                imgWeatherbg.transform.position = btnWeatherLocked1.transform.position;
            }
        }
        if (MapManager.Instance.currentMap.Fog_Locked == true) {
            txtWeatherPrice2.text = MapManager.Instance.currentMap.Fog_Price.ToString();
            btnWeatherLocked2.gameObject.SetActive(true);
        } else {
            btnWeatherLocked2.gameObject.SetActive(false);
            if (MapManager.Instance.currentMap.weaher == Weather.Fog) {
                imgWeatherbg.gameObject.SetActive(true);
                imgWeatherbg.transform.position = btnWeatherLocked2.transform.position;
            }
        }
    }
    private void UpdateMapbg2() {
        // Same scheme as UpdateMapbg, keyed on the current mode: One, Two, Timer and No map to
        // btnType0 through btnType3.
        switch (MapManager.Instance.currentMap.type) {
            case ModeType.One:
                imgMapbg2.transform.parent = btnType0.transform;
                break;
            case ModeType.Two:
                imgMapbg2.transform.parent = btnType1.transform;
                break;
            case ModeType.Timer:
                imgMapbg2.transform.parent = btnType2.transform;
                break;
            case ModeType.No:
                imgMapbg2.transform.parent = btnType3.transform;
                break;
            default:
                break;
        }
        imgMapbg2.transform.localPosition = Vector3.zero;
    }

    private void SelectedType(int i) {
        SoundManager.Instance.PlayAudio("ButtonClick");
        // Button index to mode: 0 One, 1 Two, 2 Timer, 3 No. Other values keep the current mode
        // but still refresh the highlight.
        switch (i) {
            case 0:
                MapManager.Instance.currentMap.type = ModeType.One;
                break;
            case 1:
                MapManager.Instance.currentMap.type = ModeType.Two;
                break;
            case 2:
                MapManager.Instance.currentMap.type = ModeType.Timer;
                break;
            case 3:
                MapManager.Instance.currentMap.type = ModeType.No;
                break;
            default:
                break;
        }
        UpdateMapbg2();
    }

    public void ShowPanel() {
        // Opening the menu blurs the scene camera and hides the cars panel; HidePanel undoes both.
        sceneCamera.gameObject.GetComponent<BlurOptimized>().enabled = true;
        UIGameObject.SetActive(true);
        PanelBase<CarsViewPresenter>.Instance.HidePanel();
    }
    public void HidePanel() {
        sceneCamera.gameObject.GetComponent<BlurOptimized>().enabled = false;
        UIGameObject.SetActive(false);
        PanelBase<CarsViewPresenter>.Instance.ShowPanel();
    }
    public void ShowScene(bool showAni) {
        txtBiaoTi.text = "MAP SELECTION";
        UpdateCoins(false);
        UpdateMapbg();
        imgScene.gameObject.SetActive(true);
        imgType.gameObject.SetActive(false);




        if (showAni) {
            // Buttons start half a screen width to the right of rest and slide back over 0.3
            // seconds. On a 1920 pixel screen offset.x is -960, so subtracting it adds 960 to x.
            // Screen.width / 2 is integer division, so a width of 1921 also gives 960.
            Vector3 offset = new Vector3(-Screen.width / 2, 0, 0);
            btnMap0.transform.localPosition = btnMap0RctPos - offset;
            btnMap1.transform.localPosition = btnMap1RctPos - offset;

            UIAnimation.Instance.TransfromPosition(btnMap0.transform, btnMap0.transform.localPosition, btnMap0RctPos, 0.3f, 0);
            UIAnimation.Instance.TransfromPosition(btnMap1.transform, btnMap1.transform.localPosition, btnMap1RctPos, 0.3f, 0.01f);
            positionAni.Show();
        }


        UpdateMapSunNightFogInfo();

    }
    public void ShowType(bool showAni) {

        // On the mode page, scores are refreshed and the mode highlight is placed before the page
        // becomes visible.
        txtBiaoTi.text = "MODE SELECTION";
        UpdateTextScore();

        UpdateMapbg2();
        imgType.gameObject.SetActive(true);
        imgScene.gameObject.SetActive(false);


        if (showAni) {
            Vector3 offset = new Vector3(-Screen.width / 2, 0, 0);
            btnType0.transform.localPosition = btnType0RctPos - offset;
            btnType1.transform.localPosition = btnType1RctPos - offset;
            btnType2.transform.localPosition = btnType2RctPos - offset;
            btnType3.transform.localPosition = btnType3RctPos - offset;
            // Same slide-in as ShowScene, staggered by start delays of 0, 0.01, 0.03 and 0.05
            // seconds.
            UIAnimation.Instance.TransfromPosition(btnType0.transform, btnType0.transform.localPosition, btnType0RctPos, 0.3f, 0);
            UIAnimation.Instance.TransfromPosition(btnType1.transform, btnType1.transform.localPosition, btnType1RctPos, 0.3f, 0.01f);
            UIAnimation.Instance.TransfromPosition(btnType2.transform, btnType2.transform.localPosition, btnType2RctPos, 0.3f, 0.03f);
            UIAnimation.Instance.TransfromPosition(btnType3.transform, btnType3.transform.localPosition, btnType3RctPos, 0.3f, 0.05f);
            positionPlayAni.Show();
        }
    }

    /// <summary>
    /// Here the flag only plays a sound. Any open MessageWindow popup is closed, so a coin change
    /// after a shortage message also dismisses that message.
    /// </summary>
    public void UpdateCoins(bool showParticel) {
        txtPlayerCoin.text = PlayerManager.Instance.Coins.ToString();
        if (showParticel) {
            SoundManager.Instance.PlayAudio("FreeCoins");
        }
        if (MessageWindow.Instance != null && MessageWindow.Instance.tanchang.gameObject.activeSelf) {
            MessageWindow.Instance.Hide();
        }
    }

    void UpdateTextScore() {
        // Only the first three mode buttons get a score, read from Score0, Score1 and Score2.
        txtTypeScores[0].text = PlayerManager.Instance.Score0.ToString();
        txtTypeScores[1].text = PlayerManager.Instance.Score1.ToString();
        txtTypeScores[2].text = PlayerManager.Instance.Score2.ToString();
    }
    private void Load() {
        // Passed to AppManager.LoadGame as its callback in OnBtnPlayClick.
        load.gameObject.SetActive(true);
    }


    private void UpdateMapinfo() {
        // btnLockeds and txtMapPricesCoin must have at least as many entries as mapList, since
        // both are read by the same index.
        for (int i = 0; i < MapManager.Instance.mapList.Count; i++) {
            if (MapManager.Instance.mapList[i].Locked) {
                btnLockeds[i].gameObject.SetActive(true);
                txtMapPricesCoin[i].text = MapManager.Instance.mapList[i].Price.ToString();
            } else {
                btnLockeds[i].gameObject.SetActive(false);
                // For maps already unlocked, the end state of the unlock animation is applied
                // directly without playing it: the upper rect height is set to 33.3 and the lower
                // rect is hidden.
                MapUnLockAni unLockAni = btnLockeds[i].transform.parent.GetComponent<MapUnLockAni>();
                unLockAni.UpRectTransform.sizeDelta = new Vector2(unLockAni.UpRectTransform.sizeDelta.x, 33.3f);
                unLockAni.DownRectTransform.gameObject.SetActive(false);
            }
        }
    }




}
