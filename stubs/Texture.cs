// Stand-in for UnityEngine.Texture: an image asset, never drawn.
namespace UnityEngine {
    public class Texture : Object {
    }
}
