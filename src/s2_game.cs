/*
 * Runs one round of a falling-items game. It clones the i1 template into 19 more items, each with
 * a random x and one of seven random sprites. It then releases i1 to i20 one at a time, every 1.2
 * seconds, by turning off kinematic mode. Three seconds after the last drop it reads
 * change_sprite.score and slides in next, and also restart when the score is 12 or less.
 */
using UnityEngine;
using System.Collections;

public class s2_game : MonoBehaviour {

	GameObject item;
	float al = 0.2f;
	float posx;
	int spriteNo;

	void Start () {
		GameObject.Find ("TaskP").GetComponent<Renderer> ().sortingOrder = 14;

		//color progress bar
		GameObject.Find ("bar2").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, 1, 0);

		//items start from top
		StartCoroutine (itemsStart ());
	}


	IEnumerator itemsStart(){ 
		posx = Random.Range (-3.2f, 3.3f);
		GameObject.Find ("i1").transform.position = new Vector3 (posx, 4.5f, 0f);

		// This loop runs for i from 1 to 19, so the clones are named i2 to i20; with i1 they make
		// the 20 items the drop loop below looks up by name.
		for (var i = 1; i < 20; ++i) {
			posx = Random.Range (-2.5f, 2.5f);
			// The int upper bound is exclusive, so spriteNo runs 1 to 7.
			spriteNo = Random.Range (1, 8);

			item = Instantiate (GameObject.Find ("i1"), new Vector3 (posx, 4.5f, 0f), Quaternion.identity) as GameObject;
			item.name = "i" + (i + 1);
			item.GetComponent<tk2dSprite> ().SetSprite (item.GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("i (" + spriteNo + ")"));
			item.transform.parent = GameObject.Find ("Items").transform;
		}

		for (var i = 1; i < 21; ++i) {
			yield return new WaitForSeconds (1.2f);
			GameObject.Find ("i" + i).GetComponent<Rigidbody2D> ().isKinematic = false;		
		}

		yield return new WaitForSeconds (3f);

		// With a score of 13 or more, only the next button is shown.
		if (change_sprite.score > 12) {
			iTween.MoveTo(GameObject.Find("next"), iTween.Hash ("x", 3.94f, "speed", 5f, "easetype", iTween.EaseType.easeOutBounce));
		}else{
			iTween.MoveTo(GameObject.Find("restart"), iTween.Hash ("x", 2.6f, "speed", 5f, "easetype", iTween.EaseType.easeOutBounce));
			iTween.MoveTo(GameObject.Find("next"), iTween.Hash ("x", 3.94f, "speed", 5f, "easetype", iTween.EaseType.easeOutBounce));
		}
	}

	void next(){
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	void back(){
		Application.LoadLevel (Application.loadedLevel - 1);
	}

	void restart(){
		// Reloads the current scene index to replay the round.
		Application.LoadLevel (Application.loadedLevel);
	}


	void Update () {
		
	}
}
