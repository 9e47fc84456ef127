using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// An on-screen wheel turned by dragging; it turns back to the centre once released.
/// </summary>
public class SteeringWheel : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler {
    public float maxAngle = 200f;
    public float releaseSpeed = 400f;
    float angle;
    bool held;

    public float GetClampedValue() {
        return angle / maxAngle;
    }

    public void OnPointerDown(PointerEventData eventData) {
        held = true;
    }

    public void OnDrag(PointerEventData eventData) {
        held = true;
        angle = Mathf.Clamp(angle + eventData.delta.x, -maxAngle, maxAngle);
    }

    public void OnPointerUp(PointerEventData eventData) {
        held = false;
    }

    void Update() {
        if (!held) {
            angle = Mathf.MoveTowards(angle, 0, releaseSpeed * Time.deltaTime);
        }
        transform.localEulerAngles = new Vector3(0, 0, -angle);
    }
}
