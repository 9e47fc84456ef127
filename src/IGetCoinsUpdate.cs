/// <summary>
/// A screen that shows the coin count and refreshes it when coins arrive.
/// </summary>
public interface IGetCoinsUpdate {
    void UpdateCoins(bool showParticel);
}
