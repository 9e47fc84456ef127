// Stand-in for UnityEngine.MonoBehaviour: a script that the frame loop sends its messages to.
using System;
using System.Collections;

namespace UnityEngine {
    public class MonoBehaviour : Behaviour {
        [NonSerialized] internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(c);
            Host.Step(c);
            return c;
        }
    }
}
