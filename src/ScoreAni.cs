using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A score pop-up: the text shows, rises and then hides.
/// </summary>
public class ScoreAni : MonoBehaviour {
    public Text text;
    public float rise = 60f;
    public float time = 1f;
    Vector3 start;

    void Awake() {
        start = transform.localPosition;
    }

    public void SetText(string str) {
        text.text = str;
        gameObject.SetActive(true);
        StartCoroutine(Rise());
    }

    IEnumerator Rise() {
        for (float t = 0; t < time; t += Time.deltaTime) {
            transform.localPosition = start + Vector3.up * (rise * t / time);
            yield return null;
        }
        transform.localPosition = start;
        gameObject.SetActive(false);
    }
}
