/*
 * Drives the mirror-fitting scene as a chain of crane stages keyed by machineCount. machine0
 * delivers the bus, machine1 brings two parts to drag, machine2 arms the frame button, machine3
 * the weld button and machine4 the mirror button. Each stage ends by incrementing machineCount and
 * calling moveMachine again, either directly or through moveParts, weldAction or BtnAction, the
 * entry points that resume the chain from outside the coroutines. btnCount separates the frame and
 * mirror passes in BtnAction, adjustParts and placeParts, and the mirror pass ends by loading
 * nextLevel.
 */
using UnityEngine;
using System.Collections;

public class MirrorAdjustment : MonoBehaviour {



	private int machineCount;
	/// <summary>
	/// 0 while the frame pass is pending and 1 once the frames are placed; BtnAction, adjustParts
	/// and placeParts all branch on it.
	/// </summary>
	int btnCount;
	int weldBtnCount;
	/// <summary>
	/// Static and reset in Start. It counts the delivered parts, and two are placed before stage 2
	/// begins.
	/// </summary>
	public static int partCount;
	/// <summary>
	/// Indices 0 and 1 are local x targets and indices 2 and 3 are the matching y targets, read as
	/// partsPos[partCount] and partsPos[partCount+2].
	/// </summary>
	private float[] partsPos = new float[]{-0.5609676f,-0.4213866f, 0.3701867f,1.447561f};
	private float[] weldPos = new float[]{0.46f};
	/// <summary>
	/// Local x target of frame0 to frame6 during the frame pass.
	/// </summary>
	private float[] framesPos = new float[]{1.814785f,1.035785f,0.2257848f,-0.5842152f,-1.384215f,-2.161215f, -2.931215f};
	/// <summary>
	/// Local x target of mirror0 to mirror6, applied by placeParts after each mirror has dropped.
	/// </summary>
	private float[] mirrorPos = new float[]{1.812215f,1.035215f, 0.2252155f,-0.5847844f,-1.384785f,-2.161785f,-2.931785f};
	public int nextLevel;

