/*
 * Runs a boat-painting round in which iTween completion callbacks carry control from step to step.
 * boat(i) stores the colour in GameManager.Instance.paint and present_boat and recolours Boat1. It
 * then rotates part1, after which top() raises paint and nowPaint() turns on the four tap buttons.
 * Each tap(i) tints particle systems p1..p4, plays one, and starts a reveal_boat coroutine that
 * fades Boat2. Once Boat2's alpha is 0.1 or below, the coroutine gives Boat2 the new sprite at
 * full alpha, disables the taps, lowers paint, shows next and resets tapUsed for another round.
 */
using UnityEngine;
using System.Collections;

public class s5_paint : MonoBehaviour {

	bool st;
	
	/// <summary>
	/// Desired state of the four tap buttons; disable_enable_taps copies it onto them, so set it
	/// first and then call that method.
	/// </summary>
	bool tapsOn;
	
	/// <summary>
	/// Colour from the last boat(i) call; reveal_boat reads it to give Boat2 the same sprite Boat1
	/// already shows.
	/// </summary>
	int present_boat;

	/// <summary>
	/// One flag per tap button (index i-1 for tap i), so each tap counts once per round;
	/// reveal_boat clears all four when the reveal completes.
	/// </summary>
	bool[] tapUsed=new bool[4];

	// Use this for initialization
	void Start () {
		// Taps stay disabled until nowPaint runs at the end of the animation chain that boat()
		// starts.
		tapsOn=false;
		disable_enable_taps();
		
		// The pingPong loops never complete, so the clouds drift back and forth for the life of
		// the scene.
		iTween.MoveTo(GameObject.Find("cloud1"),iTween.Hash(
			"x",0f,"time",4f,"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear			
			));
		
		iTween.MoveTo(GameObject.Find("cloud2"),iTween.Hash(
			"x",2.5f,"time",3.5f,"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear			
			));
		
	}

	void paint(){
		iTween.RotateTo(GameObject.Find("part1"),iTween.Hash(
			"z",360f,"time",2f,"easetype",iTween.EaseType.linear
			));
	}

