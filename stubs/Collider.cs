// Stand-in for UnityEngine.Collider: the base of the colliders; a trigger reports overlaps.
namespace UnityEngine {
    public class Collider : Behaviour {
        public bool isTrigger;
    }
}
