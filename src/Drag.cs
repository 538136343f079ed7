/*
 * Lets the player drag a collider-backed object with the mouse, and turns drops inside fixed
 * world-space boxes into stage progress for two scenes. OnMouseDown starts the cutter effects.
 * OnMouseDrag moves the object and tests the target boxes. OnMouseUp stops the effects and sends
 * the object back to where Start recorded it. Progress lives in GameManager.Instance flags that
 * are tested in order, so a press or drop acts only on the first unfinished stage. Each handler
 * raises its matching event last, after its own work.
 */
using UnityEngine;
using System;

/// <summary>
/// The BoxCollider is what lets Unity send the OnMouse callbacks to this object; completing a stage
/// destroys it together with this component.
/// </summary>
[RequireComponent(typeof(BoxCollider ))]
public class Drag : MonoBehaviour {
	/// <summary>
	/// Mouse Press Callback event.
	/// </summary>
	
	public event Action ActionDownEvent;
	
	/// <summary>
	/// Mouse Try to move callback event.
	/// </summary>
	
	public event Action ActionMoveEvent;
	
	/// <summary>
	/// Mouse  UP Callback event.
	/// </summary>
	
	public event Action ActionUpEvent;
	
	/// <summary>
	/// Only its z is read, as the depth passed to ScreenToWorldPoint; nothing in this class assigns
	/// it, so that depth stays 0.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the object and the cursor at press time, so the grab point stays
	/// under the cursor; object at (2,1) and cursor at (1.5,0.5) gives (0.5,0.5).
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// Local position captured once in Start; OnMouseUp returns the object here after a drop that
	/// completes no stage.
	/// </summary>
	public Vector3 obj;

