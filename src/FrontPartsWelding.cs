/*
 * Runs the welding scene in two passes over one machine. Start tweens machine0 into place, and
 * moveMachine enables the weld button and its arrow indicator. Each press goes through weldAction,
 * which locks the button and runs one pass of weldActions chosen by machineCount. After the first
 * pass the machine is renamed and machineCount is raised, so the lookup by name still finds the
 * same object. The second pass sends it away and shows the next button, which loads nextLevel.
 */
using UnityEngine;
using System.Collections;

public class FrontPartsWelding : MonoBehaviour {
	/// <summary>
	/// Selects the weld pass and the suffix used to find the machine by name; 0 for the first pass,
	/// 1 for the second.
	/// </summary>
	int machineCount;
	public int nextLevel;
	// Use this for initialization
	void Start () 
	{
		machineCount = 0;
		StartCoroutine(moveMachine());
	}
	IEnumerator moveMachine()
	{
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
		// With machineCount 0 this finds machine0; the 2.2 s wait lets the 2 s move finish before
		// the button is enabled.
		iTween.MoveTo(GameObject.Find("machine" + machineCount),iTween.Hash("x",-5.79f,"time",2.0f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(2.2f);
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
		GameObject.Find("weldBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("weld_btn_indication").GetComponent<tk2dSprite>().color = new Color(1f , 1f , 1f , 1f);
		GameObject.Find("weld_btn_indication").GetComponent<LeftArrowEffect>().enabled = true;
	}
	/// <summary>
	/// Disables the button and hides its indicator before the pass starts, so a second press cannot
	/// start overlapping coroutines.
	/// </summary>
	void weldAction()	
	{
		GameObject.Find("weldBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("weld_btn_indication").GetComponent<tk2dSprite>().color = new Color(1f , 1f , 1f , 0f);
		GameObject.Find("weld_btn_indication").GetComponent<LeftArrowEffect>().enabled = false;
		StartCoroutine(weldActions());
	}
	IEnumerator weldActions()
	{
		if(machineCount == 0)
		{
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
			iTween.RotateTo(GameObject.Find("weld_hand"),iTween.Hash("z",24.4f,"time",0.5f, "islocal",true,"easetype",iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("weld_pointer"),iTween.Hash("z",0.0f,"time",0.5f, "islocal",true,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(1.0f);
			// The weld pass: machine0 travels to x -2.638 over 4 s past the tilted weld hand, with
			// 0.2 s of slack in the wait.
			iTween.MoveTo(GameObject.Find("machine0"),iTween.Hash("x",-2.638f,"time",4.0f, "islocal",true,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(4.2f);
			iTween.RotateTo(GameObject.Find("weld_hand"),iTween.Hash("z",12.16f,"time",0.5f, "islocal",true,"easetype",iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("weld_pointer"),iTween.Hash("z",7.5f,"time",0.5f, "islocal",true,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(1.0f);
			// Returns the machine to its start x -5.79, ready for the second pass.
			iTween.MoveTo(GameObject.Find("machine" + machineCount),iTween.Hash("x",-5.79f,"time",4.0f, "islocal",true,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(4.2f);
			// Renaming before machineCount becomes 1 lets "machine" + machineCount keep finding
			// this object on the next pass.
			GameObject.Find("machine0").transform.name = "machine1";
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
			GameObject.Find("weldBtn").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("weld_btn_indication").GetComponent<tk2dSprite>().color = new Color(1f , 1f , 1f , 1f);
			GameObject.Find("weld_btn_indication").GetComponent<LeftArrowEffect>().enabled = true;
			machineCount++;
		}
		else if(machineCount == 1)
		{
			// Second pass: the hand and pointer take a different pose, and the button is not
			// re-enabled afterwards, so this branch ends the welding.
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
			iTween.RotateTo(GameObject.Find("weld_hand"),iTween.Hash("z",-68.2f,"time",0.5f, "islocal",true,"easetype",iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("weld_pointer"),iTween.Hash("z",108.49f,"time",0.5f, "islocal",true,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(1.0f);
			iTween.MoveTo(GameObject.Find("machine" + machineCount),iTween.Hash("x",-3.38f,"time",5.0f, "islocal",true,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(5.2f);
			iTween.RotateTo(GameObject.Find("weld_hand"),iTween.Hash("z",0.0f,"time",0.5f, "islocal",true,"easetype",iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("weld_pointer"),iTween.Hash("z",0.0f,"time",0.5f, "islocal",true,"easetype",iTween.EaseType.linear));
			// The reset rotations and the 2 s move off to x -9.193 run together; the 4.2 s wait
			// covers them before the finish is shown.
			iTween.MoveTo(GameObject.Find("machine" + machineCount),iTween.Hash("x",-9.193f,"time",2.0f, "islocal",true,"easetype",iTween.EaseType.linear));	
			yield return new WaitForSeconds(4.2f);
			Invoke("enableNextButton",0.3f);

		}


	}
	/// <summary>
	/// Plays the finishing sound and particles, stops the hanger loop, and shows and enables the
	/// next button, whose press loads nextLevel.
	/// </summary>
	void enableNextButton()
	{
		GameObject.Find("finalSound").GetComponent<AudioSource>().Play();
		GameObject.Find("finalParticles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();		
		GameObject.Find("nextButton").GetComponent<tk2dSprite>().color = new Color(1f , 1f , 1f , 1f);
		GameObject.Find("nextButton").GetComponent<tk2dButton>().enabled = true;
	}
	void next()
	{
		Application.LoadLevel(nextLevel);
	}
	// Update is called once per frame
	void Update()
	{		
		
	}
}
