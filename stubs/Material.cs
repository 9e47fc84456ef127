// Stand-in for UnityEngine.Material: it keeps its textures by property name; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine {
    public class Material : Object {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetTexture(string name, Texture value) => textures[name] = value;
        public Texture GetTexture(string name) => textures.TryGetValue(name, out Texture t) ? t : null;
    }
}