	void Start () {

		btnCount = 0;
		machineCount=0;
		partCount = 0;
		weldBtnCount = 0;

		// Before the first stage runs, the weld pointer and the two colliders are switched off,
		// three indicators are hidden and the weld button is disabled.
		GameObject.Find ("weld_pointer").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("collider0").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("collider1").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("indicat0").GetComponent<tk2dSprite>().color = new Color(1,1,1,0f);
		GameObject.Find ("indicat1").GetComponent<tk2dSprite>().color = new Color(1,1,1,0f);
		GameObject.Find("weld_btn_indication").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0);
		GameObject.Find ("weldBtn").GetComponent<tk2dButton>().enabled = false;
		StartCoroutine (moveMachine());
	}

	private IEnumerator moveMachine(){
		
		
		
		if (machineCount == 0) {
			
			
			iTween.MoveTo(GameObject.Find("machine" + machineCount), iTween.Hash( "x",-0.452818f ,"time",2.5f, "easetype", iTween.EaseType.linear));
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Play ();
			yield return new WaitForSeconds(2.5f);
			iTween.MoveTo(GameObject.Find("machine" + machineCount), iTween.Hash( "y",2.0171f,"time",1.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1.5f);
			GameObject.Find("framedropSound").GetComponent<AudioSource>().Play ();
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
			// Parenting the bus to the MirrorAdjustment object keeps it from following machine0
			// when the crane lifts and leaves.
			GameObject.Find ("bus").transform.parent = GameObject.Find ("MirrorAdjustment").transform;
			yield return new WaitForSeconds(0.5f);
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Play ();
			iTween.MoveTo(GameObject.Find("machine" + machineCount), iTween.Hash( "y",2.69f,"time",1f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1f);
			iTween.MoveTo(GameObject.Find("machine" + machineCount), iTween.Hash( "x",-5.81f,"time",2.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(2.5f);
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
			machineCount++;
			StartCoroutine (moveMachine());
		}
		else if(machineCount == 1){
			
			
			
			// The current part hangs from machine1 so it travels with the crane. It gets Drag only
			// once the crane has stopped.
			GameObject.Find("part" + partCount).transform.parent = GameObject.Find ("machine1").transform;
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Play ();
			iTween.MoveTo(GameObject.Find("machine" + machineCount), iTween.Hash( "x",-3.44f,"time",1.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1.5f);
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
			GameObject.Find("part" + partCount).AddComponent<ScaleBtnEffect>();
			GameObject.Find("part" + partCount).AddComponent<Drag>();
		}
		
		else if (machineCount == 2){
			
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Play ();

			iTween.MoveTo(GameObject.Find("machine" + machineCount), iTween.Hash( "x",-4.13f,"time",1.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1.5f);
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
			// Enabling frame0's button is what lets BtnAction run its frame pass.
			GameObject.Find ("frame0").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find ("frame0").AddComponent<ScaleBtnEffect>();
		}

		else if (machineCount == 3){

			iTween.MoveTo(GameObject.Find("machine" + machineCount), iTween.Hash( "x",-4.325f,"time",1f, "easetype", iTween.EaseType.linear));
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Play ();
			yield return new WaitForSeconds(1f);
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();		
			// The weld button is armed only once machine3 has arrived; weldAction disarms it
			// again.
			GameObject.Find ("weldBtn").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("weld_btn_indication").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
			GameObject.Find ("weld_btn_indication").GetComponent<LeftArrowEffect>().enabled = true;
					
				}

		else if (machineCount == 4){

			iTween.MoveTo (GameObject.Find ("machine" + machineCount), iTween.Hash("x", -4.13f, "time", 1.5f, "easetype", iTween.EaseType.linear));
			GameObject.Find ("hangerSound").GetComponent<AudioSource>().Play ();

			// Unlike the other stages, mirror0 is enabled right away, without waiting for the 1.5s
			// crane move.
			GameObject.Find ("mirror0").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find ("mirror0").AddComponent<ScaleBtnEffect> ();
		}
		
	}

	private void weldAction(){
		
		
		
		GameObject.Find("weldBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("weld_btn_indication").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		// The weld pointer's collider is turned on only for the welding run.
		GameObject.Find ("weld_pointer").GetComponent<BoxCollider2D>().enabled = true;
		StartCoroutine (welding ());
	}

	private IEnumerator welding(){
		
		yield return new WaitForSeconds (0.4f);
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Play ();
		iTween.RotateTo (GameObject.Find("weld_hand"), iTween.Hash("z", 216.9f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find("weld_pointer"), iTween.Hash("z", 223f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1.5f);
		// machine3 sweeps to x 1.145 over 10s and back to -4.476 over another 10s. It then exits
		// at -7.151 before stage 4 starts.
		iTween.MoveTo (GameObject.Find ("machine" + machineCount), iTween.Hash ("x", 1.145f, "time", 10f, "islocal", true, "easetype", iTween.EaseType.linear));
		GameObject.Find ("hangerSound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (10f);
		iTween.RotateTo (GameObject.Find("weld_hand"), iTween.Hash("z", 306.9101f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (GameObject.Find ("machine" + machineCount), iTween.Hash ("x", -4.476f, "time", 10f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (10.5f);
		iTween.MoveTo (GameObject.Find ("machine" + machineCount), iTween.Hash ("x", -7.151f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		machineCount++;
		StartCoroutine (moveMachine ());
	}

	private void BtnAction(){
		// btnCount 0 means the frame pass and 1 the mirror pass. Removing the button's iTween and
		// ArrowEffect components stops any tween still running on it before its parts move.
		if (btnCount == 0) {
			GameObject.Find("frame0").GetComponent<tk2dButton>().enabled = false;
			Destroy (GameObject.Find("frame0").GetComponent<iTween>());
			Destroy (GameObject.Find("frame0").GetComponent<ArrowEffect>());
			StartCoroutine (adjustParts ("frame"));
			
		}
		else if (btnCount == 1) {
			GameObject.Find("mirror0").GetComponent<tk2dButton>().enabled = false;
			Destroy (GameObject.Find("mirror0").GetComponent<iTween>());
			Destroy (GameObject.Find("mirror0").GetComponent<ArrowEffect>());


			StartCoroutine (adjustParts("mirror"));
		}
	}

	
	private IEnumerator adjustParts(string name){

		if(btnCount==0)
		{
			// The seven frames, frame0 to frame6, start 0.3s apart. Each tween's oncomplete calls
			// placeParts on this object with that frame's index to finish the move.
			for(int i = 0 ; i<7;i++){
				GameObject.Find (name + i).transform.parent = GameObject.Find ("bus").transform;
				GameObject.Find("comingSound").GetComponent<AudioSource>().Play();
				iTween.MoveTo (GameObject.Find (name + i), iTween.Hash ("x", framesPos [i], "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce,"oncomplete","placeParts","onCompleteParams",i, "oncompletetarget",gameObject));
				yield return new WaitForSeconds(0.3f);
			}

			// The 2.5s wait keeps btnCount at 0 until every placeParts callback has run. The last
			// frame starts at 1.8s and ends at 2.3s, while btnCount changes at about 5.6s.
			yield return new WaitForSeconds (2.5f);
			iTween.MoveTo(GameObject.Find("machine" + machineCount), iTween.Hash( "x",-6.87f,"time",1f, "easetype", iTween.EaseType.linear));
			GameObject.Find ("hangerSound").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds(1f);
			// machineCount moves to 3 and btnCount to 1. The next moveMachine call therefore arms
			// the weld stage, and the next BtnAction takes the mirror branch.
			machineCount++;
			btnCount++;
			StartCoroutine(moveMachine());				
		}
		else if(btnCount==1){
			for(int i = 0 ; i<7;i++){
				GameObject.Find (name + i).transform.parent = GameObject.Find ("bus").transform;
				GameObject.Find("comingSound").GetComponent<AudioSource>().Play();
				// Mirrors first drop to y 0.393, and placeParts then slides each one to its
				// mirrorPos x, the reverse order of the frame pass.
				iTween.MoveTo (GameObject.Find (name + i), iTween.Hash ("y", 0.393f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce,"oncomplete","placeParts","onCompleteParams",i, "oncompletetarget",gameObject));
				yield return new WaitForSeconds(0.3f);
			}
			
			yield return new WaitForSeconds (2.5f);
			
			iTween.MoveTo(GameObject.Find("machine" + machineCount), iTween.Hash( "x",-6.87f,"time",1f, "easetype", iTween.EaseType.linear));
			GameObject.Find ("hangerSound").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds(1f);
			// The mirror pass ends the scene, so no counter is advanced here.
			Application.LoadLevel(nextLevel);
				}
		
		}

	/// <summary>
	/// Called by iTween at the end of each first tween with the part index. It reads btnCount at
	/// that moment to pick the frame or the mirror follow-up.
	/// </summary>
	private void placeParts(int count){
		if(btnCount==0){
		iTween.MoveTo (GameObject.Find ("frame"+count), iTween.Hash ("y", 0.366f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		}
		if(btnCount==1){
			
			iTween.MoveTo (GameObject.Find ("mirror"+count), iTween.Hash ("x",mirrorPos[count],"time",0.5f, "islocal",true, "easetype",iTween.EaseType.easeOutBounce));
		}
	}
	public void moveParts(){
		// The part goes under the bus so it stays put when machine1 retreats.
		GameObject.Find("part" + partCount).transform.parent = GameObject.Find ("bus").transform;

		
		StartCoroutine (AdjustParts ());
	}
	
	
	private IEnumerator AdjustParts(){
		

		
		// For partCount 0 the target is x -0.5609676, y 0.3701867; for partCount 1 it is x
		// -0.4213866, y 1.447561.
		iTween.MoveTo(GameObject.Find("part"+partCount), iTween.Hash( "x",partsPos[partCount],"y" ,partsPos[partCount+2],"time",0.5f,"islocal",true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		partCount++;
		iTween.MoveTo(GameObject.Find("machine"+machineCount), iTween.Hash( "x",-8.338f,"time",1.5f, "easetype", iTween.EaseType.linear));
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
		// After the first part, partCount is 1 and machine1 returns. After the second it is 2, so
		// the stage advances to machine2 and partCount resets to 0.
		if(partCount<=1){
			StartCoroutine(moveMachine());
		}
		else{
			machineCount++;
			partCount=0;
			StartCoroutine(moveMachine());
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
