using UnityEngine;

public class ScaleBtnEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Pulses between the object's size and 1.1 every half second, forever; Drag pauses it and
		// sets the scale back to 1 on pick-up.
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.1f, "y", 1.1f, "easeType", iTween.EaseType.easeOutSine, "time", .5f, "loopType", iTween.LoopType.pingPong));
	
	}

}