	/// <summary>
	/// The sequence is: rotate part1, then top(), then nowPaint(). The paint button stays disabled
	/// until reveal_boat finishes the reveal, so a new colour cannot start mid-round. Values
	/// outside 1..4 are still stored but leave Boat1 unchanged.
	/// </summary>
	void boat(int i){
		GameManager.Instance.paint=i;
		
		GameObject.Find("paint").GetComponent<tk2dButton>().enabled=false;
		
		// iTween calls top on this object by name when the rotation completes, so renaming top
		// breaks the chain.
		iTween.RotateTo(GameObject.Find("part1"),iTween.Hash(
			"z",180f,"time",2f,"easetype",iTween.EaseType.linear,
			"oncomplete","top",
			"oncompletetarget",gameObject
			));
		
		present_boat= i;
		
		// Boat1 changes colour at once, while Boat2 keeps its previous sprite until reveal_boat
		// swaps it.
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

	void top(){
		// Raises paint to y 4.34 over 1 s, then calls nowPaint; down() moves it back to y 2.15.
		iTween.MoveTo(GameObject.Find("paint"),iTween.Hash(
			"y",4.34f,"time",1f,"easetype",iTween.EaseType.linear,
			"oncomplete","nowPaint",
			"oncompletetarget",gameObject
			));
	}

	void nowPaint(){
		tapsOn=true;
		disable_enable_taps();
		

		
		for(int i=1; i<5; i++){
			// The first round adds ScaleBtnEffect. Later rounds resume the tweens that tap() paused,
			// so no second component is added.
			if(GameObject.Find("tap"+i).GetComponent<ScaleBtnEffect>()==null){
				GameObject.Find("tap"+i).AddComponent<ScaleBtnEffect>();
			}else{
				iTween.Resume(GameObject.Find("tap"+i));
			}
		}
	}

	void down(){
		iTween.MoveTo(GameObject.Find("paint"),iTween.Hash(
			"y",2.15f,"time",1f,"easetype",iTween.EaseType.linear
			));
	}

	void disable_enable_taps(){
		GameObject.Find("tap1").GetComponent<tk2dButton>().enabled=tapsOn;
		GameObject.Find("tap2").GetComponent<tk2dButton>().enabled=tapsOn;
		GameObject.Find("tap3").GetComponent<tk2dButton>().enabled=tapsOn;
		GameObject.Find("tap4").GetComponent<tk2dButton>().enabled=tapsOn;
	}

	/// <summary>
	/// i must be 1..4, because it indexes tapUsed at i-1 and names tap{i} and p{i}. For paint 1..4,
	/// all four particle systems take the matching GameManager colour; any other value leaves their
	/// last colour.
	/// </summary>
	void tap(int i){

		if(GameManager.Instance.paint ==1){
			for(int j=1; j<5; j++){
				GameObject.Find("p"+j).GetComponent<ParticleSystem>().startColor= GameManager.Instance.blue;
			}
		}

		if(GameManager.Instance.paint ==2){
			for(int j=1; j<5; j++){
				GameObject.Find("p"+j).GetComponent<ParticleSystem>().startColor= GameManager.Instance.yellow;
			}
		}

		if(GameManager.Instance.paint ==3){
			for(int j=1; j<5; j++){
				GameObject.Find("p"+j).GetComponent<ParticleSystem>().startColor= GameManager.Instance.purple;
			}
		}

		if(GameManager.Instance.paint ==4){
			for(int j=1; j<5; j++){
				GameObject.Find("p"+j).GetComponent<ParticleSystem>().startColor= GameManager.Instance.green;
			}
		}

		if(!tapUsed[i-1]){
			// Pauses the tap's running tweens before the 1 s spin to z 480; nowPaint resumes them
			// in the next round.
			iTween.Pause(GameObject.Find("tap"+i));
			iTween.RotateTo(GameObject.Find("tap"+i),iTween.Hash(
				"z",480f,"time",1f,"easetype",iTween.EaseType.linear			
				));
			
			tapUsed[i-1]=true;
		
			GameObject.Find("p"+i).GetComponent<ParticleSystem>().Play();
			
			// Each first tap starts its own coroutine, so up to four fades can act on Boat2 at
			// once.
			StartCoroutine(reveal_boat());

		}
	}

	void next(){
		// Loads the neighbouring scene by build index: +1 here, -1 in back().
		Application.LoadLevel(Application.loadedLevel+1);
	}
	
	void back(){
		Application.LoadLevel(Application.loadedLevel-1);
	}

	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Each run lowers Boat2's alpha by 0.0025 per step for up to 100 steps, at most 0.25 in total,
	/// and skips steps once alpha is 0. Starting from alpha 1, one tap leaves 0.75, so the reveal
	/// below needs the fades of all four taps before alpha falls to 0.1.
	/// </summary>
	IEnumerator reveal_boat(){
		
		for(int i=0; i<100; i++){
			if(GameObject.Find("Boat2").GetComponent<tk2dSprite>().color.a>0){
				GameObject.Find("Boat2").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("Boat2").GetComponent<tk2dSprite>().color.a-0.0025f);
				// Asks for a 0.001 s wait, so in practice each step lasts about one frame.
				yield return new WaitForSeconds(0.001f);
			}
		}
		
		if(GameObject.Find("Boat2").GetComponent<tk2dSprite>().color.a<=0.1f){

		if(present_boat==1){
			GameObject.Find("Boat2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Boat2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("blue boat"));
		}
		
		if(present_boat==2){
			GameObject.Find("Boat2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Boat2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("yellow boat"));
		}
		
		if(present_boat==3){
			GameObject.Find("Boat2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Boat2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("purple boat"));
		}
		
		if(present_boat==4){
			GameObject.Find("Boat2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Boat2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("green boat"));
		}

			// Restores full alpha, which also resets the tint to white, so the new colour shows.
			GameObject.Find("Boat2").GetComponent<tk2dSprite>().color=new Color(1,1,1,1f);

			tapsOn=false;
			disable_enable_taps();

			iTween.MoveTo(GameObject.Find("next"),iTween.Hash(
				"x",3.94f,"speed",5f,"easetype",iTween.EaseType.easeOutBounce
				));

			down();

			GameObject.Find("TaskP").GetComponent<Renderer>().sortingOrder=25;
			GameObject.Find("TaskP").GetComponent<ParticleSystem>().Play();
			GameObject.Find("TaskS").GetComponent<AudioSource>().Play();
			
			// Re-enabling paint only here, after the reveal, is what lets the next boat(i) round
			// start.
			GameObject.Find("paint").GetComponent<tk2dButton>().enabled=true;

			// Clearing the flags lets every tap fire again in the next round.
			tapUsed[0]=false;
			tapUsed[1]=false;
			tapUsed[2]=false;
			tapUsed[3]=false;
		}
	}
	

}
