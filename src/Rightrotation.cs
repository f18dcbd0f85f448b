/*
 * Tilts the object 5 degrees, then tweens its z angle linearly toward -15000 degrees over 100
 * seconds.
 */
using UnityEngine;

public class Rightrotation : MonoBehaviour {

	// Use this for initialization
	void Start () {

		transform.Rotate (new Vector3 (0, 0, 5));
		iTween.RotateTo (gameObject, iTween.Hash ("z", -15000f, "time", 100,"easeType",iTween.EaseType.linear));
	}

}
