using UnityEngine;

public class ArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Rocks 5 degrees and back every half second, forever; a turn, so it leaves any move of
		// the object running.
		iTween.RotateTo (gameObject, iTween.Hash ("z", 5f, "easeType", iTween.EaseType.easeOutSine, "time", .5f, "loopType", iTween.LoopType.pingPong));
	
	}

}
