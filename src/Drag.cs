/*
 * Lets the mouse pick up and drag a 2D object, with extras for each scene chosen by build index. A
 * press pauses the object's tween, records the grab offset and start position, and in assembly
 * scenes plays a sound, raises the sort order, and enables the current target collider and marker
 * that CollisionScript reacts to. Dragging makes the object follow the cursor, and release puts it
 * back at the recorded start and resumes the tween. CollisionScript removes this component from
 * any piece it accepts, and subscribers can hook the three optional events.
 */
using UnityEngine;
using System;


/// <summary>
/// 鼠标滑动效果脚本
/// 需要对象带有BoxCollider2D碰撞器
/// </summary>
[RequireComponent(typeof(BoxCollider2D))]
public class Drag : MonoBehaviour
{
	/// <summary>
	/// These are optional hooks raised after each press, move and release; they are null when
	/// nobody has subscribed, hence the null checks.
	/// </summary>
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	public GameObject Rect1;
	private Vector3 screenPoint;
	private Vector3 offset;
	/// <summary>
	/// This field is static, so one value is shared by every Drag: it holds the position of the
	/// object most recently pressed, which is restored on release.
	/// </summary>
	public static Vector2 setPosOnUP;
	// Use this for initialization
	void Start ()
	{
		// Turning off multi-touch means only one touch is tracked, so touch input behaves like a
		// single pointer for these handlers.
		Input.multiTouchEnabled = false;
	}

	/// <summary>
	/// 鼠标按下事件
	/// </summary>
	private void OnMouseDown ()
	{

		iTween.Pause (gameObject);
		gameObject.transform.localScale = new Vector2 (1.0f, 1.0f);
		// The offset keeps the grab point under the cursor. An object at (2,1) with the cursor at
		// world (1.5,0.5) gives an offset of (0.5,0.5), so moving the cursor to (3,2) puts the
		// object at (3.5,2.5).
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		setPosOnUP = gameObject.transform.position;
		if (Application.loadedLevel == 1) {
			if (gameObject.CompareTag ("chair")) {
				GameObject.Find ("pickSound").GetComponent<AudioSource> ().Play ();
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
				gameObject.transform.localScale = new Vector2 (1.0f, 1.0f);
				iTween.Pause (gameObject);
				// Picking up a chair enables the current slot's collider and shows its marker at
				// full alpha so CollisionScript can accept it; the slot index is
				// InteriorBusDesign's static count.
				GameObject.Find ("collider" + InteriorBusDesign.chairCount).GetComponent<BoxCollider2D> ().enabled = true;
				GameObject.Find ("indicat" + InteriorBusDesign.chairCount).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);

			}

		}
		if (Application.loadedLevel == 4) {
			if (gameObject.CompareTag ("parts")) {
				GameObject.Find ("pickSound").GetComponent<AudioSource> ().Play ();
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
				gameObject.transform.localScale = new Vector2 (1.0f, 1.0f);
				iTween.Pause (gameObject);
				GameObject.Find ("collider" + MirrorAdjustment.partCount).GetComponent<BoxCollider2D> ().enabled = true;
				GameObject.Find ("indicat" + MirrorAdjustment.partCount).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			}
		}

		if (Application.loadedLevel == 5) {
			if (gameObject.CompareTag ("parts")) {
				GameObject.Find ("pickSound").GetComponent<AudioSource> ().Play ();
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
				gameObject.transform.localScale = new Vector2 (1.0f, 1.0f);
				iTween.Pause (gameObject);
				GameObject.Find ("collider" + BumperAdjustment.partCount).GetComponent<BoxCollider2D> ().enabled = true;
				GameObject.Find ("indicat" + BumperAdjustment.partCount).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			}
		}
		if (Application.loadedLevel == 9) {
			if (gameObject.CompareTag ("tyre")) {
				GameObject.Find ("pickSound").GetComponent<AudioSource> ().Play ();
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
				gameObject.transform.localScale = new Vector2 (1.0f, 1.0f);
				// Tyres also have their rotation reset to zero when picked up.
				gameObject.transform.localRotation = Quaternion.Euler (0, 0, 0);
				iTween.Pause (gameObject);
			}
		}

		// Tyres and colorMachine objects share scene 9 and are told apart only by tag, whereas
		// parts in scenes 6 and 7 are lifted to sort order 50 instead of 10.
		if (Application.loadedLevel == 9) {
			if (gameObject.CompareTag ("colorMachine")) {
				iTween.Pause (gameObject);
				GameObject.Find ("pickSound").GetComponent<AudioSource> ().Play ();
				gameObject.transform.localScale = new Vector2 (1.0f, 1.0f);
				gameObject.GetComponent<Renderer> ().sortingOrder = 50;
			}


		}

		if (Application.loadedLevel == 6) {
			if (gameObject.CompareTag ("parts")) {
				GameObject.Find ("pickSound").GetComponent<AudioSource> ().Play ();
				iTween.Pause (gameObject);
				gameObject.transform.localScale = new Vector2 (1.0f, 1.0f);
				gameObject.GetComponent<Renderer> ().sortingOrder = 50;
			}
		}

