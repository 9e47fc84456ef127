/// <summary>
/// A map with its price, its weathers' prices and locks, and the weather and mode chosen on it.
/// </summary>
public class MapInfo {
    public int Id;
    public bool Locked;
    public int Price;
    public bool Sun_Locked, Nightfall_Locked = true, Fog_Locked = true;
    public int Sun_Price, Nightfall_Price = 300, Fog_Price = 500;
    public Weather weaher;
    public ModeType type;
}
