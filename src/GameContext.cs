using System;
using UnityEngine;

/// <summary>
/// Game-wide objects kept across scene loads: the car prefabs and the rewarded ads.
/// </summary>
public class GameContext : MonoBehaviour {
    public static GameContext gameContext;

    public LineCarControl[] prefabs;
    public bool isTest;
    public int adCoins = 200;

    void Awake() {
        gameContext = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Shows a rewarded ad; only an ad watched to the end adds the coins.
    /// </summary>
    public void WatchVedio(AdGetType type, Action callback, IGetCoinsUpdate coinsUpdate) {
        RewardedAds.Show(finished => {
            if (!finished) {
                return;
            }
            PlayerManager.Instance.Coins += adCoins;
            callback?.Invoke();
            coinsUpdate.UpdateCoins(true);
        });
    }
}
