using UnityEngine;
using System.Collections;

/// <summary>
/// The wood on the cutting level. Drag moves the hint arrow through downArrow and calls one cut
/// stage a drop: firstP, secondP, then ThirdP.
/// </summary>
public class Pieces : MonoBehaviour {

	/// <summary>
	/// Where the cutters rest, in local space, as Drag's obj keeps it.
	/// </summary>
	Vector3 rest;

	void Start () {
		// The stage flags live in GameManager and outlive a level load, so each new round starts uncut.
		GameManager.Instance.treeP1 = GameManager.Instance.treeP2 = GameManager.Instance.treeP3 = false;
		rest = GameObject.Find("Cutters").transform.localPosition;
	}

	public void downArrow(float x, float y){
		GameObject.Find("Arrow").transform.position = new Vector3(x, y, 0);
	}

	public void firstP(){
		StartCoroutine(cut(1, true));
	}

	public void secondP(){
		StartCoroutine(cut(2, true));
	}

	public void ThirdP(){
		StartCoroutine(cut(3, false));
	}

	/// <summary>
	/// Shows the wood in its stage and ends the cut a second later. Drag has removed itself and
	/// the collider from the cutters, so before the next stage they go back to rest and get both
	/// again; after the last stage they stay.
	/// </summary>
	IEnumerator cut(int stage, bool again){
		gameObject.GetComponent<tk2dSprite>().SetSprite(gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("WoodPiece " + stage));
		yield return new WaitForSeconds(1f);
		iTween.Stop(GameObject.Find("Blade"));
		GameObject.Find("CutterSound").GetComponent<AudioSource>().Stop();
		if(again){
			GameObject.Find("Cutters").transform.localPosition = rest;
			GameObject.Find("Cutters").transform.localRotation = Quaternion.Euler(0,0,0);
			GameObject.Find("Cutters").GetComponent<tk2dSprite>().SortingOrder = 10;
			downArrow(-3.547102f,1.259103f);
			GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
			// RequireComponent brings the BoxCollider back with Drag.
			GameObject.Find("Cutters").AddComponent<Drag>();
		}
	}
}
