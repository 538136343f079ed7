/*
 * Makes the attached tk2dSprite blink forever by hiding it for a random one to three seconds, then
 * showing it fully opaque for up to half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlinkEffect : MonoBehaviour
{
    private float time;

    void Start()
    {
        StartCoroutine(blinkEffect());
    }


    void Update()
    {

    }

    IEnumerator blinkEffect()
    {
        gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        time = Random.Range(1f, 3f);
        yield return new WaitForSeconds(time);

        gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        time = Random.Range(0f, 0.5f);
        yield return new WaitForSeconds(time);
        // Restarts the cycle as a new coroutine instead of looping inside this one.
        StartCoroutine(blinkEffect());
    }

}
