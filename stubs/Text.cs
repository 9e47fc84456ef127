// Stand-in for UnityEngine.UI.Text: its string; nothing is drawn.
namespace UnityEngine.UI {
    public class Text : MonoBehaviour {
        public string text = "";
    }
}
