/*
 * Makes an image pulse between minAlpha and maxAlpha without end, each fade taking fadeSpeed
 * seconds and then holding for that end's delay. FadeImage snaps to minAlpha at once and fades in
 * after startDelay. FadeImage2 waits startDelay, snaps to maxAlpha and fades out first.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Glow : MonoBehaviour
{
    public Image img;
    public float fadeSpeed;
    public float minAlpha;
    public float maxAlpha;
    public bool startAtMinAlpha;
    public float startDelay;
    public float minAlphaDelay;
    public float maxAlphaDelay;

    private void Start()
    {
        if (startAtMinAlpha == false)
        {
            StartCoroutine("FadeImage");
        }
        else
        {
            StartCoroutine("FadeImage2");
        }

    }

    public IEnumerator FadeImage()
    {
        img.canvasRenderer.SetAlpha(minAlpha);
        yield return new WaitForSeconds(startDelay);

        while (true)
        {
            FadeIn();
            // Each wait covers the fade plus the hold; for example, fadeSpeed 1 and maxAlphaDelay
            // 0.5 wait 1.5 seconds before fading out.
            yield return new WaitForSeconds(fadeSpeed + maxAlphaDelay);
            FadeOut();
            yield return new WaitForSeconds(fadeSpeed + minAlphaDelay);
        }
    }

    public IEnumerator FadeImage2()
    {
        yield return new WaitForSeconds(startDelay);
        img.canvasRenderer.SetAlpha(maxAlpha);

        while (true)
        {
            FadeOut();
            yield return new WaitForSeconds(fadeSpeed + minAlphaDelay);
            FadeIn();
            yield return new WaitForSeconds(fadeSpeed + maxAlphaDelay);

        }

    }
    public void FadeIn()
    {
        img.CrossFadeAlpha(maxAlpha, fadeSpeed, false);

    }
    public void FadeOut()
    {
        img.CrossFadeAlpha(minAlpha, fadeSpeed, false);
    }
}
