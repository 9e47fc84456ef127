// Stand-in for UnityEngine.BoxCollider: an axis-aligned box around the object's position.
namespace UnityEngine {
    public class BoxCollider : Collider {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 min => transform.position + center - size * 0.5f;
        internal Vector3 max => transform.position + center + size * 0.5f;

        internal bool Overlaps(BoxCollider o) {
            return min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y
                && min.z < o.max.z && o.min.z < max.z;
        }
    }
}
