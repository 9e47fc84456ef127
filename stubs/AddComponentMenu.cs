// Stand-in for UnityEngine.AddComponentMenu: the editor's menu path for a script.
using System;

namespace UnityEngine {
    public class AddComponentMenu : Attribute {
        public AddComponentMenu(string menuName) {
        }
    }
}
