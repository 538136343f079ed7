/*
 * Runs the same two-callback loop as jelly_effect with a wider stretch. Start and bht widen x to
 * 1.16 with y at 1, and bht2 sets x to 1 and y to 1.1. Each 1.3-second linear tween names the
 * other method as oncomplete.
 */
using UnityEngine;

public class jelly_effect2 : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.16f, "y", 1f, "time", 1.3f, "easetype", iTween.EaseType.linear, "oncomplete", "bht2", "oncompletetarget", gameObject));
    }

    void bht()
    {

        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.16f, "y", 1f, "time", 1.3f, "easetype", iTween.EaseType.linear, "oncomplete", "bht2", "oncompletetarget", gameObject));
    }

    void bht2()
    {

        iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1.1f, "time", 1.3f, "easetype", iTween.EaseType.linear, "oncomplete", "bht", "oncompletetarget", gameObject));
    }
}
