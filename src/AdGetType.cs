/// <summary>
/// The kinds of rewarded-ad requests; only the garage coin reward exists.
/// </summary>
public enum AdGetType {
    GetCoinInGrage
}
