// Stand-in for the image-effects asset's UnityStandardAssets.ImageEffects.BlurOptimized: a camera blur, not drawn.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects {
    public class BlurOptimized : MonoBehaviour {
    }
}
