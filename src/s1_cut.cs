/*
 * Runs a cutting animation with iTween. On start, f1 slides to x 0 and the cutter follows after a
 * 1.5 second delay. cut1 sweeps the cutter across, and its oncomplete callback, after1, swaps f1
 * out for f2. menuIn bounces the title and three buttons in one after another, and next and back
 * step the loaded scene index.
 */
using UnityEngine;
using System.Collections;

public class s1_cut : MonoBehaviour {
	public GameObject f1;
	public GameObject f2;

	void Start () {
		iTween.MoveTo(f1, iTween.Hash ("x", 0f, "speed", 4f, "easetype", iTween.EaseType.linear));		
		iTween.MoveTo(GameObject.Find("cutter"), iTween.Hash ("x", -3f, "speed", 4f, "delay", 1.5f, "easetype", iTween.EaseType.linear));
	}

	void cut1(){	
		GameObject.Find ("cutter").transform.position = new Vector3 (-3f, -1.59f, 0f);
		// Setting oncompletetarget to this gameObject is what lets iTween find after1 here;
		// without it the callback would be sent to the cutter.
		iTween.MoveTo(GameObject.Find("cutter"), iTween.Hash ("x", 1.53f, "speed", 1.5f, "easetype", iTween.EaseType.linear, "oncomplete", "after1" , "oncompletetarget" , gameObject));
	}	
	void after1(){
		// Parks f1 off to the left at x -8, shows f2 in its place, then puts the cutter back at x
		// -3 and y 0.
		f1.transform.position = new Vector3(-8f, 0f, 0f);
		f2.SetActive(true);
		GameObject.Find ("cutter").transform.position = new Vector3 (-3f, 0f, 0f);
	}

	IEnumerator menuIn(){ 
		yield return new WaitForSeconds (1f);
		iTween.MoveTo(GameObject.Find("title"), iTween.Hash ("x", -2.669262f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds (1f);
		iTween.MoveTo(GameObject.Find("play"), iTween.Hash ("y", -0.920358f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(GameObject.Find("rate"), iTween.Hash ("y", -1.854607f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(GameObject.Find("fun"), iTween.Hash ("y", -1.854607f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
	}


	void next(){
		// This depends on the scene build order, because the next level is the current index plus
		// one.
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	void back(){
		Application.LoadLevel (Application.loadedLevel - 1);
	}




	void Update () {
		
	}
}
