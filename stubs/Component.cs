// Stand-in for UnityEngine.Component: a part that sits on a GameObject.
using System;

namespace UnityEngine {
    public class Component : Object {
        [NonSerialized] public GameObject gameObject;

        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag) {
            return gameObject.CompareTag(tag);
        }
    }
}
