/*
 * Handles choosing one tyre. selectTyre disables the TyresSelection buttons and records this
 * object's name as the chosen tyre. It spawns a copy of Tyre1 on the machine and starts
 * moveMachineIn, which slides the machine in with the tyre spinning and adds Drag once the machine
 * stops.
 */
using UnityEngine;
using System.Collections;

public class TyreSelectAction : MonoBehaviour {
	GameObject Tyre;
	public GameObject Tyre1;
	private int tyreCount;

	void Start(){
		tyreCount=0;	
	}

	private void selectTyre(){
		GameObject.Find("TyresSelection").GetComponent<TyresSelection>().disableBtns();
		GameManager.Instance.tyreNum=gameObject.transform.name;
		Debug.Log(GameManager.Instance.tyreNum);
		Tyre=Instantiate(Tyre1);	
		Tyre.transform.SetParent(GameObject.Find("machine").transform);
		Tyre.transform.localPosition=new Vector2(0f,-0.98f);	
		Tyre.transform.name="tyre"+tyreCount;
		// The sprite is looked up by this object's name, so that name must match a sprite in the
		// tyre's collection.
		Tyre.GetComponent<tk2dSprite>().SetSprite(Tyre.GetComponent<tk2dSprite>().GetSpriteIdByName(GameManager.Instance.tyreNum)); 
		StartCoroutine(moveMachineIn());
	}

	private IEnumerator  moveMachineIn(){
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(GameObject.Find("machine"), iTween.Hash("x", 4.06f, "time",2f, "easetype", iTween.EaseType.linear));
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
		iTween.RotateTo(Tyre, iTween.Hash("z", 1500f, "time",7f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		yield return new WaitForSeconds(2f);
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
		Tyre.AddComponent<Drag>();
	}

	void  Update (){	
	}						
}