		if (Application.loadedLevel == 7) {
			if (gameObject.CompareTag ("parts")) {
				GameObject.Find ("pickSound").GetComponent<AudioSource> ().Play ();
				iTween.Pause (gameObject);
				gameObject.transform.localScale = new Vector2 (1.0f, 1.0f);
				gameObject.GetComponent<Renderer> ().sortingOrder = 50;
			}


		}

		if (ActionDownEvent != null) {
			ActionDownEvent ();
		}
	}


	/// <summary>
	/// 鼠标拖拽事件
	/// </summary>
	private void OnMouseDrag ()
	{
		Vector3 currentScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		// On every drag frame the object moves to the cursor's world point plus the stored offset,
		// with no bounds.
		Vector3 currentPosition = Camera.main.ScreenToWorldPoint (currentScreenPoint) + offset;
		gameObject.transform.position = currentPosition;
		if (ActionMoveEvent != null) {
			ActionMoveEvent ();
		}
	}

	/// <summary>
	/// 鼠标松开事件
	/// </summary>
	private void OnMouseUp ()
	{

		// Release always puts the object back where it was pressed, using the shared setPosOnUP,
		// and resumes its paused tween.
		iTween.Resume (gameObject);
		Cursor.visible = true;
		gameObject.transform.position = setPosOnUP;
		if (Application.loadedLevel == 1) {
			if (gameObject.CompareTag ("chair")) {
				GameObject.Find ("pickSound").GetComponent<AudioSource> ().Play ();
				gameObject.GetComponent<Renderer> ().sortingOrder = 0;
				gameObject.transform.localScale = new Vector2 (1.0f, 1.0f);
				iTween.Resume (gameObject);
				// A released chair leaves its slot collider enabled and its marker shown, whereas
				// scenes 4 and 5 below disable the collider and hide the marker again.
				GameObject.Find ("collider" + InteriorBusDesign.chairCount).GetComponent<BoxCollider2D> ().enabled = true;
				GameObject.Find ("indicat" + InteriorBusDesign.chairCount).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			}

		}
		if (Application.loadedLevel == 4) {
			if (gameObject.CompareTag ("parts")) {
				GameObject.Find ("dropSound").GetComponent<AudioSource> ().Play ();
				gameObject.GetComponent<Renderer> ().sortingOrder = 3;
				gameObject.transform.localScale = new Vector2 (1.0f, 1.0f);
				iTween.Resume (gameObject);
				// Releasing here undoes what the press did: the target collider goes off and the
				// marker returns to alpha 0.
				GameObject.Find ("collider" + MirrorAdjustment.partCount).GetComponent<BoxCollider2D> ().enabled = false;
				GameObject.Find ("indicat" + MirrorAdjustment.partCount).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			}
		}
		if (Application.loadedLevel == 5) {
			if (gameObject.CompareTag ("parts")) {
				gameObject.GetComponent<Renderer> ().sortingOrder = 3;
				GameObject.Find ("dropSound").GetComponent<AudioSource> ().Play ();
				gameObject.transform.localScale = new Vector2 (1.0f, 1.0f);
				iTween.Resume (gameObject);
				GameObject.Find ("collider" + BumperAdjustment.partCount).GetComponent<BoxCollider2D> ().enabled = false;
				GameObject.Find ("indicat" + BumperAdjustment.partCount).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			}
		}

		if (Application.loadedLevel == 9) {
			if (gameObject.CompareTag ("tyre")) {
				gameObject.GetComponent<Renderer> ().sortingOrder = 1;
				GameObject.Find ("dropSound").GetComponent<AudioSource> ().Play ();
				gameObject.transform.localScale = new Vector2 (1.0f, 1.0f);
				iTween.Resume (gameObject);
			}
		}

		if (Application.loadedLevel == 9) {
			if (gameObject.CompareTag ("colorMachine")) {
				iTween.Resume (gameObject);
				GameObject.Find ("dropSound").GetComponent<AudioSource> ().Play ();
				gameObject.transform.localScale = new Vector2 (1.0f, 1.0f);
				gameObject.GetComponent<Renderer> ().sortingOrder = 50;
			}
		}

		if (Application.loadedLevel == 6) {
			if (gameObject.CompareTag ("parts")) {
				iTween.Resume (gameObject);
				GameObject.Find ("dropSound").GetComponent<AudioSource> ().Play ();
				gameObject.transform.localScale = new Vector2 (1.0f, 1.0f);
				// Released parts in scenes 6 and 7 rest at sort order 12, below the 50 used while
				// they are held.
				gameObject.GetComponent<Renderer> ().sortingOrder = 12;
			}
		}

		if (Application.loadedLevel == 7) {
			if (gameObject.CompareTag ("parts")) {
				iTween.Resume (gameObject);
				GameObject.Find ("dropSound").GetComponent<AudioSource> ().Play ();
				gameObject.transform.localScale = new Vector2 (1.0f, 1.0f);
				gameObject.GetComponent<Renderer> ().sortingOrder = 12;
			}
		}
	
		if (ActionUpEvent != null) {
			ActionUpEvent ();
		}
	}

}
