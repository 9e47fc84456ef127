using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Base of the UI panels: one instance each, reached through Instance, with its UI root in
/// UIGameObject.
/// </summary>
public class PanelBase<T> : MonoBehaviour where T : PanelBase<T> {
    public static T Instance;
    public GameObject UIGameObject;

    protected virtual void Awake() {
        Instance = (T)this;
    }

    protected void RegisterBtn(Button btn, UnityAction action) {
        btn.onClick.AddListener(action);
    }

    protected void RegisterBtn(Button btn, UnityAction<int> action, int i) {
        btn.onClick.AddListener(() => action(i));
    }
}
