// Stand-in for UnityEngine.Coroutine: a running IEnumerator and the time it waits for.
using System.Collections;

namespace UnityEngine {
    public class Coroutine {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame = -1;
    }
}
