using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Reports pointer down and up on its object, with the object.
/// </summary>
public class EventTriggerListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    public Action<GameObject> onDown;
    public Action<GameObject> onUp;

    public void OnPointerDown(PointerEventData eventData) {
        onDown?.Invoke(gameObject);
    }

    public void OnPointerUp(PointerEventData eventData) {
        onUp?.Invoke(gameObject);
    }
}
