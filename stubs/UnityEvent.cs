// Stand-in for UnityEngine.Events.UnityEvent: a list of listeners.
using System.Collections.Generic;

namespace UnityEngine.Events {
    public class UnityEvent {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke() {
            foreach (UnityAction call in listeners.ToArray()) {
                call();
            }
        }
    }
}
