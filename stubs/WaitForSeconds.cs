// Stand-in for UnityEngine.WaitForSeconds: a coroutine wait on scaled time.
namespace UnityEngine {
    public class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }
}
