// Stand-in for the rewarded-ad service: no ad is fetched; the ad counts as shown and watched to the end.
using System;

public static class RewardedAds {
    public static void Show(Action<bool> finished) {
        finished(true);
    }
}
