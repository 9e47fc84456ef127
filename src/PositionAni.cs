using UnityEngine;

/// <summary>
/// Slides its element in from offset below its rest position.
/// </summary>
public class PositionAni : MonoBehaviour {
    public Vector3 offset = new Vector3(0, -200, 0);
    public float time = 0.3f;
    Vector3 rest;

    public void Init() {
        rest = transform.localPosition;
    }

    public void Show() {
        UIAnimation.Instance.TransfromPosition(transform, rest + offset, rest, time, 0);
    }
}
