using System.Collections;
using UnityEngine;

/// <summary>
/// Slides UI elements between two local positions.
/// </summary>
public class UIAnimation : MonoBehaviour {
    public static UIAnimation Instance;

    void Awake() {
        Instance = this;
    }

    public void TransfromPosition(Transform target, Vector3 from, Vector3 to, float time, float delay) {
        StartCoroutine(Move(target, from, to, time, delay));
    }

    IEnumerator Move(Transform target, Vector3 from, Vector3 to, float time, float delay) {
        target.localPosition = from;
        yield return new WaitForSeconds(delay);
        for (float t = 0; t < time; t += Time.deltaTime) {
            target.localPosition = Vector3.Lerp(from, to, t / time);
            yield return null;
        }
        target.localPosition = to;
    }
}
