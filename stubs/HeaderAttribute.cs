// Stand-in for UnityEngine.HeaderAttribute: an inspector heading.
using System;

namespace UnityEngine {
    public class HeaderAttribute : Attribute {
        public HeaderAttribute(string header) {
        }
    }
}
