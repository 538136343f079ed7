/*
 * Squashes the object in an endless loop. Start stretches x to 1.1, then bht2 and bht call each
 * other through iTween's oncomplete, moving the 1.1 stretch between y and x every 1.3 seconds.
 */
using UnityEngine;

public class jelly_effect : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.1f, "y", 1f, "time", 1.3f, "easetype", iTween.EaseType.linear, "oncomplete", "bht2", "oncompletetarget", gameObject));
	}

	void bht () {
       
        iTween.ScaleTo(gameObject, iTween.Hash("x",1.1f, "y",1f, "time", 1.3f, "easetype", iTween.EaseType.linear, "oncomplete", "bht2", "oncompletetarget", gameObject));
	}

	void bht2 () {
     
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1.1f, "time", 1.3f, "easetype", iTween.EaseType.linear, "oncomplete", "bht", "oncompletetarget", gameObject));
	}
}
