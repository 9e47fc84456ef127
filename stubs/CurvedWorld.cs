// Stand-in for the curved-world asset's CurvedWorld: a renderer effect, not drawn; it holds its controller.
using UnityEngine;

public class CurvedWorld : MonoBehaviour {
    public CurvedWorld_Controller curvedWorld_Controller;
}
