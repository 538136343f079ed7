using UnityEngine;

public class DownArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start()
	{
		// Bobs 0.2 units up and back every 0.5 s over the nail it points at. z is forced to 0.
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 0.2f,0), "easeType", iTween.EaseType.easeOutSine, "time", 0.5f, "loopType", iTween.LoopType.pingPong));
	}
}
