/*
 * Runs the tyre-fitting scene in stages. Start hides the next button and brings the hanger in,
 * then enableOpener arms the opener. The first opener press slides the reck in and bounces in
 * eight tyre buttons named "0" to "7". frontTyre and backTyre attach each chosen tyre to the bus,
 * and the second press sends everything away, leading to scene index 12.
 */
using UnityEngine;
using System.Collections;

public class TyresSelection : MonoBehaviour {
	public int nextLevel;
	/// <summary>
	/// False until the first opener press; reckAction uses it to tell the opening press from the
	/// closing one.
	/// </summary>
	private bool reckOpen;
	private int tyreCount;
	private Vector2 position;	
	/// <summary>
	/// Local x and y under the bus where a fitted front tyre ends up; backTyrePos holds the same
	/// for the back tyre.
	/// </summary>
	private float[] frontTyrePos=new float[]{2.872362f,-1.399148f};
	private float[] backTyrePos=new float[]{-1.688637f,-1.399148f};
	/// <summary>
	/// Entry i is the local x that the button named i slides to in moveReck, so there must be one
	/// entry per button, eight here.
	/// </summary>
	private float[] btnPos=new float[]{-0.6193323f,-1.66f,-2.79f,-3.896f,-4.967f,-6.046f,-7.084f,-8.028f};

	void Start(){
		GameObject.Find("nextButton").GetComponent<tk2dSprite>().color=new Color(1f, 1f , 1f, 0f);
		GameObject.Find("nextButton").GetComponent<tk2dButton>().enabled=false;
		tyreCount=0;
		GameObject.Find("opener").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("hanger"), iTween.Hash("x", -0.5737932f, "time",4f, "easetype", iTween.EaseType.linear));
		StartCoroutine(enableOpener());
	}

	private IEnumerator enableOpener(){
		yield return new WaitForSeconds(4.5f);
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
		// The 4.5-second wait outlasts the hanger's 4-second move, so the reck pops in after the
		// hanger stops.
		iTween.MoveTo(GameObject.Find("reck"), iTween.Hash("x", 13f, "time",0.3f, "easetype", iTween.EaseType.easeOutBack));
		GameObject.Find("bellSound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("opener").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("opener").AddComponent<LeftArrowEffect>();
	}

	private void reckAction(){
		if(!reckOpen){
			GameObject.Find("opener").GetComponent<tk2dButton>().enabled=false;
			Destroy(GameObject.Find("opener").GetComponent<iTween>());
			Destroy(GameObject.Find("opener").GetComponent<LeftArrowEffect>());
			position=GameObject.Find("opener").transform.localPosition;
			GameObject.Find("opener").GetComponent<tk2dSprite>().FlipY = true;
			reckOpen=true;
			StartCoroutine(moveReck());
		}else if(reckOpen){
			GameObject.Find("opener").GetComponent<tk2dButton>().enabled=false;
			Destroy(GameObject.Find("opener").GetComponent<iTween>());
			Destroy(GameObject.Find("opener").GetComponent<LeftArrowEffect>());
			GameObject.Find("opener").GetComponent<tk2dSprite>().FlipY = false;

			// Second press: the reck and hanger leave, and the next button appears after 5
			// seconds, before the hanger's 6-second move ends.
			iTween.MoveTo(GameObject.Find("reck"), iTween.Hash("x", 14.34f, "time",1f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("hanger"), iTween.Hash("x", 14f, "time",6f, "easetype", iTween.EaseType.linear));
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
			GameObject.Find("finalParticles").GetComponent<ParticleSystem>().Play();
			GameObject.Find("finalSound").GetComponent<AudioSource>().Play();
			Invoke("enableNextButton",5f);
		}
	}

	private void enableNextButton(){
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
		GameObject.Find("nextButton").GetComponent<tk2dSprite>().color=new Color(1f, 1f , 1f, 1f);
		GameObject.Find("nextButton").GetComponent<tk2dButton>().enabled=true;
	}
		
	private void next(){
		Application.LoadLevel(12);
	}

	private IEnumerator moveReck(){
		iTween.MoveTo(GameObject.Find("reck"), iTween.Hash("x", 4.5f, "time",1f, "easetype", iTween.EaseType.linear));
		GameObject.Find("comingSound").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(1f);
		// Buttons arrive from "7" down to "0", one every 0.4 seconds, so the last one lands 3.2
		// seconds after the loop starts; each keeps spinning in a loop.
		for(int i=7;i>=0;i--){
			GameObject.Find("whoopSound").GetComponent<AudioSource>().Play();
			iTween.MoveTo(GameObject.Find(i+""), iTween.Hash("x", btnPos[i], "time",0.4f, "islocal",true, "easetype", iTween.EaseType.easeOutBounce));
			iTween.RotateTo(GameObject.Find(i+""), iTween.Hash("z", 1500f, "time",7f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
			yield return new WaitForSeconds(0.4f);
		}
		GameObject.Find("indications").AddComponent<ShowIndications>();
		Invoke("enableBtns",0.1f);
	}
	
	public void  enableBtns(){
		for(int a=0;a<=7;a++){
			// Resumes the spin that disableBtns paused while a tyre was being placed.
			iTween.Resume(GameObject.Find(a+""));
			GameObject.Find("tingSound").GetComponent<AudioSource>().Play();
			GameObject.Find(a+"").GetComponent<tk2dButton>().enabled=true;
		}
	}

	public void  disableBtns(){
		for(int a=0;a<=7;a++){
			iTween.Pause(GameObject.Find(a+""));
			GameObject.Find(a+"").GetComponent<tk2dButton>().enabled=false;
		}
	}

	public void frontTyre(GameObject Tyre){
		GameManager.Instance.frontTyre=GameManager.Instance.tyreNum;
		Debug.Log(GameManager.Instance.frontTyre);
		Tyre.transform.parent=GameObject.Find("bus").transform;
		iTween.RotateTo(Tyre, iTween.Hash("z", 500f, "time",0.31f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Tyre, iTween.Hash("x", frontTyrePos[0], "y", frontTyrePos[1], "time",0.3f,"islocal", true, "easetype", iTween.EaseType.linear));
		tyreCount++;

		// Front and back placements share the counter, so the opener is re-armed after any two
		// placements. After only the first, the buttons come back 1 second later.
		if(tyreCount>1){
			GameObject.Find("opener").AddComponent<LeftArrowEffect>();	
			GameObject.Find("opener").GetComponent<tk2dButton>().enabled=true;
		}else{
			Invoke("enableBtns",1f);
		}
	}
		
	public void backTyre(GameObject Tyre){
		GameManager.Instance.backTyre=GameManager.Instance.tyreNum;
		Debug.Log(GameManager.Instance.backTyre);
		Tyre.transform.parent=GameObject.Find("bus").transform;
		iTween.RotateTo(Tyre, iTween.Hash("z", 500f, "time",0.31f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Tyre, iTween.Hash("x", backTyrePos[0], "y", backTyrePos[1], "time",0.3f,"islocal", true, "easetype", iTween.EaseType.linear));
		tyreCount++;	
		if(tyreCount>1){
			GameObject.Find("opener").AddComponent<LeftArrowEffect>();	
			GameObject.Find("opener").GetComponent<tk2dButton>().enabled=true;
		}else{
			Invoke("enableBtns",1f);
		}
	}

	void  Update (){		
	}						
}
