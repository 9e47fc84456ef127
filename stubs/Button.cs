// Stand-in for UnityEngine.UI.Button: a click reaches onClick while it is active, enabled and interactable.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
    public class Button : MonoBehaviour, IPointerClickHandler {
        [NonSerialized] public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;

        public void OnPointerClick(PointerEventData eventData) {
            if (isActiveAndEnabled && interactable) {
                onClick.Invoke();
            }
        }
    }
}
