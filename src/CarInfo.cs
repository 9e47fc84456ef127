/// <summary>
/// A car of the garage; id indexes GameContext.prefabs.
/// </summary>
public class CarInfo {
    public int id;
}
