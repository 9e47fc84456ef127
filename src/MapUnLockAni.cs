using System.Collections;
using UnityEngine;

/// <summary>
/// A bought map's unlock: the upper part grows to its open height and the lower part goes away.
/// </summary>
public class MapUnLockAni : MonoBehaviour {
    public RectTransform UpRectTransform;
    public RectTransform DownRectTransform;
    public float time = 0.5f;

    public void Show() {
        StartCoroutine(Play());
    }

    IEnumerator Play() {
        float from = UpRectTransform.sizeDelta.y;
        for (float t = 0; t < time; t += Time.deltaTime) {
            UpRectTransform.sizeDelta = new Vector2(UpRectTransform.sizeDelta.x, Mathf.Lerp(from, 33.3f, t / time));
            yield return null;
        }
        UpRectTransform.sizeDelta = new Vector2(UpRectTransform.sizeDelta.x, 33.3f);
        DownRectTransform.gameObject.SetActive(false);
    }
}
