// Stand-in for UnityEngine.EventSystems.PointerEventData: how far the pointer moved.
namespace UnityEngine.EventSystems {
    public class PointerEventData {
        public Vector2 delta;
    }
}
