using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "not enough coins" popup; its buttons watch an ad for coins or close it.
/// </summary>
public class MessageWindow : MonoBehaviour {
    public static MessageWindow Instance;

    public Image tanchang;
    public Button btnWatch;
    public Button btnClose;
    Action callback;
    IGetCoinsUpdate coinsUpdate;

    void Awake() {
        Instance = this;
        btnWatch.onClick.AddListener(() => GameContext.gameContext.WatchVedio(AdGetType.GetCoinInGrage, callback, coinsUpdate));
        btnClose.onClick.AddListener(Hide);
    }

    public void ShowMessageTangKuang(Action callback, IGetCoinsUpdate coinsUpdate) {
        this.callback = callback;
        this.coinsUpdate = coinsUpdate;
        tanchang.gameObject.SetActive(true);
    }

    public void Hide() {
        tanchang.gameObject.SetActive(false);
    }
}
