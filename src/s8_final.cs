/*
 * Plays the closing scene. Start pans tk2dCamera to x 19.19 and slides the replay, rate and home
 * buttons in after delays of 5, 6 and 6.5 s. When the replay tween completes, it calls parts for a
 * particle burst and sound. The scene rebuilds the decorated boat from GameManager.Instance: the
 * boat colour comes from paint and the three items from baloon, star and tatoo. It uses the same
 * sprite names as the decoration scene but changes no counter.
 */
using UnityEngine;

public class s8_final : MonoBehaviour {

	public GameObject  t1;
	public GameObject  t2;
	public GameObject  t3;

	void replay(){
		// Loads build index 1; home() loads index 0.
		Application.LoadLevel(1);
	}

	void rate(){
		TsAdsManager.RateUs ();

	}

	void home(){
		Application.LoadLevel(0);
	}

	// Use this for initialization
	void Start () {

		// Uses speed, not time, so the pan's length depends on how far the camera starts from x
		// 19.19 at 1.6 units per second.
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash(
			"x",19.19f,"speed",1.6f,"easetype",iTween.EaseType.linear,
			"oncomplete","end1",
			"oncompletetarget",gameObject
			));

		// isLocal moves the button in its parent's space; only this tween calls back, to parts,
		// about 5.6 s in.
		iTween.MoveTo(GameObject.Find("replay"),iTween.Hash(
			"x",-3.94f,"isLocal",true,"time",0.6f,"delay",5f,"easetype",iTween.EaseType.easeOutBounce,
			"oncomplete","parts",
			"oncompletetarget",gameObject
			));

		iTween.MoveTo(GameObject.Find("rate"),iTween.Hash(
			"x",-3.94f,"isLocal",true,"time",0.6f,"delay",6f,"easetype",iTween.EaseType.easeOutBounce
			));

		iTween.MoveTo(GameObject.Find("home"),iTween.Hash(
			"x",-3.94f,"isLocal",true,"time",0.6f,"delay",6.5f,"easetype",iTween.EaseType.easeOutBounce
			));

		boat(GameManager.Instance.paint);
		
		button1();
		button2();
		button3();


		TsAdsManager.ShowChartboost ();
	}

	void parts(){
		// Sorting order 25 draws the burst above sprites with lower orders.
		GameObject.Find("TaskP").GetComponent<Renderer>().sortingOrder=25;
		GameObject.Find("TaskP").GetComponent<ParticleSystem>().Play();
		GameObject.Find("TaskS").GetComponent<AudioSource>().Play();
	}
	

	void boat(int i){
		if(i==1){
			GameObject.Find("Boat1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Boat1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("blue boat"));
		}
		
		if(i==2){
			GameObject.Find("Boat1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Boat1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("yellow boat"));
		}
		
		if(i==3){
			GameObject.Find("Boat1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Boat1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("purple boat"));
		}
		
		if(i==4){
			GameObject.Find("Boat1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Boat1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("green boat"));
		}
	}
	
	/// <summary>
	/// A counter of 0 hides t1, and a positive value shows the sprite named by that number; for
	/// example, baloon 3 uses "3".
	/// </summary>
	void button1(){
		if(GameManager.Instance.baloon>0){
			t1.SetActive(true);
			
			t1.GetComponent<tk2dSprite>().SetSprite(t1.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName(GameManager.Instance.baloon.ToString()));
		}
		
		if(GameManager.Instance.baloon==0){
			t1.SetActive(false);
		}
	}
	
	void button2(){
		if(GameManager.Instance.star>0){
			t2.SetActive(true);
			
			t2.GetComponent<tk2dSprite>().SetSprite(t2.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName(GameManager.Instance.star.ToString()+" 1"));
		}
		
		if(GameManager.Instance.star==0){
			t2.SetActive(false);
		}
		
	}
	
	void button3(){
		
		if(GameManager.Instance.tatoo>0){
			t3.SetActive(true);
			
			t3.GetComponent<tk2dSprite>().SetSprite(t3.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName(GameManager.Instance.tatoo.ToString()+" 2"));
		}
		
		if(GameManager.Instance.tatoo==0){
			t3.SetActive(false);
		}

	}

	// Update is called once per frame
	void Update () {
	

	
	}
}
