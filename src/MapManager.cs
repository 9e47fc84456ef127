using System.Collections.Generic;

/// <summary>
/// The two maps: map 0 is open, map 1 has to be bought. currentMap is the one chosen.
/// </summary>
public class MapManager {
    public static MapManager Instance = new MapManager();

    public List<MapInfo> mapList = new List<MapInfo> {
        new MapInfo { Id = 0 },
        new MapInfo { Id = 1, Locked = true, Price = 800 }
    };
    public MapInfo currentMap;

    public MapManager() {
        currentMap = mapList[0];
    }
}
