/*
 * Each enable sets the Text to opaque red, fades it out over fadeOutTime seconds and then
 * deactivates the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class fadeinFadeout : MonoBehaviour
{
    public float fadeOutTime;

    private Text text;

    void OnEnable()
    {
        text = GetComponent<Text>();

        text.color = new Color( 1, 0, 0, 1);

        FadeOut();
    }

    public void FadeOut()
    {
        StartCoroutine(FadeOutRoutine());
    }

    IEnumerator FadeOutRoutine()
    {
        Color originalColor = text.color;
        for (float t = 0.01f; t < fadeOutTime; t += Time.deltaTime)
        {
            // Halfway through, the color is (0.5, 0, 0, 0.5); with fadeOutTime at or under 0.01
            // the loop is skipped and the object turns off at once.
            text.color = Color.Lerp(originalColor, Color.clear, Mathf.Min(1, t / fadeOutTime));
            yield return null;
        }
        gameObject.SetActive(false);
    }
}
