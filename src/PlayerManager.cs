/// <summary>
/// The player's coins, games played and best score of each mode.
/// </summary>
public class PlayerManager {
    public static PlayerManager Instance = new PlayerManager();

    public int PlayGameNum = 1;
    public int Coins = 1000;
    public int Score0, Score1, Score2;

    /// <summary>
    /// Spends the price and says true only when there are enough coins.
    /// </summary>
    public bool GetCoins(int price) {
        if (Coins < price) {
            return false;
        }
        Coins -= price;
        return true;
    }
}
