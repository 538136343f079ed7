/*
 * Runs a scripted building scene in stages counted by step: parts and nails slide in with iTween,
 * the player hammers nails, glue is spread, more parts arrive, and a drill finishes the build
 * before the "next" object slides on screen. Each stage ends by tweening a tool back to its rest
 * spot with an oncomplete callback (hammer_pos, drill_pos) that reattaches its Drag1 and
 * jelly_effect2 components. hammer1 runs after every nail hit and reads only the static nail flags
 * of the current step; once they are all cleared it advances step, retags tool1 and brings in the
 * next parts. Every object is looked up by name with GameObject.Find, so a missing name makes the
 * following GetComponent call throw a NullReferenceException.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class s3_build : MonoBehaviour {
   /// <summary>
   /// One flag per nail of each step, true until that nail is hit. These flags are static, so they
   /// outlive a scene reload; Start sets every one back to true. A step counts as finished only
   /// when every flag of its array is false.
   /// </summary>
   public static bool[] step1Nails = new bool[5];
   public static bool[] step2Nails = new bool[2];
   public static bool[] step3Nails = new bool[3];
   public static bool[] step4Nails = new bool[2];
   /// <summary>
   /// Scratch result of hammer1's step-1 check, recomputed from step1Nails on every hit.
   /// </summary>
   bool step1Done;
   /// <summary>
   /// Current stage, 1 to 5: hammer1 sets 2, 3 and 4, and drill_func1 sets 5. Each branch of
   /// hammer1 also requires its own step value, so one hit advances at most one stage.
   /// </summary>
   int step=1;
   /// <summary>
   /// Cleared by the first tool_drag, so the hand1 to hand5 hints are placed only once.
   /// </summary>
   bool firstToolDrag=true;
   bool showHand6;
   /// <summary>
   /// Hint object shown by the first tool_drag and hidden again by the first hit_nail.
   /// </summary>
   public GameObject hand;
   void next()
   {
      // Loads the scene at the next build index; back loads the previous index the same way.
      Application.LoadLevel(Application.loadedLevel+1);
   }
   
   void back()
   {
      Application.LoadLevel(Application.loadedLevel-1);
   }
   
   // Use this for initialization
   void Start () {
     // hand6 and hand7 start at sorting order -1 and are raised to 20 and 40 when their stage
     // begins.
     GameObject.Find("hand6").GetComponent<tk2dSprite>().SortingOrder = -1;
     GameObject.Find("hand7").GetComponent<tk2dSprite>().SortingOrder = -1;
     // Order 55 puts the task particles above sprites at lower orders, such as the 20 and 40 given
     // to hand6 and hand7.
     GameObject.Find("TaskParticle").GetComponent<Renderer>().sortingOrder=55;
     GameObject.Find("TaskP").GetComponent<Renderer>().sortingOrder=55;
     hand.SetActive(false);
     // tool1's tag starts as "hammer" and becomes hammer2 to hammer5 as the stages advance.
     GameObject.Find("tool1").tag="hammer";
      for(int i=0; i<5; i++){
	 step1Nails[i]=true;
      }
      for(int i=0; i<2; i++){
	 step2Nails[i]=true;
	 step3Nails[i]=true;
	 step4Nails[i]=true;
      }
      // step3Nails has three entries but the shared loop above stops at index 2, so the last entry
      // is set here.
      step3Nails[2]=true;
      TsAdsManager.ShowUnityAd();
   } 
   
   void part_come()
   {   
     // Only step 1 slides parts in, but b1's button is disabled and its tweens paused at any step.
     if(step==1)
      sub_part1();
     GameObject.Find("b1").GetComponent<tk2dButton>().enabled=false;
     iTween.Pause(GameObject.Find("b1"));
   }
   
   void sub_part1()
   {
      // Staggered arrivals: parts 2 to 6 start every 0.5 s from 0 to 2 s and take 0.6 s each;
      // nails 1 to 5 start every 0.5 s from 3 to 5 s and take 0.4 s each, so the last nail lands
      // at 5.4 s, before the hammer sets off at 6 s.
      iTween.MoveTo(GameObject.Find("part2"), iTween.Hash("x",0f, "y",0f, "isLocal",true, "time", .6f, "delay", 0f, "easetype",iTween.EaseType.spring));   	
      iTween.MoveTo(GameObject.Find("part3"), iTween.Hash("x",0f, "y",0f, "isLocal",true, "time", .6f, "delay", .5f, "easetype",iTween.EaseType.spring));   	
      iTween.MoveTo(GameObject.Find("part4"), iTween.Hash("x",0f, "y",0f, "isLocal",true, "time", .6f, "delay", 1f, "easetype",iTween.EaseType.spring));   	
      iTween.MoveTo(GameObject.Find("part5"), iTween.Hash("x",0f, "y",0f, "isLocal",true, "time", .6f, "delay", 1.5f, "easetype",iTween.EaseType.spring));   	
      iTween.MoveTo(GameObject.Find("part6"), iTween.Hash("x",0f, "y",0f, "isLocal",true, "time", .6f, "delay", 2f, "easetype",iTween.EaseType.spring));   	
      iTween.MoveTo(GameObject.Find("nail1"), iTween.Hash("x",-2f, "y",0f, "isLocal",true, "time", .4f, "delay", 3f, "easetype",iTween.EaseType.spring));   	
      iTween.MoveTo(GameObject.Find("nail2"), iTween.Hash("x",0f, "y",0.6f, "isLocal",true, "time", .4f, "delay", 3.5f, "easetype",iTween.EaseType.spring));   	
      iTween.MoveTo(GameObject.Find("nail3"), iTween.Hash("x",2f, "y",0.6f, "isLocal",true, "time", .4f, "delay", 4f, "easetype",iTween.EaseType.spring));   	
      iTween.MoveTo(GameObject.Find("nail4"), iTween.Hash("x",0f, "y",-0.6f, "isLocal",true, "time", .4f, "delay", 4.5f, "easetype",iTween.EaseType.spring));   	
      iTween.MoveTo(GameObject.Find("nail5"), iTween.Hash("x",2f, "y",-0.6f, "isLocal",true, "time", .4f, "delay", 5f, "easetype",iTween.EaseType.spring));   	

      // Sets the 77.3 degree rest angle before the move, the same pose hammer_pos uses.
      GameObject.Find("tool1").transform.localRotation = Quaternion.Euler( 0f, 0f, 77.3f );
      // iTween calls tool_drag by name on this.gameObject when the move ends, so renaming
      // tool_drag breaks the hand-off.
      iTween.MoveTo(GameObject.Find("tool1"), iTween.Hash("x",4.06f, "y",1.8f, "isLocal",true, "time", .4f, "delay", 6f, "easetype",iTween.EaseType.spring, "oncomplete", "tool_drag", "oncompletetarget", this.gameObject));
   }
   
   public void hammer_pos()
   {
      // showHand6 is set only by glue_next, so hand6 is raised once, the first time the hammer
      // comes back after gluing.
      if(showHand6){
	 showHand6=false;
      GameObject.Find("hand6").GetComponent<tk2dSprite>().SortingOrder = 20;
      }
      GameObject.Find("tool1").transform.localRotation = Quaternion.Euler( 0f, 0f, 77.3f );
      // Same local rest spot (4.06, 1.8) as in sub_part1, but with no delay.
      iTween.MoveTo(GameObject.Find("tool1"), iTween.Hash("x",4.06f, "y",1.8f, "isLocal",true, "time", .4f, "delay", 0f, "easetype",iTween.EaseType.spring, "oncomplete", "tool_drag", "oncompletetarget", this.gameObject));
   }
   
   void tool_drag()
   {
      if(firstToolDrag){
   firstToolDrag = false;
      hand.SetActive(true);
      for( int i=1; i<6; i++){
	 // Each hint hand i is placed on nail i and then raised. For example, a nail at world (2, 0.6)
	 // puts its hand at (2.1, 1.3).
	 GameObject.Find("hand"+i).transform.position = GameObject.Find("nail"+i).transform.position;   
	 // Assigning a Vector2 to position sets z to 0.
	 GameObject.Find("hand"+i).transform.position = new Vector2(GameObject.Find("hand"+i).transform.position.x+.1f, GameObject.Find("hand"+i).transform.position.y+.7f);
	 GameObject.Find("hand"+i).AddComponent<DownArrowEffect>();
      }   
      }
      // tool_drag runs after every hammer_pos, so these checks keep Drag1 and jelly_effect2 from
      // being added twice.
      if(GameObject.Find("tool1").GetComponent<Drag1>()==null){
      GameObject.Find("tool1").AddComponent<Drag1>();
      } 
      if(GameObject.Find("tool1").GetComponent<jelly_effect2>()==null){
      GameObject.Find("tool1").AddComponent<jelly_effect2>();
      }
   }
 
   public void drill_pos()
   {
   // The drill rests at angle 0 at local (2.85, 1.8), beside the hammer's rest spot, and
   // drill_drag runs when it arrives.
   GameObject.Find("drill").transform.localRotation = Quaternion.Euler( 0f, 0f, 0f );
      iTween.MoveTo(GameObject.Find("drill"), iTween.Hash("x",2.85f, "y",1.8f, "isLocal",true, "time", .4f, "delay", 0f, "easetype",iTween.EaseType.spring, "oncomplete", "drill_drag", "oncompletetarget", this.gameObject));
   } 
   
   void drill_drag()
   {
     // drill_pos can run several times per stage, so each component is added only when it is
     // absent.
     if(GameObject.Find("drill").GetComponent<Drag1>()==null){
      GameObject.Find("drill").AddComponent<Drag1>();
      } 
      if(GameObject.Find("drill").GetComponent<jelly_effect2>()==null){
      GameObject.Find("drill").AddComponent<jelly_effect2>();
      } 
      
   } 
   // Update is called once per frame
   void Update () {
	
   }
   
   public void hit_nail(GameObject nail)
   {
      hand.SetActive(false);
      // The sound starts only when it is not already playing, so quick repeated hits do not
      // restart it.
      if(!GameObject.Find("hammerS").GetComponent<AudioSource>().isPlaying){
      GameObject.Find("hammerS").GetComponent<AudioSource>().Play();
      }
      // hit_nail does not clear any flag itself; the step checks run at the end of hammer1, after
      // the animation.
      StartCoroutine(hammer1(nail));
   }
   
   public IEnumerator hammer1(GameObject nail)
   {
      // The ping-pong rotation loops until iTween.Stop below. The full swing lasts 0.4 + 3 × 0.2 =
      // 1.0 s.
      iTween.RotateTo(GameObject.Find("tool1"), iTween.Hash("z",8.5f, "time", .1f, "looptype",iTween.LoopType.pingPong, "easetype",iTween.EaseType.spring));
      yield return new WaitForSeconds(.4f);
      // The nail shrinks in three taps, to 0.8, 0.7 and 0.6.
      iTween.ScaleTo(nail, iTween.Hash("x",.8f,"y",.8f, "time", .1f, "easetype",iTween.EaseType.spring));
      yield return new WaitForSeconds(.2f);
      iTween.ScaleTo(nail, iTween.Hash("x",.7f,"y",.7f, "time", .1f, "easetype",iTween.EaseType.spring));
      yield return new WaitForSeconds(.2f);
      iTween.ScaleTo(nail, iTween.Hash("x",.6f,"y",.6f, "time", .1f, "easetype",iTween.EaseType.spring));
      yield return new WaitForSeconds(.2f);
      iTween.Stop(GameObject.Find("tool1"));
      // step1Done stays true only if all five step1Nails flags are false.
      step1Done=true;
      for(int i=0; i<5; i++)
      {
         if(step1Nails[i]){
	    step1Done=false;
	 }
      }
      // Example: flags {false, false, true, false, false} leave step1Done false, so at step 1 no
      // branch matches and the last branch returns the hammer.
      if(step1Done && step==1)
      {
	 GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().Play();
	 GameObject.Find("TaskSound").GetComponent<AudioSource>().Play();
	 if(GameObject.Find("tool1").GetComponent<Drag1>()){
	    Destroy(GameObject.Find("tool1").GetComponent<Drag1>());
	 }
	 Debug.Log("go hammer");
	 // This move uses world coordinates (isLocal false), unlike the other tool1 moves, which use
	 // local ones.
	 iTween.MoveTo(GameObject.Find("tool1"), iTween.Hash("x",11.06f, "y", 1.8f, "isLocal",false, "time",.6f, "delay",0f,"easetype",iTween.EaseType.spring));	
	 step=2;
	 // The glue's 0.6 s delay matches the hammer's 0.6 s exit. glue_drag runs when the glue
	 // arrives.
	 iTween.MoveTo(GameObject.Find("glue"), iTween.Hash("x",3.4f, "y",1.8f, "isLocal",true, "time", .9f, "delay", .6f, "easetype",iTween.EaseType.spring, "oncomplete", "glue_drag", "oncompletetarget", this.gameObject));
      }
      else if(!step2Nails[0] && !step2Nails[1] && step==2)
      { 
	 GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().Play();
	 GameObject.Find("TaskSound").GetComponent<AudioSource>().Play();
	 if(GameObject.Find("tool1").GetComponent<Drag1>()!=null){
	    Destroy(GameObject.Find("tool1").GetComponent<Drag1>());
	    if(GameObject.Find("tool1").GetComponent<Drag1>()!=null){
	    Destroy(GameObject.Find("tool1").GetComponent<Drag1>());
	    }
	 } 
	 iTween.MoveTo(GameObject.Find("tool1"), iTween.Hash("x",9.06f, "y",1.8f, "isLocal",true, "time", .4f, "delay", 0f, "easetype",iTween.EaseType.spring));   	
	 step=3;
	 // Only x is tweened for part11 and part12, so their y stays as placed. part12 starts at 1 s,
	 // and its arrival calls hammer_pos, which brings the hammer back.
	 iTween.MoveTo(GameObject.Find("part11"), iTween.Hash("x",0, "isLocal",true, "time", .8f, "delay", .4f, "easetype",iTween.EaseType.spring));  
	 if(GameObject.Find("tool1").GetComponent<Drag1>()!=null){
	    Destroy(GameObject.Find("tool1").GetComponent<Drag1>());
	    if(GameObject.Find("tool1").GetComponent<Drag1>()!=null){
	    Destroy(GameObject.Find("tool1").GetComponent<Drag1>());
	    }
	 }   
	 iTween.MoveTo(GameObject.Find("part12"), iTween.Hash("x",0, "isLocal",true, "time", .8f, "delay", 1f, "easetype",iTween.EaseType.spring, "oncomplete", "hammer_pos", "oncompletetarget", this.gameObject));  
	 // Because of the tag change, the hammer's tag now marks the step-3 nails.
	 GameObject.Find("tool1").tag="hammer4";
      }
      else if(!step3Nails[0] && !step3Nails[1] && !step3Nails[2] && step==3)
      {
	 GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().Play();
	 GameObject.Find("TaskSound").GetComponent<AudioSource>().Play();
	 iTween.MoveTo(GameObject.Find("tool1"), iTween.Hash("x",9.06f, "y",1.8f, "isLocal",true, "time", .4f, "delay", 0f, "easetype",iTween.EaseType.spring));   	
	 step=4;
	 iTween.MoveTo(GameObject.Find("part14"), iTween.Hash("x",0, "isLocal",true, "time", 1f, "delay", .5f, "easetype",iTween.EaseType.spring, "oncomplete", "hammer_pos", "oncompletetarget", this.gameObject));  
	 GameObject.Find("tool1").tag="hammer5";
      }
      else if(!step4Nails[0] && !step4Nails[1] && step==4)
      { 
	 drill_func1();
	 GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().Play();
	 GameObject.Find("TaskSound").GetComponent<AudioSource>().Play();
      }
      else
      {
	 // Reached when the current step still has a nail left. hammer_pos returns the hammer to its
	 // rest spot, and its tool_drag lets the player drag it again.
	 Debug.Log("dont go");
	 hammer_pos();
      }
   }
   
   void glue_drag()
   {
      // These components are added without presence checks. glue_drag is the oncomplete target of
      // the glue tween started in hammer1's step-1 branch.
      GameObject.Find("glue").AddComponent<Drag1>();
      GameObject.Find("glue").AddComponent<jelly_effect>();
      GameObject.Find("glue").tag="glue";
   }
   
   public void glue1()
   {
      // The glue follows the iTweenPath "glue_path1" for 4 s and then calls glue_next, while glue2
      // fades part7 in at the same time.
      iTween.MoveTo(GameObject.Find("glue"), iTween.Hash("path",iTweenPath.GetPath("glue_path1"), "isLocal",true, "time", 4f, "delay", 0f, "easetype",iTween.EaseType.spring, "oncomplete", "glue_next", "oncompletetarget", this.gameObject) );
      StartCoroutine(glue2());
   }
   
   IEnumerator glue2()
   {
      // part7's alpha rises by 0.02 every 0.04 s over 100 steps, about 4 s, matching the path
      // tween. RGB is reset to white on every step.
      float alphaStep=.02f;
      for(int i=0; i<100; i++)
      {     
	 GameObject.Find("part7").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f, GameObject.Find("part7").GetComponent<tk2dSprite>().color.a+alphaStep);
	 yield return new WaitForSeconds(.04f);
      }
   }
   
   void glue_next()
   {
      // The glue exits to x 9.06. part8 starts at 0.5 s and part9 at 1.7 s, and part9's arrival
      // calls hammer_pos.
      iTween.MoveTo(GameObject.Find("glue"), iTween.Hash("x",9.06f, "y",1.8f, "isLocal",true, "time", .4f, "delay", 0f, "easetype",iTween.EaseType.spring));   	
      iTween.MoveTo(GameObject.Find("part8"), iTween.Hash("x",0f, "y", 0f, "isLocal",true, "time", 1f, "delay", .5f, "easetype",iTween.EaseType.spring));   	
      iTween.MoveTo(GameObject.Find("part9"), iTween.Hash("x",0f, "y",0f, "isLocal",true, "time", 1f, "delay", 1.7f, "easetype",iTween.EaseType.spring, "oncomplete", "hammer_pos", "oncompletetarget", this.gameObject));   	
      GameObject.Find("tool1").tag="hammer2";
      // showHand6 makes the next hammer_pos raise hand6.
      showHand6=true;
   }
   
   public void pivot91()
   {
      // pivot91 hammers two fixed spots in turn without dragging, each with a 2 s swing followed
      // by a 0.2 s pause.
      if(!GameObject.Find("hammerS").GetComponent<AudioSource>().isPlaying){
      GameObject.Find("hammerS").GetComponent<AudioSource>().Play();
      }
      StartCoroutine(pivot911());
   }
   
   /// <summary>
   /// Parenting dance that lands the hammer head on target. pivot is detached from tool1 and moved
   /// to target, tool1 is placed at a fixed local offset (103, -166) from it, then tool1 returns to
   /// Main and pivot becomes its child again. pivot must leave tool1 before tool1 can be made pivot's
   /// child.
   /// </summary>
   void place_hammer(GameObject target)
   {
      GameObject.Find("pivot").transform.parent = GameObject.Find("Main").transform;
      GameObject.Find("pivot").transform.position = target.transform.position;
      GameObject.Find("tool1").transform.parent = GameObject.Find("pivot").transform;
      GameObject.Find("tool1").transform.localPosition = new Vector3(103f, -166f, 0f);
      GameObject.Find("tool1").transform.parent = GameObject.Find("Main").transform;
      GameObject.Find("pivot").transform.parent = GameObject.Find("tool1").transform;
   }
   
   IEnumerator pivot911()
   {
      // place_hammer lands the hammer head on pivot91 before the first swing.
      place_hammer(GameObject.Find("pivot91"));
      iTween.RotateTo(GameObject.Find("tool1"), iTween.Hash("z",8.5f, "time", .1f, "looptype",iTween.LoopType.pingPong, "easetype",iTween.EaseType.spring));
      yield return new WaitForSeconds(2f);
      iTween.Stop(GameObject.Find("tool1"));
      yield return new WaitForSeconds(.2f);
      // tool1 gets its rest angle back before the second placement, so the fixed offset is applied
      // in the same pose as the first time.
      GameObject.Find("tool1").transform.localRotation = Quaternion.Euler( 0f, 0f, 77.3f );
      place_hammer(GameObject.Find("pivot92"));
      if(!GameObject.Find("hammerS").GetComponent<AudioSource>().isPlaying){
      GameObject.Find("hammerS").GetComponent<AudioSource>().Play();
      }
      iTween.RotateTo(GameObject.Find("tool1"), iTween.Hash("z",8.5f, "time", .1f, "looptype",iTween.LoopType.pingPong, "easetype",iTween.EaseType.spring));
      yield return new WaitForSeconds(2f);      
      iTween.Stop(GameObject.Find("tool1"));
      yield return new WaitForSeconds(.2f);
      // tool1 slides off to local x 10. The 0.6 s wait covers its 0.4 s move before part10 comes
      // in and its arrival calls hammer_pos.
      iTween.MoveTo(GameObject.Find("tool1"), iTween.Hash("x",10f, "isLocal",true, "time", .4f, "delay", 0f, "easetype",iTween.EaseType.spring));   	
      yield return new WaitForSeconds(.6f);
      iTween.MoveTo(GameObject.Find("part10"), iTween.Hash("x",0, "isLocal",true, "time", .8f, "delay", 0f, "easetype",iTween.EaseType.spring, "oncomplete", "hammer_pos", "oncompletetarget", this.gameObject)); 
      GameObject.Find("tool1").tag="hammer3";
   }
  
   void drill_func1()
   {
   // The hammer exits, and part17.5's arrival starts the drill stage through drill_pos.
   iTween.MoveTo(GameObject.Find("tool1"), iTween.Hash("x",9.06f, "y",1.8f, "isLocal",true, "time", .4f, "delay", 0f, "easetype",iTween.EaseType.spring));   	
      step=5;
    iTween.MoveTo(GameObject.Find("part17.5"), iTween.Hash("x",0, "isLocal",true, "time", 1f, "delay", .5f, "easetype",iTween.EaseType.spring, "oncomplete", "drill_pos", "oncompletetarget", this.gameObject));
    GameObject.Find("drill").tag="drill1";  
    // Raises hand7 to sorting order 40 for the drill stage.
    GameObject.Find("hand7").GetComponent<tk2dSprite>().SortingOrder = 40; 
   }
   
   public void do_drill1()
   {
      StartCoroutine(I_drill1());
   }
   
   IEnumerator I_drill1()
   {  
      // Two 1.2 s drilling bursts, one where the drill stands and one at d2. Each shakes the drill
      // with a fast ping-pong rotation and plays drillS only when it is not already playing.
      if(!GameObject.Find("drillS").GetComponent<AudioSource>().isPlaying){
      GameObject.Find("drillS").GetComponent<AudioSource>().Play();
      }
      iTween.RotateTo(GameObject.Find("drill"), iTween.Hash("z",-10f, "time", .03f, "looptype",iTween.LoopType.pingPong, "easetype",iTween.EaseType.spring));
      yield return new WaitForSeconds(1.2f);           
      iTween.Stop(GameObject.Find("drill"));
      if(GameObject.Find("drillS").GetComponent<AudioSource>().isPlaying){
      GameObject.Find("drillS").GetComponent<AudioSource>().Stop();
      }
      yield return new WaitForSeconds(.2f);           
      // The angle is reset to 0 and the drill jumps to d2 for the second hole.
      GameObject.Find("drill").transform.localRotation = Quaternion.Euler( 0f, 0f, 0f );            
      GameObject.Find("drill").transform.position = GameObject.Find("d2").transform.position;            
      yield return new WaitForSeconds(.2f);      
      if(!GameObject.Find("drillS").GetComponent<AudioSource>().isPlaying){
      GameObject.Find("drillS").GetComponent<AudioSource>().Play();
      }
      iTween.RotateTo(GameObject.Find("drill"), iTween.Hash("z",-10f, "time", .03f, "looptype",iTween.LoopType.pingPong, "easetype",iTween.EaseType.spring));
      yield return new WaitForSeconds(1.2f);           
      iTween.Stop(GameObject.Find("drill"));      
      if(GameObject.Find("drillS").GetComponent<AudioSource>().isPlaying){
      GameObject.Find("drillS").GetComponent<AudioSource>().Stop();
      }
      // drill_pos returns the drill now, and part17's arrival calls drill_pos again.
      drill_pos();
      iTween.MoveTo(GameObject.Find("part17"), iTween.Hash("x",0, "isLocal",true, "time", .8f, "delay", 0f, "easetype",iTween.EaseType.spring, "oncomplete", "drill_pos", "oncompletetarget", this.gameObject));
      GameObject.Find("drill").tag="drill2";
      GameObject.Find("hand7").GetComponent<tk2dSprite>().SortingOrder = 40;
   }
   
   public void do_drill3()
   {
      StartCoroutine(I_drill3());
   }
   
   IEnumerator I_drill3()
   {  
      // The last drilling pass: a single 1.2 s burst, after which the drill is sent off to local x
      // 10.
      if(!GameObject.Find("drillS").GetComponent<AudioSource>().isPlaying){
      GameObject.Find("drillS").GetComponent<AudioSource>().Play();
      }
      iTween.RotateTo(GameObject.Find("drill"), iTween.Hash("z",-10f, "time", .03f, "looptype",iTween.LoopType.pingPong, "easetype",iTween.EaseType.spring));
      yield return new WaitForSeconds(1.2f);      
      iTween.Stop(GameObject.Find("drill"));      
      if(GameObject.Find("drillS").GetComponent<AudioSource>().isPlaying){
      GameObject.Find("drillS").GetComponent<AudioSource>().Stop();
      }
      yield return new WaitForSeconds(.2f);      
      GameObject.Find("drill").transform.localRotation = Quaternion.Euler( 0f, 0f, 0f );      
      drill_pos();
      // This move starts on the same frame as drill_pos's move to the rest spot.
      iTween.MoveTo(GameObject.Find("drill"), iTween.Hash("x",10, "isLocal",true, "time", .8f, "delay", 0f, "easetype",iTween.EaseType.spring));
      // The "next" object slides to x 3.94 at a constant speed of 5 units per second.
      iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x",3.94f, "speed",5f, "easetype",iTween.EaseType.linear));  
      GameObject.Find("TaskP").GetComponent<ParticleSystem>().Play();
      GameObject.Find("TaskS").GetComponent<AudioSource>().Play();   
   }
   
   public void do_drill2()
   {
      StartCoroutine(I_drill2());
   }
   
   IEnumerator I_drill2()
   {  
      // Same sequence as I_drill1, but the second burst is at d4, and the stage ends with part18
      // and the tag drill3.
      if(!GameObject.Find("drillS").GetComponent<AudioSource>().isPlaying){
      GameObject.Find("drillS").GetComponent<AudioSource>().Play();
      }
      iTween.RotateTo(GameObject.Find("drill"), iTween.Hash("z",-10f, "time", .03f, "looptype",iTween.LoopType.pingPong, "easetype",iTween.EaseType.spring));
      yield return new WaitForSeconds(1.2f);           
      if(GameObject.Find("drillS").GetComponent<AudioSource>().isPlaying){
      GameObject.Find("drillS").GetComponent<AudioSource>().Stop();
      }
      iTween.Stop(GameObject.Find("drill"));
      yield return new WaitForSeconds(.2f);           
      GameObject.Find("drill").transform.localRotation = Quaternion.Euler( 0f, 0f, 0f );            
      // The angle is reset to 0 and the drill jumps to d4 for the second hole.
      GameObject.Find("drill").transform.position = GameObject.Find("d4").transform.position;            
      yield return new WaitForSeconds(.2f);      
      if(!GameObject.Find("drillS").GetComponent<AudioSource>().isPlaying){
      GameObject.Find("drillS").GetComponent<AudioSource>().Play();
      }
      iTween.RotateTo(GameObject.Find("drill"), iTween.Hash("z",-10f, "time", .03f, "looptype",iTween.LoopType.pingPong, "easetype",iTween.EaseType.spring));
      yield return new WaitForSeconds(1.2f);           
      iTween.Stop(GameObject.Find("drill"));      
      if(GameObject.Find("drillS").GetComponent<AudioSource>().isPlaying){
      GameObject.Find("drillS").GetComponent<AudioSource>().Stop();
      }
      drill_pos();
      iTween.MoveTo(GameObject.Find("part18"), iTween.Hash("x",0, "isLocal",true, "time", .8f, "delay", 0f, "easetype",iTween.EaseType.spring, "oncomplete", "drill_pos", "oncompletetarget", this.gameObject));
      GameObject.Find("drill").tag="drill3";  
      GameObject.Find("hand7").GetComponent<tk2dSprite>().SortingOrder = 40;
   }
}
