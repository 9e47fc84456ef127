// Stand-in for the PreviewLabs.PlayerPrefs asset: a small key-value store kept in memory.
using System.Collections.Generic;

namespace PreviewLabs {
    public static class PlayerPrefs {
        static readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public static bool GetBool(string key) => bools.TryGetValue(key, out bool v) && v;
        public static void SetBool(string key, bool value) => bools[key] = value;
    }
}
