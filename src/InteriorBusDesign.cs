/*
 * Runs the chair-fitting scene as a chain of timed coroutines. A crane first lowers a frame into
 * the bus, then a second crane brings in one chair at a time. machineCount picks the stage and
 * chairCount picks the chair, and each step restarts moveMachine until all six chairsPos slots are
 * filled. Once they are, scene index 12 is loaded. moveChairs is the public entry that outside
 * code must call to resume the chain once a chair has been handed over.
 */
using UnityEngine;
using System.Collections;

public class InteriorBusDesign : MonoBehaviour {

	private int machineCount;
	/// <summary>
	/// Local x target for each chair, indexed by chairCount. Its six entries set how many chairs
	/// are placed, since placeChairs stops after index 5.
	/// </summary>
	private float[] chairsPos = new float[]{-3.09f,-2.138613f,-1.037587f,-0.241f,1.087012f, 2.607805f};
	public int nextLevel;
	/// <summary>
	/// Static, so every instance shares it and other classes can read it. Start resets it because a
	/// static value would otherwise carry over when the scene loads again.
	/// </summary>
	public static int chairCount;


	void Start () {

		GameManager.Instance.adcount = 0;
		machineCount=0;
		chairCount = 0;

		StartCoroutine (moveMachine());
	
	}
	
	private IEnumerator moveMachine(){


		// The one-second pause runs before every stage, including each chair delivery that
		// placeChairs triggers.
		yield return new WaitForSeconds(1f);

		if (machineCount == 0) {
			
			iTween.MoveTo(GameObject.Find("machine" + machineCount), iTween.Hash( "x",-0.099f ,"time",2.5f,"islocal",true, "easetype", iTween.EaseType.linear));
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(2.9f);
			iTween.MoveTo(GameObject.Find("machine" + machineCount), iTween.Hash( "y",1.471784f,"time",1.5f,"islocal",true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1.5f);
			GameObject.Find("framedropSound").GetComponent<AudioSource>().Play();
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
			// Reparenting the frame to the bus leaves it behind when the crane lifts and drives
			// off below.
			GameObject.Find("frame").transform.parent = GameObject.Find ("bus").transform;
			yield return new WaitForSeconds(0.5f);
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
			iTween.MoveTo(GameObject.Find("machine" + machineCount), iTween.Hash( "y",2.64651f,"time",1f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1f);
			iTween.MoveTo(GameObject.Find("machine" + machineCount), iTween.Hash( "x",8.58f,"time",2.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(2.5f);
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
			// Advancing to stage 1 and restarting the coroutine starts the first chair delivery.
			machineCount++;
			StartCoroutine (moveMachine());
		}else if(machineCount == 1){
			GameObject.Find("chair" + chairCount).transform.parent = GameObject.Find ("machine1").transform;
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
			iTween.MoveTo(GameObject.Find("machine" + machineCount), iTween.Hash( "x",3.57f,"time",1.5f,"easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1.5f);
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
			// The chair becomes draggable only after the crane has stopped. It stays parented to
			// machine1 until moveChairs runs.
			GameObject.Find("chair" + chairCount).AddComponent<ScaleBtnEffect>();
			GameObject.Find("chair" + chairCount).AddComponent<Drag>();
		}



	}
	
		public void moveChairs(){
		
		// Moving the chair under the bus first keeps it in place when machine1 retreats in
		// placeChairs.
		GameObject.Find("chair" + chairCount).transform.parent = GameObject.Find ("bus").transform;
		
		StartCoroutine (placeChairs ());
		
	}
	
	
	private IEnumerator placeChairs(){
		
		
		// The x target is read from chairsPos before chairCount is incremented, so chair 0 goes to
		// -3.09 and chair 5 to 2.607805.
		iTween.MoveTo(GameObject.Find("chair"+chairCount), iTween.Hash( "x",chairsPos[chairCount],"y" ,-1.08f ,"time",0.5f,"islocal",true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		chairCount++;
		iTween.MoveTo(GameObject.Find("machine"+machineCount), iTween.Hash( "x",7.29f,"time",1.5f, "easetype", iTween.EaseType.linear));
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
		// After the sixth chair, chairCount is 6 and the chain ends; otherwise machine1 returns
		// with the next chair. The counts are reset before loading so a later run starts at zero.
		if(chairCount<=5){
			StartCoroutine(moveMachine());
		}
		else{
			machineCount++;
			chairCount=0;
			yield return new WaitForSeconds(1);
			Application.LoadLevel(12);
		}
	}
		// Update is called once per frame
	void Update () {
	}
}
