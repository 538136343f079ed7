/*
 * Runs the menu scene: it starts the background sound if it is not already playing, loops the ham
 * and cloud animations, and slides in the title, play and rate objects in turn. The play method
 * moves to the next scene only while the exit dialog is off, while rate and fun hand off to
 * TsAdsManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class s0_main : MonoBehaviour {

	// Use this for initialization
	void Start () {

				// Checking isPlaying first keeps a sound that is already playing from restarting.
				if (!GameObject.Find ("BgSound").GetComponent<AudioSource> ().isPlaying) {
						GameObject.Find ("BgSound").GetComponent<AudioSource> ().Play ();
				}
		iTween.RotateTo (GameObject.Find ("ham"), iTween.Hash ("z", -20f, "time", 1f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("cloud"), iTween.Hash ("x", 3f, "time", 4f,  "looptype",iTween.LoopType.pingPong,"easetype", iTween.EaseType.linear));


		StartCoroutine( menuIn ());
	
				Screen.fullScreen = false;
	}
		IEnumerator menuIn()
		{

				// The waits bring in the title at 1s, play at 2s and rate at 2.5s after Start.
				yield return new WaitForSeconds (1f);
				iTween.MoveTo (GameObject.Find ("title"), iTween.Hash ( "x", -2.669262f ,"time", 1f,"easetype", iTween.EaseType.easeOutBounce));

				yield return new WaitForSeconds (1f);
				iTween.MoveTo (GameObject.Find ("play"), iTween.Hash ("y", -0.920358f, "time", 1f,"easetype", iTween.EaseType.easeOutBounce));

		yield return new WaitForSeconds (0.5f);
				iTween.MoveTo (GameObject.Find ("rate"), iTween.Hash ("y", -1.48f, "time", 1f,"easetype", iTween.EaseType.easeOutBounce));



		}	
	void play()
		{
		if(!GameManager.Instance.b_ExitDialogEnable)
				Application.LoadLevel (Application.loadedLevel + 1);

		}
	void rate ()
		{
				TsAdsManager.RateUs ();		
		}
	void fun()
		{
		TsAdsManager.LoadMoreFun ();	
		}
	// Update is called once per frame
	void Update () {
		}
	}
