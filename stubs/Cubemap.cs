// Stand-in for UnityEngine.Cubemap: a reflection texture, never drawn.
namespace UnityEngine {
    public class Cubemap : Texture {
    }
}
