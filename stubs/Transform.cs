// Stand-in for UnityEngine.Transform: position and rotation in a parent-child tree.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class Transform : Component {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        Vector3 euler;

        /// <summary>Setting it keeps the world position, as in the engine.</summary>
        public Transform parent {
            get => parentTransform;
            set => SetParent(value, true);
        }

        public void SetParent(Transform value, bool worldPositionStays) {
            Vector3 p = position;
            Quaternion r = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
            if (worldPositionStays) {
                position = p;
                rotation = r;
            }
        }

        public Vector3 position {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 localEulerAngles {
            // Returns the last value set here, not one read from localRotation, so it goes stale
            // after Rotate or a rotation set, unlike Unity.
            get => euler;
            set {
                euler = value;
                localRotation = Quaternion.Euler(value.x, value.y, value.z);
            }
        }

        public Vector3 right => rotation * Vector3.right;

        public void Translate(Vector3 translation) {
            position += rotation * translation;
        }

        public void Rotate(Vector3 axis, float angle) {
            localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        }
    }
}