	void Start() {
		obj = this.transform.localPosition;
	}
	void OnMouseDown() {
		 
		// Compute how far away the object is from the mouse cursor
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z ));
		// Scene build index 1 only. The three flag tests exclude each other (not P1; P1 and not
		// P2; P1, P2 and not P3), so a press runs at most one block, and none once treeP3 is set.
		if(Application.loadedLevel == 1)
		{
			if (transform.name == "Cutters" && !GameManager.Instance.treeP1){
				GameObject.Find("Cutters").GetComponent<tk2dSprite>().SortingOrder = 50;
				GameObject.Find("Cutters").GetComponent<tk2dSprite>().SortingOrder = 45;

				GameObject.Find("CutterSound").GetComponent<AudioSource>().Play();
				// Paired with the downArrow call in OnMouseUp, which passes the other coordinates.
				GameObject.Find("WoodPiece").GetComponent<Pieces>().downArrow(-2.608624f,-0.8655081f);
				// The Blade spins in a looping linear tween, and CutterSound plays, until
				// OnMouseUp stops both.
				iTween.RotateTo(GameObject.Find("Blade"), iTween.Hash("z", 1440.0f, "speed", 10000f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
			}
			if (transform.name == "Cutters" && GameManager.Instance.treeP1 && !GameManager.Instance.treeP2){
				GameObject.Find("Cutters").GetComponent<tk2dSprite>().SortingOrder = 50;
				GameObject.Find("Cutters").GetComponent<tk2dSprite>().SortingOrder = 45;
				
				GameObject.Find("CutterSound").GetComponent<AudioSource>().Play();
				GameObject.Find("WoodPiece").GetComponent<Pieces>().downArrow(-2.608624f,-0.8655081f);
				iTween.RotateTo(GameObject.Find("Blade"), iTween.Hash("z", 1440.0f, "speed", 10000f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
			}
			if (transform.name == "Cutters" && GameManager.Instance.treeP1 && GameManager.Instance.treeP2 && !GameManager.Instance.treeP3){
				GameObject.Find("Cutters").GetComponent<tk2dSprite>().SortingOrder = 50;
				GameObject.Find("Cutters").GetComponent<tk2dSprite>().SortingOrder = 45;
				
				GameObject.Find("CutterSound").GetComponent<AudioSource>().Play();
				GameObject.Find("WoodPiece").GetComponent<Pieces>().downArrow(-2.608624f,-0.8655081f);
				iTween.RotateTo(GameObject.Find("Blade"), iTween.Hash("z", 1440.0f, "speed", 10000f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
			}
		}
		// An event with no subscribers is null, hence the check before invoking.
		if (ActionDownEvent != null) {
			ActionDownEvent();
		}
	}
	 
	void OnMouseDrag() {
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		// Cursor world point plus the press-time offset; with offset (0.5,0.5), a cursor at (3,2)
		// puts the object at (3.5,2.5).
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// z is forced to 0, so only x and y follow the cursor.
		gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);
		if(Application.loadedLevel == 22)
		{
			if (transform.name == "Cutter")
			{  
				if (GameObject.Find("Cutter").transform.position.x > -0.425f) {
					if (GameObject.Find("Cutter").transform.position.y > -1.571f){
						if (GameObject.Find("Cutter").transform.position.x < 1.641f){
							// Stage 1 box: x between -0.425 and 1.641, y between -1.571 and
							// -0.326. A Cutter at (1.0,-1.0) with tree1 still false completes it.
							if (GameObject.Find("Cutter").transform.position.y < -0.326f && !GameManager.Instance.tree1){
								
								// Destroy takes effect at the end of the frame, so the rest of
								// this method still runs and ActionMoveEvent still fires. After
								// that the object gets no more mouse callbacks, not even OnMouseUp
								// for this drop, so the reset in OnMouseUp only runs for drops
								// that miss.
								Destroy(gameObject.GetComponent<Drag>());
								Destroy(gameObject.GetComponent<BoxCollider>());
								gameObject.transform.localPosition = new Vector3(0.9710518f, -1.10008f, 0);
								// An alpha of 0 hides the arrow without removing it.
								GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
								GameObject.Find("Cutter").GetComponent<tk2dSprite>().SortingOrder=11;
								GameManager.Instance.tree1 = true;
							}
						}
					}
				}
			}
			if (transform.name == "Cutter")
			{  
				if (GameObject.Find("Cutter").transform.position.x > 1.908f) {
					if (GameObject.Find("Cutter").transform.position.y > -0.398f){
						if (GameObject.Find("Cutter").transform.position.x < 3.434f){
							// Stage 2 box to the right of stage 1; it counts only after tree1 is
							// set.
							if (GameObject.Find("Cutter").transform.position.y < 0.87f && GameManager.Instance.tree1 && !GameManager.Instance.tree2){
								
								Destroy(gameObject.GetComponent<Drag>());
								Destroy(gameObject.GetComponent<BoxCollider>());
								gameObject.transform.localPosition = new Vector3(2.679f, -0.003f, 0);
								GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
								GameObject.Find("Cutter").GetComponent<tk2dSprite>().SortingOrder=6;
								GameManager.Instance.tree2 = true;
							}
						}
					}
				}
			}
			// This block does not test transform.name, so it reads the Cutter's position whatever
			// object carries this component. GameObject.Find returns null when no object named
			// Cutter exists, and reading its transform then throws.
			if (GameObject.Find("Cutter").transform.position.x > -1.91f) {
				if (GameObject.Find("Cutter").transform.position.y > -0.37f){
					if (GameObject.Find("Cutter").transform.position.x < -0.02f){
						if (GameObject.Find("Cutter").transform.position.y < 0.81f && GameManager.Instance.tree1 && GameManager.Instance.tree2 && !GameManager.Instance.tree3){
							
							Destroy(gameObject.GetComponent<Drag>());
							Destroy(gameObject.GetComponent<BoxCollider>());
							gameObject.transform.localPosition = new Vector3(-0.7659838f, -0.1759682f, 0);
							GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
							GameObject.Find("Cutter").GetComponent<tk2dSprite>().SortingOrder=7;
							GameManager.Instance.tree3 = true;
						}
					}
				}
			}
		}
		if(Application.loadedLevel == 1)
		{
			if (transform.name == "Cutters")
			{  
				// All three level-1 blocks share this box (x -3.62 to -1.7, y -2.06 to -0.75) and
				// the same snap. They differ only in the stage flags they test and in which Pieces
				// method they call.
				if (GameObject.Find("Cutters").transform.position.x > -3.62f) {
					if (GameObject.Find("Cutters").transform.position.y > -2.06f){
						if (GameObject.Find("Cutters").transform.position.x < -1.7f){
							if (GameObject.Find("Cutters").transform.position.y < -0.75f && !GameManager.Instance.treeP1){
								
								Destroy(gameObject.GetComponent<Drag>());
								Destroy(gameObject.GetComponent<BoxCollider>());
								gameObject.transform.localPosition = new Vector3(-4.147947f, -1.114702f, 0);
								GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
								GameObject.Find("Cutters").transform.localRotation = Quaternion.Euler(0,0,332.38f);
								GameObject.Find("Blade").GetComponent<tk2dSprite>().SortingOrder=5;
								GameObject.Find("WoodPiece").GetComponent<Pieces>().firstP();
								GameManager.Instance.treeP1 = true;
							}
						}
					}
				}
			}
			if (transform.name == "Cutters")
			{  
				// treeP1 may have been set by the block above in this same call, so whether this
				// block also fires then depends only on where that snap left the object.
				if (GameObject.Find("Cutters").transform.position.x > -3.62f) {
					if (GameObject.Find("Cutters").transform.position.y > -2.06f){
						if (GameObject.Find("Cutters").transform.position.x < -1.7f){
							if (GameObject.Find("Cutters").transform.position.y < -0.75f && GameManager.Instance.treeP1 && !GameManager.Instance.treeP2){
								
								Destroy(gameObject.GetComponent<Drag>());
								Destroy(gameObject.GetComponent<BoxCollider>());
								gameObject.transform.localPosition = new Vector3(-4.147947f, -1.114702f, 0);
								GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
								GameObject.Find("Cutters").transform.localRotation = Quaternion.Euler(0,0,332.38f);
								GameObject.Find("Blade").GetComponent<tk2dSprite>().SortingOrder=5;
								GameObject.Find("WoodPiece").GetComponent<Pieces>().secondP();
								GameManager.Instance.treeP2 = true;
							}
						}
					}
				}
			}
			if (transform.name == "Cutters")
			{  
				if (GameObject.Find("Cutters").transform.position.x > -3.62f) {
					if (GameObject.Find("Cutters").transform.position.y > -2.06f){
						if (GameObject.Find("Cutters").transform.position.x < -1.7f){
							if (GameObject.Find("Cutters").transform.position.y < -0.75f && GameManager.Instance.treeP1 && GameManager.Instance.treeP2 && !GameManager.Instance.treeP3){
								
								Destroy(gameObject.GetComponent<Drag>());
								Destroy(gameObject.GetComponent<BoxCollider>());
								gameObject.transform.localPosition = new Vector3(-4.147947f, -1.114702f, 0);
								GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
								GameObject.Find("Cutters").transform.localRotation = Quaternion.Euler(0,0,332.38f);
								GameObject.Find("Blade").GetComponent<tk2dSprite>().SortingOrder=5;
								GameObject.Find("WoodPiece").GetComponent<Pieces>().ThirdP();
								GameManager.Instance.treeP3 = true;
							}
						}
					}
				}
			}
		}
		// Fires on every drag frame, including the frame that completes a stage.
		if (ActionMoveEvent != null) {
			ActionMoveEvent();
		}
	}
	 
	void OnMouseUp() {
		// A drag does not end before the cursor is shown again, even when no block below applies.
		Cursor.visible = true;
		// The level of the Cutter's stages in OnMouseDrag. It resets the cutter's sprite order,
		// tween, rotation and sound, then returns it to its start.
		if(Application.loadedLevel == 22)
		{
			// These three flag tests exclude each other, so at most one reset runs. None runs once
			// tree3 is set.
			if (transform.name == "Cutter" && !GameManager.Instance.tree1){
				GameObject.Find("Cutter").GetComponent<tk2dSprite>().SortingOrder=10;
				iTween.Stop (GameObject.Find("Cutter"));
				GameObject.Find("Cutter").transform.localRotation = Quaternion.Euler(0,0,0);
				GameObject.Find("Cutter").GetComponent<AudioSource>().Stop();
				// Sends the object back to the local position Start recorded, undoing the drag.
				gameObject.transform.localPosition = obj;
			}
			if (transform.name == "Cutter" && GameManager.Instance.tree1 && !GameManager.Instance.tree2){
				GameObject.Find("Cutter").GetComponent<tk2dSprite>().SortingOrder=10;
				iTween.Stop (GameObject.Find("Cutter"));
				GameObject.Find("Cutter").transform.localRotation = Quaternion.Euler(0,0,0);
				GameObject.Find("Cutter").GetComponent<AudioSource>().Stop();
				gameObject.transform.localPosition = obj;
			}
			if (transform.name == "Cutter" && GameManager.Instance.tree1 && GameManager.Instance.tree2 && !GameManager.Instance.tree3){
				GameObject.Find("Cutter").GetComponent<tk2dSprite>().SortingOrder=10;
				iTween.Stop (GameObject.Find("Cutter"));
				GameObject.Find("Cutter").transform.localRotation = Quaternion.Euler(0,0,0);
				GameObject.Find("Cutter").GetComponent<AudioSource>().Stop();
				gameObject.transform.localPosition = obj;
			}
		}
		if(Application.loadedLevel == 1)
		{
			if (transform.name == "Cutters" && !GameManager.Instance.treeP1){
				GameObject.Find("Cutters").GetComponent<tk2dSprite>().SortingOrder=10;
				// Stops the looping Blade tween that OnMouseDown started.
				iTween.Stop (GameObject.Find("Blade"));
				GameObject.Find("CutterSound").GetComponent<AudioSource>().Stop();
				// Counterpart of the downArrow call made on press.
				GameObject.Find("WoodPiece").GetComponent<Pieces>().downArrow(-3.547102f,1.259103f);
				gameObject.transform.localPosition = obj;
			}
			if (transform.name == "Cutters" && GameManager.Instance.treeP1 && !GameManager.Instance.treeP2){
				GameObject.Find("Cutters").GetComponent<tk2dSprite>().SortingOrder=10;
				iTween.Stop (GameObject.Find("Blade"));
				GameObject.Find("CutterSound").GetComponent<AudioSource>().Stop();
				GameObject.Find("WoodPiece").GetComponent<Pieces>().downArrow(-3.547102f,1.259103f);
				gameObject.transform.localPosition = obj;
			}
			if (transform.name == "Cutters" && GameManager.Instance.treeP1 && GameManager.Instance.treeP2 && !GameManager.Instance.treeP3){
				GameObject.Find("Cutters").GetComponent<tk2dSprite>().SortingOrder=10;
				iTween.Stop (GameObject.Find("Blade"));
				GameObject.Find("CutterSound").GetComponent<AudioSource>().Stop();
				GameObject.Find("WoodPiece").GetComponent<Pieces>().downArrow(-3.547102f,1.259103f);
				gameObject.transform.localPosition = obj;
			}
		}
		// Raised after the reset, so subscribers see the object already back at its start.
		if (ActionUpEvent != null) {
			ActionUpEvent();
		}
	}
}
