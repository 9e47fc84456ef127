/*
 * Drives the start menu by clicks: choosing and unlocking maps and weathers, the mode page,
 * rewarded ads, the coin popup and the way into a race. btnMap1 and btnLocked1 select Map(0) and
 * Map(1).
 */
using UnityEngine;
using Xunit;

public class MenuTests {
    MapInfo Map(int i) => MapManager.Instance.mapList[i];

    [Fact]
    public void MapModeAndPlayLoadTheRace() {
        Game.Menu();
        Game.Click("btnMap1");
        Assert.Same(Map(0), MapManager.Instance.currentMap);
        // Unlocking map 1 leaves 200 coins, removes its lock button and moves imgMapbg under
        // btnMap1. By frame 30 the Down object is gone.
        Game.Click("btnLocked1");
        Assert.Same(Map(1), MapManager.Instance.currentMap);
        Assert.False(Map(1).Locked);
        Assert.Equal("200", Game.Text("txtPlayerCoin"));
        Assert.Null(Game.Find("btnLocked1"));
        Assert.Equal(Game.Find("btnMap1").transform, Game.Find("imgMapbg").transform.parent);
        Game.Run(30);
        Assert.Null(Game.Find("Down"));

        // The mode page shows 0 for type 2. btnType2 sets the map to Timer, and Play reaches
        // GamePanel within 40 frames.
        Game.Click("btnNext");
        Assert.Equal("MODE SELECTION", Game.Text("txtBiaoTi"));
        Assert.Equal("0", Game.Text("txtTypeScore2"));
        Game.Click("btnType2");
        Assert.Equal(ModeType.Timer, Map(1).type);
        Assert.Equal(Game.Find("btnType2").transform, Game.Find("imgMapbg2").transform.parent);
        Game.Click("btnBack");
        Assert.NotNull(Game.Find("btnMap0"));
        Game.Click("btnNext");
        Game.Click("btnPlay");
        Game.Run(40);
        Assert.NotNull(Game.Find("GamePanel"));
        Assert.Equal(ModeType.Timer, GameMgr.Instance.GameController.mode);
    }

    /// <summary>
    /// The stub RewardedAds reports a watched ad at once, so the coins arrive within the click. The
    /// weather unlock then takes 600 down to 100, a price of 500; the balance before the ad could
    /// not pay it, so the popup opened.
    /// </summary>
    [Fact]
    public void RewardedAdsGiveCoinsFromTheMenuAndThePopup() {
        Game.Menu();
        Game.Click("btnGetFree");
        Assert.Equal("1200", Game.Text("txtPlayerCoin"));
        Game.Click("btnLocked1");
        Game.Click("btnWeatherLocked2");
        Assert.NotNull(Game.Find("tanchang"));
        Game.Click("btnWatch");
        Assert.Null(Game.Find("tanchang"));
        Assert.Equal("600", Game.Text("txtPlayerCoin"));
        Game.Click("btnWeatherLocked2");
        Assert.Equal(Weather.Fog, Map(1).weaher);
        Assert.Equal("100", Game.Text("txtPlayerCoin"));
        Assert.Equal(Game.Find("btnWeather2").transform.position, Game.Find("imgWeatherbg").transform.position);
        // Back from the map page leads to CarsPanel.
        Game.Click("btnBack");
        Assert.NotNull(Game.Find("CarsPanel"));
        Assert.Null(Game.Find("MapPanel"));
    }

    /// <summary>
    /// At 299 coins neither map 1 nor the locked weather unlocks, nothing is charged and Map(0)
    /// stays on Sun, even after btnWeather1 is clicked.
    /// </summary>
    [Fact]
    public void TooFewCoinsOpenThePopupAndUnlockNothing() {
        Game.Menu();
        PlayerManager.Instance.Coins = 299;
        Game.Click("btnLocked1");
        Game.Click("btnWeatherLocked1");
        Assert.True(Map(1).Locked);
        Assert.True(Map(0).Nightfall_Locked);
        Assert.Equal(Weather.Sun, Map(0).weaher);
        Assert.Equal(299, PlayerManager.Instance.Coins);
        Game.Click("btnWeather1");
        Assert.Equal(Weather.Sun, Map(0).weaher);
        Game.Click("btnClose");
        Assert.Null(Game.Find("tanchang"));
    }

    /// <summary>
    /// With Sun locked as well as Nightfall, map 0 has no usable weather when the menu starts, so
    /// Next is not interactable and clicking it keeps the map page. Next works once
    /// btnWeatherLocked1 unlocks Nightfall and selects it.
    /// </summary>
    [Fact]
    public void NextWaitsForAWeatherWhileAllAreLocked() {
        Game.Reset();
        MapManager.Instance.mapList[0].Sun_Locked = true;
        Scenes.StartMenu();
        Assert.False(Game.Find("btnNext").GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.Null(Game.Find("imgWeatherbg"));
        Game.Click("btnNext");
        Assert.Equal("MAP SELECTION", Game.Text("txtBiaoTi"));
        Game.Click("btnWeatherLocked1");
        Assert.Equal(Weather.Nightfall, Map(0).weaher);
        Assert.NotNull(Game.Find("imgWeatherbg"));
        Game.Click("btnNext");
        Assert.Equal("MODE SELECTION", Game.Text("txtBiaoTi"));
    }
}
