using System.Collections;
using UnityEngine;

/// The gems of the four chapters, three kinds in each, each kind in three sizes.
public enum GEM_TYPE
{
    GEM_1A, GEM_1B, GEM_1C, GEM_2A, GEM_2B, GEM_2C, GEM_3A, GEM_3B, GEM_3C,
    GEM_4A, GEM_4B, GEM_4C, GEM_5A, GEM_5B, GEM_5C, GEM_6A, GEM_6B, GEM_6C,
    GEM_7A, GEM_7B, GEM_7C, GEM_8A, GEM_8B, GEM_8C, GEM_9A, GEM_9B, GEM_9C,
    GEM_10A, GEM_10B, GEM_10C, GEM_11A, GEM_11B, GEM_11C, GEM_12A, GEM_12B, GEM_12C
}

public class GemScript : MonoBehaviour
{
    public GEM_TYPE gemType;

    // the int is the delay, in seconds, after which the gem's animation stops
    public void DisableAnimation(int delay)
    {
        StartCoroutine(DisableAnimationCoroutine(delay));
    }

    // the int is the delay, in seconds, after which the gem is no more drawn
    public void DisableRenderer(int delay)
    {
        StartCoroutine(DisableRendererCoroutine(delay));
    }

    private IEnumerator DisableAnimationCoroutine(int delay)
    {
        yield return new WaitForSeconds(delay);
        animation.enabled = false;
    }

    private IEnumerator DisableRendererCoroutine(int delay)
    {
        yield return new WaitForSeconds(delay);
        renderer.enabled = false;
    }
}
