// Stand-in for 2D Toolkit's button: on release of a press on the object's collider, and only while
// it is enabled, it sends its message to its target object.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject target;
	public string message;

	void OnMouseUp ()
	{
		if (enabled) {
			target.SendMessage (message);
		}
	}
}
