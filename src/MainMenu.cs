/*
 * Animates the title screen on start: the title bounces into place, then the play button and the
 * rate button appear one after another. play loads nextLevel and ratebtnaction opens a store page.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {


	public int nextLevel;

	void Start () {

		// Resets GameManager.Instance.adcount each time the menu starts, as InteriorBusDesign also
		// does.
		GameManager.Instance.adcount = 0;
		iTween.MoveTo(GameObject.Find("title"),iTween.Hash("y",0.91f,"time",1f ,"easetype" , iTween.EaseType.easeOutBounce));
		StartCoroutine (initate());

	
	}

	private IEnumerator initate(){

		GameObject.Find ("title").AddComponent<ArrowEffect>();
		// The 1.3s wait lets the 1s title bounce finish before the play button moves.
		yield return new WaitForSeconds(1.3f);
		// The play button follows the iTweenPath registered under the name path.
		iTween.MoveTo(GameObject.Find("playBtn"),iTween.Hash("path",iTweenPath.GetPath("path"),"time",0.5f ,"easetype" , iTween.EaseType.easeOutBounce));
		GameObject.Find ("comingSound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(GameObject.Find("rateBtn"),iTween.Hash("x",1f,"y" ,1f,"time" , 0.5f, "easetype" , iTween.EaseType.easeOutBounce ));
		GameObject.Find ("bellSound").GetComponent<AudioSource>().Play();
		// The collider is given a 1 by 1 size only after the button has scaled up. The Vector2
		// converts to a Vector3 with a z of 0.
		GameObject.Find("rateBtn").GetComponent<BoxCollider>().size = new Vector2(1f,1f);

	}

	private void move(){

		iTween.MoveTo(GameObject.Find("playBtn"),iTween.Hash("x",0.4773574f,"y" ,-0.9558972f,"time" , 1f, "easetype" , iTween.EaseType.easeOutBounce ));
	
	}

	private void play(){
		
		Application.LoadLevel (nextLevel);
	}

	void ratebtnaction(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.daltalix.school.bus.factory");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
