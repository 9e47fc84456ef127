using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's settings: control layout (0 tilt, 1 arrows, 2 wheel) and auto-gas.
/// </summary>
public class SetManager {
    public static SetManager Instance = new SetManager();

    public List<AudioSource> audioList = new List<AudioSource>();
    public bool GAS;
    public int Controller;
}
