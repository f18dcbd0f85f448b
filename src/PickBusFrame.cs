/*
 * Plays a timed welding and lifting sequence, then loads scene index 4. Start launches welding,
 * which runs the two weld particle systems and the welding sound in three bursts while moving
 * machine0 and machine1 between fixed positions. Two seconds in, welding starts picking, which
 * runs alongside it. Picking carries the hanger over, lowers it, attaches the frame, raises it,
 * carries it off and then loads the level. Every scene object is looked up by name on each use, so
 * each must exist and be active.
 */
using UnityEngine;
using System.Collections;

public class PickBusFrame : MonoBehaviour {
	private int machineCount;

	public PickBusFrame () {
	}

	void  Start (){
		machineCount=0;
		StartCoroutine(welding());
	}

	private IEnumerator  welding (){
		GameObject.Find("weldParticles0").GetComponent<ParticleSystem>().Play();
		GameObject.Find("weldParticles1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("weldingSound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(2f);
		// Started here rather than in Start, so picking begins 2 seconds in and runs in parallel
		// with the rest of this coroutine.
		StartCoroutine(picking());
		GameObject.Find("weldingSound").GetComponent<AudioSource>().Stop();
		GameObject.Find("weldParticles0").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("weldParticles1").GetComponent<ParticleSystem>().Stop();
		iTween.MoveTo(GameObject.Find("machine0"), iTween.Hash("x", -2.983446f,"y",-0.8332291f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("machine1"), iTween.Hash("x", 2.904443f,"y",-1.048148f, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		GameObject.Find("weldParticles0").GetComponent<ParticleSystem>().Play();
		GameObject.Find("weldParticles1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("weldingSound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(7f);
		GameObject.Find("weldParticles0").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("weldParticles1").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("weldingSound").GetComponent<AudioSource>().Stop();
		iTween.MoveTo(GameObject.Find("machine0"), iTween.Hash("x", -2.5769f,"y",-1.290593f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("machine1"), iTween.Hash("x", 3.310989f,"y",-1.522452f, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		GameObject.Find("weldParticles0").GetComponent<ParticleSystem>().Play();
		GameObject.Find("weldParticles1").GetComponent<ParticleSystem>().Play();
		// Nothing here stops this third burst: it starts at 2+1+7+1 = 11 seconds, and picking
		// loads the next level at 2+14.3 = 16.3 seconds.
		GameObject.Find("weldingSound").GetComponent<AudioSource>().Play();
	}

	private IEnumerator picking(){
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(GameObject.Find("hanger"), iTween.Hash("x", -0.91f, "time",4f,"islocal",true, "easetype", iTween.EaseType.linear));
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
		// Each wait is a few tenths longer than its tween's time, so the move has finished before
		// the next step starts.
		yield return new WaitForSeconds(4.4f);
		iTween.MoveTo(GameObject.Find("hanger"), iTween.Hash("y", 1.899961f, "time",2f,"islocal",true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(2.3f);
		GameObject.Find("framePickSound").GetComponent<AudioSource>().Play();
		// Parenting makes the frame follow the hanger's later moves.
		GameObject.Find("frame").transform.parent = GameObject.Find("hanger").transform;
		iTween.MoveTo(GameObject.Find("hanger"), iTween.Hash("y", 2.681831f, "time",2f,"islocal",true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(2.3f);
		iTween.MoveTo(GameObject.Find("hanger"), iTween.Hash("x", 7.09f, "time",4f,"islocal",true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(4.3f);
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
		Application.LoadLevel(4);
	}


	void  Update (){		
	}						

}
