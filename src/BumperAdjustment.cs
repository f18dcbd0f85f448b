using UnityEngine;
using System.Collections;

/// <summary>
/// Bumper stage: a crane brings the front and then the back bumper, one at a time, for the player
/// to drag onto the bus; Drag and CollisionScript use partCount for the slot and indicator.
/// </summary>
public class BumperAdjustment : MonoBehaviour {

	public static int partCount;
	/// <summary>
	/// Two bumpers: indices 0..1 hold local x targets on the bus and 2..3 the matching y targets,
	/// read as partsPos[partCount] and partsPos[partCount+2].
	/// </summary>
	private float[] partsPos = new float[]{2.95f,-2.95f, -1.2f,-1.2f};
	public int nextLevel;

	void Start () {

		partCount = 0;

		GameObject.Find ("collider0").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("collider1").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("indicat0").GetComponent<tk2dSprite>().color = new Color(1,1,1,0f);
		GameObject.Find ("indicat1").GetComponent<tk2dSprite>().color = new Color(1,1,1,0f);
		StartCoroutine (moveMachine());
	}

	private IEnumerator moveMachine(){

		// The bumper rides on the crane by being parented to it until the player drops it.
		GameObject.Find("part" + partCount).transform.parent = GameObject.Find ("machine0").transform;
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Play ();
		iTween.MoveTo(GameObject.Find("machine0"), iTween.Hash( "x",-4.2f,"time",1.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
		GameObject.Find("part" + partCount).AddComponent<ScaleBtnEffect>();
		GameObject.Find("part" + partCount).AddComponent<Drag>();
	}

	public void moveParts(){
		GameObject.Find("part" + partCount).transform.parent = GameObject.Find ("bus").transform;

		StartCoroutine (AdjustParts ());
	}

	private IEnumerator AdjustParts(){

		iTween.MoveTo(GameObject.Find("part"+partCount), iTween.Hash( "x",partsPos[partCount],"y" ,partsPos[partCount+2],"time",0.5f,"islocal",true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		partCount++;
		iTween.MoveTo(GameObject.Find("machine0"), iTween.Hash( "x",-8.338f,"time",1.5f, "easetype", iTween.EaseType.linear));
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
		// Front and back: after the second bumper the stage is done.
		if(partCount<=1){
			StartCoroutine(moveMachine());
		}
		else{
			Application.LoadLevel(nextLevel);
		}
	}
}
