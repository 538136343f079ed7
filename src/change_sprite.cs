/*
 * Counts hits on the basket in a shared static score, shows it on a bar and sticks the object to
 * the basket.
 */
using UnityEngine;



public class change_sprite : MonoBehaviour {


	// Use this for initialization
	public static int score=0;
	void Start () {
		score = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter2D(Collision2D other) {
		
		if (other.gameObject.tag == "basket") {
						score++;
				 GameObject.Find ( "TaskP").GetComponent<ParticleSystem> ().Play ();

				GameObject.Find ( "TaskS").GetComponent<AudioSource> ().Play ();
				// Bar height is score/14: 7 hits show half, 14 fill it.
				GameObject.Find ("bar2").GetComponent<tk2dClippedSprite> ().ClipRect = new Rect (0, 0, 1,score/14f);
				gameObject.transform.parent = GameObject.Find ("basket").transform;
				Destroy (gameObject.GetComponent<Rigidbody2D> ());
				Destroy (gameObject.GetComponent<CircleCollider2D> ());

		}
	}
}
