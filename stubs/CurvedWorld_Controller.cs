// Stand-in for the curved-world asset's controller: the point the world bends around; nothing is drawn.
using UnityEngine;

public class CurvedWorld_Controller : MonoBehaviour {
    public Transform pivotPoint;
}
