/*
 * Blinks every tk2dSprite on this object and its children. A cycle waits 0.1 seconds, makes them
 * opaque, waits 2 seconds, makes them transparent, and then restarts display, so each cycle lasts
 * 2.1 seconds.
 */
using UnityEngine;
using System.Collections;

public class ShowIndications : MonoBehaviour {
	public Transform[] indications;

	void Start(){
		// Collected once, so children added later never blink.
		indications=gameObject.transform.GetComponentsInChildren<Transform>();
		StartCoroutine(display());
	}

	private IEnumerator  display(){
		yield return new WaitForSeconds(0.1f);
		foreach(Transform indication in indications){
			if(indication.gameObject.GetComponent<tk2dSprite>()!=null){
				indication.gameObject.GetComponent<tk2dSprite>().color=new Color(1f, 1f , 1f, 1f);
			}
		}
		yield return new WaitForSeconds(2f);
		foreach(Transform indication in indications){
			if(indication.gameObject.GetComponent<tk2dSprite>()!=null){
				indication.gameObject.GetComponent<tk2dSprite>().color=new Color(1f, 1f , 1f, 0f);
			}
		}
		StartCoroutine(display());
	}

	void  Update (){		
	}						

}
