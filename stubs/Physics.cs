// Stand-in for UnityEngine.Physics: rays against the active box colliders of the masked layers.
using System;
using System.Linq;

namespace UnityEngine {
    public static class Physics {
        /// <summary>
        /// Only box colliders count here, and a ray that starts inside a box hits it at distance 0,
        /// unlike Unity, which skips that collider.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
            hitInfo = default;
            float best = maxDistance;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>().Where(b => b.enabled && (layerMask & 1 << b.gameObject.layer) != 0)) {
                float[] lo = { box.min.x, box.min.y, box.min.z }, hi = { box.max.x, box.max.y, box.max.z };
                float near = 0, far = best;
                for (int i = 0; i < 3 && near <= far; i++) {
                    if (d[i] == 0) {
                        if (o[i] < lo[i] || o[i] > hi[i]) {
                            far = -1;
                        }
                        continue;
                    }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far) {
                    best = near;
                    hitInfo = new RaycastHit { distance = near, point = origin + direction * near, collider = box };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
