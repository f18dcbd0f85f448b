using UnityEngine;

public class ButtonEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Pulses between the button's size and 1.05 every 0.7 s while the button can be pressed.
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.05f, "y", 1.05f, "easeType", iTween.EaseType.easeOutSine, "time", .7f, "loopType", iTween.LoopType.pingPong));
	
	}

	/// <summary>
	/// The press picks the button's number from its name, btnN, a frame before the tk2dButton
	/// sends its message on release, and settles the button back to its size.
	/// </summary>
	void OnMouseDown () {
		int number = int.Parse (gameObject.name.Substring (3));
		if (Application.loadedLevel == 6) {
			FrontPartsAdjustment.btnCount = number;
		}
		if (Application.loadedLevel == 7) {
			FrontPartsAdjustment2.btnCount = number;
		}
		if (Application.loadedLevel == 10) {
			ColorBus.colorNum = number;
		}
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1f, "y", 1f, "easeType", iTween.EaseType.easeOutBack, "time", .2f));
	}

}
