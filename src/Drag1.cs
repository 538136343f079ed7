/*
 * Drags an object with the mouse and, depending on its name or tag, snaps it into one step of an
 * assembly scene driven by the s3_build component on the object named Main. OnMouseDown records
 * the pointer offset and, on the first press only, the home position. OnMouseDrag moves the
 * object, then tests a target box chosen by its tag. OnMouseUp sends it home, except the basket. A
 * hit destroys this component, and in every branch but the cutter's the BoxCollider too, so
 * dragging stops and the object stays put; then s3_build is called. Hammer tags also clear a slot
 * in s3_build's static nail arrays.
 */
using UnityEngine;
using tk2dRuntime.TileMap;
using System;

/// <summary>
/// Unity adds a BoxCollider if none is present; the mouse callbacks below need a collider to fire,
/// and most snap branches destroy it so no further mouse callbacks reach the object.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag1 : MonoBehaviour
{
    /// <summary>
    /// Only the z of this value is read, as the depth passed to ScreenToWorldPoint, so press and
    /// drag convert the pointer at the same depth.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// Gap between the object and the pointer's world point at press; adding it back while dragging
    /// keeps the grab point under the pointer instead of jumping the object's pivot to it.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// Home position restored by OnMouseUp for every object except the basket.
    /// </summary>
    Vector3 myPosition;

    /// <summary>
    /// 0 until the first press, then 1, so myPosition is captured once and later presses never
    /// overwrite it.
    /// </summary>
    int homeSaved;
    int first, count;
    int EndSoap;
    int EndShower;

    /// <summary>
    /// Raised at the end of press, drag and release handling; each is null-checked because it may
    /// have no subscribers.
    /// </summary>
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    bool bool1;
    void OnMouseDown()
    {
        // Example: object at (1, 2) and pointer at world (0.5, 2.5) give offset (0.5, -0.5); a
        // later drag to pointer (3, 0) puts the object at (3.5, -0.5).
        offset =
            gameObject.transform.position
            - Camera.main.ScreenToWorldPoint
            (
                new Vector3
                (
                    Input.mousePosition.x,
                    Input.mousePosition.y,
                    screenPoint.z
                )
            );

        if (ActionDownEvent != null)
            ActionDownEvent();

        if (homeSaved == 0)
        {
            myPosition = transform.position;
            homeSaved = 1;
        }
        // While held, the brush plays its sprite animation and its iTween motion is paused;
        // OnMouseUp resumes the motion and stops the animation, so the two callbacks must stay
        // paired.
        if (gameObject.transform.name == "brush")
        {
            GameObject.Find("brush").GetComponent<tk2dSpriteAnimator>().Play();
             iTween.Pause(GameObject.Find("brush"));
        }

        if (gameObject.transform.tag == "hammer")
        {
         }

        // The tween on the object named outer is paused while the basket is held and resumed in
        // OnMouseUp.
        if (gameObject.transform.name == "basket")
        {
            iTween.Pause(GameObject.Find("outer"));
        }
    }

    void OnMouseDrag()
    {
        // Same depth and offset as in OnMouseDown, so curPosition is where the grab point should
        // follow the pointer.
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        // The basket keeps its current y and slides only sideways; every other object follows both
        // axes. Both branches force z to -1, whatever z the offset held.
        if (gameObject.transform.name == "basket")
        {
            gameObject.transform.position = new Vector3(curPosition.x, gameObject.transform.position.y, -1);
        }
        else
        {
            gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, -1);
        }

        // The cutter fires when its position lies strictly inside x between -2.9 and -2 and y
        // between -2.4 and -1.3; for example (-2.5, -2) hits, (-2, -2) does not. Only this
        // component is removed, the collider stays, and Main receives the cut1 message.
        if (gameObject.transform.name == "cutter")
        {
            if (gameObject.transform.position.x >-2.9f)
            {

                if (gameObject.transform.position.y > -2.4f)
                {
                    if (gameObject.transform.position.x < -2f)
                    {
                        if (gameObject.transform.position.y < -1.3f)
                        {
                            Debug.Log(" ab");
                            Destroy(gameObject.GetComponent<Drag1>());
                            GameObject.Find("Main").SendMessage("cut1", null);

                        }
                    }
                }
            }
        }

        // The glue box is offset from part7: x and y must lie more than 1.3 below and less than
        // 2.3 above part7's own values. With part7 at (0, 0), glue at (2, -1) hits and (-1.5, 0)
        // misses.
        if (gameObject.transform.tag == "glue")
        {
            if (gameObject.transform.position.x >  GameObject.Find("part7").transform.position.x - 1.3f)
            {
                if (gameObject.transform.position.y >  GameObject.Find("part7").transform.position.y - 1.3f)
                {
                    if (gameObject.transform.position.x <  GameObject.Find("part7").transform.position.x +2.3f)
                    {
                        if (gameObject.transform.position.y <  GameObject.Find("part7").transform.position.y +2.3f)
                        {

                            Destroy(gameObject.GetComponent<Drag1>());
                            Destroy(gameObject.GetComponent<BoxCollider>());
                            GameObject.Find("Main").GetComponent<s3_build>().glue1();
                        }
                    }
                }
            }
        }

            // The hammer2 box reaches 2.3 each way around pivot91; on a hit, hand6 is drawn lower
            // through SortingOrder -1 before s3_build.pivot91 runs.
            if (gameObject.transform.tag == "hammer2")
            {
                if (gameObject.transform.position.x >  GameObject.Find("pivot91").transform.position.x - 2.3f)
                {
                    if (gameObject.transform.position.y >  GameObject.Find("pivot91").transform.position.y - 2.3f)
                    {
                        if (gameObject.transform.position.x <  GameObject.Find("pivot91").transform.position.x + 2.3f)
                        {
                            if (gameObject.transform.position.y <  GameObject.Find("pivot91").transform.position.y + 2.3f)
                            {
                                GameObject.Find("hand6").GetComponent<tk2dSprite>().SortingOrder = -1;
                                Destroy(gameObject.GetComponent<Drag1>());
                                Destroy(gameObject.GetComponent<BoxCollider>());
                                GameObject.Find("Main").GetComponent<s3_build>().pivot91();
                            }
                        }
                    }
                }
            }

       // Nail tests read the position of the object named pivot, not the dragged object, so the
       // point pivot marks must come within 0.3 of a nail on each axis.
       if (gameObject.transform.tag == "hammer3") {

            if ( GameObject.Find("pivot").transform.position.x >  GameObject.Find("nail101").transform.position.x - 0.3f) {
				if ( GameObject.Find("pivot").transform.position.y >  GameObject.Find("nail101").transform.position.y - 0.3f) {
					if ( GameObject.Find("pivot").transform.position.x <  GameObject.Find("nail101").transform.position.x + 0.3f) {
						if ( GameObject.Find("pivot").transform.position.y <  GameObject.Find("nail101").transform.position.y + 0.3f &&
						   s3_build.step2Nails[0]==true) {


                              // The slot is cleared before place_hammer, so the same nail cannot
                              // be struck again on a later drag.
                              s3_build.step2Nails[0] = false;
							place_hammer( GameObject.Find("nail101"));

							Destroy (gameObject.GetComponent<Drag1> ());
							Destroy (gameObject.GetComponent<BoxCollider> ());
						}
					}
				}
			}
            // nail102 is tested on its own right after nail101, guarded by step2Nails[1].
            if (GameObject.Find("pivot").transform.position.x > GameObject.Find("nail102").transform.position.x - 0.3f)
            {
                if (GameObject.Find("pivot").transform.position.y > GameObject.Find("nail102").transform.position.y - 0.3f)
                {
                    if (GameObject.Find("pivot").transform.position.x < GameObject.Find("nail102").transform.position.x + 0.3f)
                    {
                        if (GameObject.Find("pivot").transform.position.y < GameObject.Find("nail102").transform.position.y + 0.3f &&
                           s3_build.step2Nails[1] == true)
                        {


                            s3_build.step2Nails[1] = false;
                            place_hammer(GameObject.Find("nail102"));

                            Destroy(gameObject.GetComponent<Drag1>());
                            Destroy(gameObject.GetComponent<BoxCollider>());
                        }
                    }
                }
            }
        }
        // Each nail has its own flag, nail1..nail5 mapping to step1Nails[0]..step1Nails[4]. Only
        // nails whose flag is true can be hit.
        if (gameObject.transform.tag == "hammer")
        {

            // Example of the 0.3 window: nail1 at (1, 1) and pivot at (1.2, 0.75) is a hit; pivot
            // at (1.35, 1) misses because 1.35 is not below 1.3.
            if ( GameObject.Find("pivot").transform.position.x >  GameObject.Find("nail1").transform.position.x - 0.3f) {
				if ( GameObject.Find("pivot").transform.position.y >  GameObject.Find("nail1").transform.position.y - 0.3f) {
					if ( GameObject.Find("pivot").transform.position.x <  GameObject.Find("nail1").transform.position.x + 0.3f) {
						if ( GameObject.Find("pivot").transform.position.y <  GameObject.Find("nail1").transform.position.y + 0.3f &&
						   s3_build.step1Nails[0]==true) {


						s3_build.step1Nails [0] = false;
							place_hammer( GameObject.Find("nail1"));

							Destroy (gameObject.GetComponent<Drag1> ());
							Destroy (gameObject.GetComponent<BoxCollider> ());
						}
					}
				}
			}
		

			if ( GameObject.Find("pivot").transform.position.x >  GameObject.Find("nail2").transform.position.x - 0.3f) {
				if ( GameObject.Find("pivot").transform.position.y >  GameObject.Find("nail2").transform.position.y - 0.3f) {
					if ( GameObject.Find("pivot").transform.position.x <  GameObject.Find("nail2").transform.position.x + 0.3f) {
						if ( GameObject.Find("pivot").transform.position.y <  GameObject.Find("nail2").transform.position.y + 0.3f &&
						   s3_build.step1Nails[1]==true) {
						s3_build.step1Nails [1] = false;
						place_hammer( GameObject.Find("nail2"));
							

							Destroy (gameObject.GetComponent<Drag1> ());
							Destroy (gameObject.GetComponent<BoxCollider> ());
						}
					}
				}
			}

			if ( GameObject.Find("pivot").transform.position.x >  GameObject.Find("nail3").transform.position.x - 0.3f) {
				if ( GameObject.Find("pivot").transform.position.y >  GameObject.Find("nail3").transform.position.y - 0.3f) {
					if ( GameObject.Find("pivot").transform.position.x <  GameObject.Find("nail3").transform.position.x + 0.3f) {
						if ( GameObject.Find("pivot").transform.position.y <  GameObject.Find("nail3").transform.position.y + 0.3f &&
						   s3_build.step1Nails[2]==true) {

						s3_build.step1Nails [2] = false;
						place_hammer( GameObject.Find("nail3"));

							Destroy (gameObject.GetComponent<Drag1> ());
							Destroy (gameObject.GetComponent<BoxCollider> ());
						}
					}
				}
			}
			if ( GameObject.Find("pivot").transform.position.x >  GameObject.Find("nail4").transform.position.x - 0.3f) {
				if ( GameObject.Find("pivot").transform.position.y >  GameObject.Find("nail4").transform.position.y - 0.3f) {
					if ( GameObject.Find("pivot").transform.position.x <  GameObject.Find("nail4").transform.position.x + 0.3f) {
						if ( GameObject.Find("pivot").transform.position.y <  GameObject.Find("nail4").transform.position.y + 0.3f &&
						   s3_build.step1Nails[3]==true) {

						s3_build.step1Nails [3] = false;
						place_hammer( GameObject.Find("nail4"));

							Destroy (gameObject.GetComponent<Drag1> ());
							Destroy (gameObject.GetComponent<BoxCollider> ());
						}
					}
				}
			}
			if ( GameObject.Find("pivot").transform.position.x >  GameObject.Find("nail5").transform.position.x - 0.3f) {
				if ( GameObject.Find("pivot").transform.position.y >  GameObject.Find("nail5").transform.position.y - 0.3f) {
					if ( GameObject.Find("pivot").transform.position.x <  GameObject.Find("nail5").transform.position.x + 0.3f) {
						if ( GameObject.Find("pivot").transform.position.y <  GameObject.Find("nail5").transform.position.y + 0.3f &&
						   s3_build.step1Nails[4]==true) {

						s3_build.step1Nails [4] = false;
						place_hammer( GameObject.Find("nail5"));

							Destroy (gameObject.GetComponent<Drag1> ());
							Destroy (gameObject.GetComponent<BoxCollider> ());
						}
					}
				}
			}
		}
        if (gameObject.transform.tag == "hammer4") {

			// Looks for nail121..nail123 and maps i to step3Nails[i-1], so step3Nails needs at
			// least 3 entries.
			for (int i = 1; i < 4; i++) {
				// Names are built by concatenation, so i = 2 gives nail122. GameObject.Find
				// returns null when no active object has the name, so every named object here must
				// exist in the scene or reading transform throws.
				if ( GameObject.Find("pivot").transform.position.x >  GameObject.Find("nail12" + i).transform.position.x - 0.3f) {
					if ( GameObject.Find("pivot").transform.position.y >  GameObject.Find("nail12" + i).transform.position.y - 0.3f) {
						if ( GameObject.Find("pivot").transform.position.x <  GameObject.Find("nail12" + i).transform.position.x + 0.3f) {
							if ( GameObject.Find("pivot").transform.position.y <  GameObject.Find("nail12" + i).transform.position.y + 0.3f && s3_build.step3Nails[i-1]==true) {
								
								s3_build.step3Nails [i-1] = false;
								place_hammer(GameObject.Find("nail12" + i));

								Destroy (gameObject.GetComponent<Drag1> ());
								Destroy (gameObject.GetComponent<BoxCollider> ());
							}
						}
					}
				}
			}
        }

            if (gameObject.transform.tag == "hammer5") {

			// Looks for nail161 and nail162, mapped to step4Nails[0] and step4Nails[1].
			for (int i = 1; i < 3; i++) {
				// Same window and flag handling as the hammer4 loop, over two nails.
				if ( GameObject.Find("pivot").transform.position.x >  GameObject.Find("nail16" + i).transform.position.x - 0.3f) {
					if ( GameObject.Find("pivot").transform.position.y >  GameObject.Find("nail16" + i).transform.position.y - 0.3f) {
						if ( GameObject.Find("pivot").transform.position.x <  GameObject.Find("nail16" + i).transform.position.x + 0.3f) {
							if ( GameObject.Find("pivot").transform.position.y <  GameObject.Find("nail16" + i).transform.position.y + 0.3f && s3_build.step4Nails[i-1]==true) {
								
								s3_build.step4Nails [i-1] = false;
								place_hammer(GameObject.Find("nail16" + i));

								Destroy (gameObject.GetComponent<Drag1> ());
								Destroy (gameObject.GetComponent<BoxCollider> ());
							}
						}
					}
				}
			}
            }
        // Each drill tag has a 1.1 box around its own part: drill1 around part17.5, drill2 around
        // part17, drill3 around part18. A hit moves the drill onto d1, d3 or d5 respectively,
        // drops hand7 to SortingOrder -1, ends dragging and calls the matching do_drill method.
        if (gameObject.transform.tag == "drill1") {
            if (gameObject.transform.position.x > GameObject.Find("part17.5").transform.position.x - 1.1f)
            {
                if (gameObject.transform.position.y > GameObject.Find("part17.5").transform.position.y - 1.1f)
                {
                    if (gameObject.transform.position.x < GameObject.Find("part17.5").transform.position.x + 1.1f)
                    {
                        if (gameObject.transform.position.y < GameObject.Find("part17.5").transform.position.y + 1.1f)
                        {
                            Debug.Log("asd");
                            GameObject.Find("hand7").GetComponent<tk2dSprite>().SortingOrder = -1;
                            // The snapped position holds because this component is removed, so
                            // OnMouseUp no longer runs to send the drill home.
                            gameObject.transform.position = GameObject.Find("d1").transform.position;
                           Destroy(gameObject.GetComponent<Drag1>());
                            Destroy(gameObject.GetComponent<BoxCollider>());
                            GameObject.Find("Main").GetComponent<s3_build>().do_drill1();
                        }
                    }
                }
            }
        }
        if (gameObject.transform.tag == "drill2")
        {
            if (gameObject.transform.position.x > GameObject.Find("part17").transform.position.x - 1.1f)
            {
                if (gameObject.transform.position.y > GameObject.Find("part17").transform.position.y - 1.1f)
                {
                    if (gameObject.transform.position.x < GameObject.Find("part17").transform.position.x + 1.1f)
                    {
                        if (gameObject.transform.position.y < GameObject.Find("part17").transform.position.y + 1.1f)
                        {
                            Debug.Log("asd");
                            GameObject.Find("hand7").GetComponent<tk2dSprite>().SortingOrder = -1;
                            gameObject.transform.position = GameObject.Find("d3").transform.position;
                            Destroy(gameObject.GetComponent<Drag1>());
                            Destroy(gameObject.GetComponent<BoxCollider>());
                            GameObject.Find("Main").GetComponent<s3_build>().do_drill2();
                        }
                    }
                }
            }
        }
        if (gameObject.transform.tag == "drill3")
        {
            if (gameObject.transform.position.x > GameObject.Find("part18").transform.position.x - 1.1f)
            {
                if (gameObject.transform.position.y > GameObject.Find("part18").transform.position.y - 1.1f)
                {
                    if (gameObject.transform.position.x < GameObject.Find("part18").transform.position.x + 1.1f)
                    {
                        if (gameObject.transform.position.y < GameObject.Find("part18").transform.position.y + 1.1f)
                        {
                            Debug.Log("1asd");
                            GameObject.Find("hand7").GetComponent<tk2dSprite>().SortingOrder = -1;
                            gameObject.transform.position = GameObject.Find("d5").transform.position;
                            Destroy(gameObject.GetComponent<Drag1>());
                            Destroy(gameObject.GetComponent<BoxCollider>());
                            GameObject.Find("Main").GetComponent<s3_build>().do_drill3();
                        }
                    }
                }
            }
        }

        // Raised after the snap checks, including on the frame a snap happens.
        if (ActionMoveEvent != null)
            ActionMoveEvent();
    }

    void OnMouseUp()
    {
        // The cursor is made visible on every release.
        Cursor.visible = true;

        if (gameObject.transform.name == "basket")
        {
            iTween.Resume(GameObject.Find("outer"));
        }
        else
        {
            // Non-basket objects go back to the home point saved at the first press, while the
            // basket keeps its dragged x. An object that snapped no longer has this component, so
            // it is not sent back.
            gameObject.transform.position = myPosition;
        }

        if (gameObject.transform.name == "brush")
        {
            iTween.Resume(GameObject.Find("brush"));
            GameObject.Find("brush").GetComponent<tk2dSpriteAnimator>().Stop();
        }

        if (ActionUpEvent != null)
            ActionUpEvent();
    }

    /// <summary>
    /// Moves pivot onto the nail and rebuilds the tool1 and pivot hierarchy before
    /// s3_build.hit_nail takes over. pivot is first lifted to Main so its world position can be set
    /// directly. tool1 is then put under pivot, so the local offset (103, -166, 0) is measured in
    /// pivot's space. tool1 must go back under Main before pivot becomes its child, since Unity
    /// refuses to make pivot a child of its own child. Setting Transform.parent keeps world
    /// positions, so tool1 ends at that offset from the nail, with pivot, now its child, on the
    /// nail.
    /// </summary>
    void place_hammer(GameObject nail)
    {

        GameObject.Find("pivot").transform.parent = GameObject.Find("Main").transform;
        GameObject.Find("pivot").transform.position = nail.transform.position;
         GameObject.Find("tool1").transform.parent = GameObject.Find("pivot").transform;
        GameObject.Find("tool1").transform.localPosition = new Vector3(103, -166, 0);
        GameObject.Find("tool1").transform.parent = GameObject.Find("Main").transform;
        GameObject.Find("pivot").transform.parent = GameObject.Find("tool1").transform;


        // hit_nail receives the nail whose step flag the caller has already cleared.
        GameObject.Find("Main").GetComponent<s3_build>().hit_nail(nail);
    }
}
