using UnityEngine;

/// <summary>
/// Moves its UI element back and forth while it is enabled.
/// </summary>
public class UIMoveAni : MonoBehaviour {
    public Vector3 move = new Vector3(0, 10, 0);
    public float speed = 10f;
    Vector3 rest;

    void Awake() {
        rest = transform.localPosition;
    }

    void Update() {
        transform.localPosition = rest + move * Mathf.Sin(Time.time * speed);
    }
}
