/*
 * Lets the player decorate the boat painted earlier. Start shows Boat1 in the colour stored in
 * GameManager.Instance.paint, and change(i) passes control to one of three buttons. Each button
 * steps a GameManager counter (baloon, star or tatoo) through 1..6 and back to 0. It shows that
 * counter's sprite on t1, t2 or t3, or hides the object at 0, and plays the TaskP burst and TaskS
 * sound at that item. Update hides every item whose counter is 0 on each frame.
 */
using UnityEngine;

public class s6_decor : MonoBehaviour {

	/// <summary>
	/// Decoration objects for baloon, star and tatoo; nothing here assigns them, so they must be
	/// set in the Inspector.
	/// </summary>
	public GameObject t1;
	public GameObject t2;
	public GameObject t3;

	int x1;
	int x2;
	int x3;
	
	// Use this for initialization
	void Start () {
		
		GameObject.Find("TaskP").GetComponent<Renderer>().sortingOrder=25;

		iTween.MoveTo(GameObject.Find("cloud1"),iTween.Hash(
			"x",0f,"time",4f,"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear			
			));
		
		iTween.MoveTo(GameObject.Find("cloud2"),iTween.Hash(
			"x",2.5f,"time",3.5f,"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear			
			));
		
		boat(GameManager.Instance.paint);

	}
	
	/// <summary>
	/// Paint values outside 1..4 leave Boat1 with the sprite it had in the scene.
	/// </summary>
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
	/// The next button slides to x 3.94 after every call, even for i outside 1..3, which changes no
	/// counter.
	/// </summary>
	void change(int i){
		if(i==1){
			button1();
		}
		
		if(i==2){
			button2();
		}
		
		if(i==3){
			button3();
		}
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash(
			"x",3.94f,"speed",5f,"easetype",iTween.EaseType.easeOutBounce
			));
	}
	
	void button1(){
		// Cycle example: 6 becomes 7, wraps to 0 and t1 is hidden; 0 becomes 1 and shows sprite
		// "1".
		GameManager.Instance.baloon++;

		if(GameManager.Instance.baloon==7){
			GameManager.Instance.baloon=0;
		}

		if(GameManager.Instance.baloon>0){
			t1.SetActive(true);
			
			// Sprite names are the counter as text: "4" here, "4 1" for star and "4 2" for tatoo.
			t1.GetComponent<tk2dSprite>().SetSprite(t1.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName(GameManager.Instance.baloon.ToString()));
		}
		
		if(GameManager.Instance.baloon==0){
			t1.SetActive(false);
		}

			// The burst moves to the item even when it was just hidden.
			GameObject.Find("TaskP").transform.position=t1.transform.position;
			GameObject.Find("TaskP").GetComponent<ParticleSystem>().Play();
			GameObject.Find("TaskS").GetComponent<AudioSource>().Play();
	}
	
	void button2(){
		GameManager.Instance.star++;
		
		if(GameManager.Instance.star==7){
			GameManager.Instance.star=0;
		}
	
		if(GameManager.Instance.star>0){
			t2.SetActive(true);
			
			t2.GetComponent<tk2dSprite>().SetSprite(t2.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName(GameManager.Instance.star.ToString()+" 1"));
		}
		
		if(GameManager.Instance.star==0){
			t2.SetActive(false);
		}

			GameObject.Find("TaskP").transform.position=t2.transform.position;
			GameObject.Find("TaskP").GetComponent<ParticleSystem>().Play();
			GameObject.Find("TaskS").GetComponent<AudioSource>().Play();


	}
	
	void button3(){
		GameManager.Instance.tatoo++;
		
		if(GameManager.Instance.tatoo==7){
			GameManager.Instance.tatoo=0;
		}

		if(GameManager.Instance.tatoo>0){
			t3.SetActive(true);
			
			t3.GetComponent<tk2dSprite>().SetSprite(t3.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName(GameManager.Instance.tatoo.ToString()+" 2"));
		}
		
		if(GameManager.Instance.tatoo==0){
			t3.SetActive(false);
		}
			GameObject.Find("TaskP").transform.position=t3.transform.position;
			GameObject.Find("TaskP").GetComponent<ParticleSystem>().Play();
			GameObject.Find("TaskS").GetComponent<AudioSource>().Play();
	}
	
	void next(){
		Application.LoadLevel(Application.loadedLevel+1);
	}
	
	void back(){
		Application.LoadLevel(Application.loadedLevel-1);
	}
	
	// Update is called once per frame
	void Update () {

		// Runs every frame, so an item stays hidden whenever its counter reads 0, whatever set it.
		if(GameManager.Instance.baloon==0){
			t1.SetActive(false);
		}
		
		if(GameManager.Instance.star==0){
			t2.SetActive(false);
		}
		
		if(GameManager.Instance.tatoo==0){
			t3.SetActive(false);
		}
	}
}
