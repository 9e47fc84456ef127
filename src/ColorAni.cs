using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Fades its image from one alpha to another (in, by default), on unscaled time so that it also
/// runs while the game is paused, then calls back.
/// </summary>
public class ColorAni : MonoBehaviour {
    public Image image;
    public float fromAlpha = 0f;
    public float toAlpha = 1f;
    public float time = 0.5f;

    public void Show(UnityAction done) {
        gameObject.SetActive(true);
        StartCoroutine(Fade(done));
    }

    IEnumerator Fade(UnityAction done) {
        Color c = image.color;
        for (float t = 0; t < time; t += Time.unscaledDeltaTime) {
            c.a = Mathf.Lerp(fromAlpha, toAlpha, t / time);
            image.color = c;
            yield return null;
        }
        c.a = toAlpha;
        image.color = c;
        done();
    }
}
