using UnityEngine;

/// <summary>
/// Holds the player's car once GamePlay has spawned it.
/// </summary>
public class SpawnParent : MonoBehaviour {
    public GameObject play;
}
