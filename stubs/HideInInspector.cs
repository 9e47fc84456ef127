// Stand-in for UnityEngine.HideInInspector: hides a field in the inspector.
using System;

namespace UnityEngine {
    public class HideInInspector : Attribute {
    }
}
