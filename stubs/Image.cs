// Stand-in for UnityEngine.UI.Image: its fill and colour; nothing is drawn.
namespace UnityEngine.UI {
    public class Image : MonoBehaviour {
        public float fillAmount = 1;
        public Color color = Color.white;
    }
}
