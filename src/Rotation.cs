using UnityEngine;

public class Rotation : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
		
		transform.Rotate (new Vector3 (0, 0, 5));
		// Uses speed instead of time; a speed of zero would give no useful spin.
		iTween.RotateTo (gameObject, iTween.Hash ("z", -15000f, "speed", speed, "easeType", iTween.EaseType.linear));
	}

	// Update is called once per frame
	void Update () {

	}

}
