// Stand-in for UnityEngine.Input: the device's tilt, which the host sets.
namespace UnityEngine {
    public static class Input {
        public static Vector3 acceleration { get; set; }
    }
}
