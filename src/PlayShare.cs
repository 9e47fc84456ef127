using UnityEngine;

/// <summary>
/// The car body's paint, which reflects the scene's cubemap.
/// </summary>
public class PlayShare : MonoBehaviour {
    public Material bodyMaterial;

    public void SetCubeMap(Cubemap cubeMap) {
        bodyMaterial.SetTexture("_Cube", cubeMap);
    }
}
