/*
 * Plays one welding sequence: a crane moves in, the weld button is armed, and a fixed timeline of
 * hand, anchor and crane motions runs before the next button appears. moveMachine hides and
 * disables the next button and enables the weld button. weldAction disables the weld button again
 * and starts WeldingChairs, which ends by revealing and enabling the next button. next then loads
 * the scene in nextLevel. Enabling and disabling these buttons is what keeps the steps in that
 * order.
 */
using UnityEngine;
using System.Collections;

public class InteriorBusDesign2 : MonoBehaviour {

	/// <summary>
	/// Always 0 here, so machine0 is the crane that moves in; WeldingChairs names machine0
	/// directly.
	/// </summary>
	private int machineCount;
	public int nextLevel;
	void Start () {
	
		machineCount=0;

		StartCoroutine (moveMachine());
	
	}

	private IEnumerator moveMachine(){

		// Alpha 0 hides the next button, and disabling its tk2dButton keeps it inactive until
		// WeldingChairs finishes.
		GameObject.Find("nextButton").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("nextButton").GetComponent<tk2dButton>().enabled = false;

		GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("machine" + machineCount), iTween.Hash( "x",-4.43f ,"time",1f,"islocal",true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);

		GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
		GameObject.Find("bellSound").GetComponent<AudioSource>().Play();
		GameObject.Find("weld_indication").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		// weldAction runs from this button; enabling it here means welding cannot start
		// before the crane has arrived.
		GameObject.Find("weldBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("weld_indication").GetComponent<LeftArrowEffect>().enabled = true;

	}

	private void weldAction(){

	
		// Disabling the button first means a second press cannot start a second WeldingChairs
		// while the first is still running.
		GameObject.Find("weldBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("weld_indication").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		StartCoroutine (WeldingChairs());
	}

	private IEnumerator WeldingChairs(){

		GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();

		iTween.RotateTo (GameObject.Find ("hand"), iTween.Hash("z",-147.8f, "time", 1.5f,"islocal",true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("anchor"), iTween.Hash("z", 189.42f, "time", 1f,"islocal",true, "easetype", iTween.EaseType.linear));

			// Each wait is a little longer than the tweens it follows, here 1.7s against 1.5s and
			// 1s. That way every motion has reached its target before the next one begins.
			yield return new WaitForSeconds(1.7f);

		GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
		// This 15-second crane traverse is the main pass, and the 15.3-second wait below covers
		// it.
		iTween.MoveTo (GameObject.Find ("machine0"), iTween.Hash("x",0.78f, "time", 15f,"islocal",true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(15.3f);
		iTween.RotateTo (GameObject.Find ("hand"), iTween.Hash("z",-129.25f, "time", 0.5f,"islocal",true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.6f);
		iTween.MoveTo (GameObject.Find ("machine0"), iTween.Hash("x",1.84f, "time", 2f,"islocal",true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(2.2f);
		// Hand and anchor return to a z rotation of 0 before the crane leaves.
		iTween.RotateTo (GameObject.Find ("hand"), iTween.Hash("z",0f, "time", 1.5f,"islocal",true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("anchor"), iTween.Hash("z", 0f, "time", 1f,"islocal",true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1.5f);
		// The steps below do not wait for this 2s exit, so the particles and sound start while the
		// crane moves off.
		iTween.MoveTo (GameObject.Find ("machine0"), iTween.Hash("x",-7.85f, "time", 2f,"islocal",true, "easetype", iTween.EaseType.linear));
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();

		GameObject.Find("finalParticles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("finalSound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (1.5f);
		GameObject.Find("bellSound").GetComponent<AudioSource>().Play();
		// Only now does the next button become visible and pressable, so next is reachable only
		// after the full sequence.
		GameObject.Find("nextButton").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		GameObject.Find("nextButton").GetComponent<tk2dButton>().enabled = true;
	
	}

	private void next(){

		Application.LoadLevel (nextLevel);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
