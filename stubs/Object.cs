// Stand-in for UnityEngine.Object: the base of engine objects, with Instantiate, Destroy and the finds.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        public virtual string name { get; set; }
        internal bool destroyed;

        /// <summary>
        /// This stub has no == overload, so a destroyed object is not == null and only this
        /// conversion shows it as gone, unlike Unity.
        /// </summary>
        public static implicit operator bool(Object exists) {
            return !ReferenceEquals(exists, null) && !exists.destroyed;
        }

        public static T Instantiate<T>(T original) where T : Object {
            return Host.Clone(original, null, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object {
            return Host.Clone(original, parent, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            T copy = Host.Clone(original, null, position);
            Host.RootOf(copy).transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj) {
            Host.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target) {
            Host.RootOf(target).kept = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object {
            return Host.components.OfType<T>()
                .Where(c => (c as Component).gameObject.activeInHierarchy).ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object {
            return FindObjectsOfType<T>().FirstOrDefault();
        }
    }
}
