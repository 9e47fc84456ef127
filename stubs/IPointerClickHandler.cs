// Stand-in for UnityEngine.EventSystems.IPointerClickHandler.
namespace UnityEngine.EventSystems {
    public interface IPointerClickHandler {
        void OnPointerClick(PointerEventData eventData);
    }
}
