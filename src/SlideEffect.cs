/*
 * Rotates the object about a named axis after a half-second delay, then removes this component,
 * and reports progress through a static flag shared by every instance. slideEffect clears the flag
 * before the delay. rotateDone sets it back and is named as the tween's onComplete callback.
 */
using UnityEngine;
using System.Collections;

public class SlideEffect : MonoBehaviour {

    private float angle;
    private float time;
    private float speed;
    private string axis;
	public static bool isSlideEffectDone = true;
	// Use this for initialization
	void Start () {
	
	}

    public SlideEffect(float angle, float time, float speed, string axis)
    {
        this.angle = angle;
        this.time = time;
        this.axis = axis;
        this.speed = speed;
    }
	IEnumerator slideEffect(float angle, float time, float speed, string axis)
	{
		isSlideEffectDone = false;
		yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(gameObject, iTween.Hash(axis, angle, "time", time, "speed", speed, "onComplete", "rotateDone", "onCompleteTarget", gameObject));
		yield return new WaitForSeconds(time);
		// Removal waits time seconds after the tween starts rather than waiting for rotateDone.
		Destroy (gameObject.GetComponent<SlideEffect> ());
	}
	public static void rotateDone ()
    {
        isSlideEffectDone = true;
    }

    ~SlideEffect()
    {
        angle = 0;
        speed = 0;
        time = 0;
        axis = null;
    }

	// Update is called once per frame
	void Update () {
	
	}
}
