using UnityEngine;

public class LoopRotate1 : MonoBehaviour {


	// Use this for initialization
	void Start() 
	{
		gameObject.transform.Rotate(new Vector3(0,0,0));
		// The same three turns at 450 degrees per second, so one pass takes about 2.4 s.
		iTween.RotateTo (gameObject, iTween.Hash("z",-1080f, "loopType",iTween.LoopType.loop,"speed",450f, "easeType", iTween.EaseType.linear));
	} 
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
