// Stand-in for UnityEngine.GameObject: a named, tagged node that holds a transform and components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class GameObject : Object {
        public string tag = "Untagged";
        public int layer;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] components) {
            this.name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            Attach(transform, false);
            Host.objects.Add(this);
            foreach (Type t in components.Where(t => t != typeof(RectTransform))) {
                AddComponent(t);
            }
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) {
            active = value;
            if (value) {
                Host.AwakeAll();
            }
        }

        public Component AddComponent(Type type) {
            return Attach((Component)Activator.CreateInstance(type), true);
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        internal Component Attach(Component c, bool awake) {
            c.gameObject = this;
            components.Add(c);
            Host.components.Add(c);
            if (awake) {
                Host.Awake(c);
            }
            return c;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public bool CompareTag(string tag) {
            return this.tag == tag;
        }

        /// <summary>The active object of that name, as the host finds a button by its name.</summary>
        public static GameObject Find(string name) {
            return Host.objects.LastOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }
}
