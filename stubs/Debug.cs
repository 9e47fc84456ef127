// Stand-in for UnityEngine.Debug: the editor's debug lines are not drawn.
namespace UnityEngine {
    public static class Debug {
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) {
        }
    }
}
