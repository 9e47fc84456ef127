// Stand-in for UnityEngine.Time: the frame clock that Host.Step advances.
namespace UnityEngine {
    public static class Time {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }
}
