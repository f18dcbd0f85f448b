/*
 * Follows the same press, drag and release flow as Drag, but only for the paint machine in scene
 * 10. A press pauses the tween and records the offset and start position. Dragging moves the
 * object only within a bounded area, and release snaps it back and resumes the tween.
 */
using UnityEngine;
using System;

/// <summary>
/// 鼠标滑动效果脚本
/// 需要对象带有BoxCollider2D碰撞器
/// </summary>
[RequireComponent(typeof(BoxCollider2D))]
public class Drag1 : MonoBehaviour
{
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
    public GameObject Rect1;
    private Vector3 screenPoint;
    private Vector3 offset;
    /// <summary>
    /// This field is static and shared by every Drag1, kept separate from Drag's own setPosOnUP.
    /// </summary>
    public static Vector2 setPosOnUP;
    // Use this for initialization
    void Start()
    {
        Input.multiTouchEnabled = false;
    }

    /// <summary>
    /// 鼠标按下事件
    /// </summary>
    private void OnMouseDown()
    {
        
        iTween.Pause(gameObject);
        gameObject.transform.localScale = new Vector2(1.0f, 1.0f);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        setPosOnUP = gameObject.transform.position;
        if (Application.loadedLevel == 10) {
            if (gameObject.CompareTag ("colorMachine")) {
				GameObject.Find ("pickSound").GetComponent<AudioSource> ().Play ();
				iTween.Pause (gameObject);
				gameObject.transform.localScale = new Vector2 (1.0f, 1.0f);
				gameObject.GetComponent<Renderer> ().sortingOrder = 50;
			}
		}

		
		if (ActionDownEvent!=null)
        {
            ActionDownEvent();
        }
    }


    /// <summary>
    /// 鼠标拖拽事件
    /// </summary>
    private void OnMouseDrag()
    {      
        Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
		// Only colorMachine objects move, and only while the new position has x above 1.77 and y
		// below -1.21. For example, (2.0,-1.5) is taken, while (1.5,-1.5) is ignored and the
		// object stays at its last position.
		if (gameObject.CompareTag ("colorMachine")) {
			if (currentPosition.x > 1.77f && currentPosition.y < -1.21f) {
				gameObject.transform.position = currentPosition;
			}
		}
		
        
		if (ActionMoveEvent!=null)
        {
            ActionMoveEvent();
        }
    }

    /// <summary>
    /// 鼠标松开事件
    /// </summary>
    private void OnMouseUp()
    {
       
		iTween.Resume (gameObject);
		Cursor.visible = true;
		// Release returns the machine to where it was pressed, and CollisionScript removes Drag1
		// once painting finishes.
		gameObject.transform.position = setPosOnUP;
		if (Application.loadedLevel == 10) {
            if (gameObject.CompareTag ("colorMachine")) {
				iTween.Resume (gameObject);
				GameObject.Find ("dropSound").GetComponent<AudioSource> ().Play ();
				gameObject.transform.localScale = new Vector2 (1.0f, 1.0f);
				gameObject.GetComponent<Renderer> ().sortingOrder = 50;
			}
		}

        if (ActionUpEvent != null) {
			ActionUpEvent ();
		}
    }

}
