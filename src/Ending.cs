/*
 * Plays the closing scene. It shows an ad, makes visible the bus whose colour GameManager stored,
 * and parents the two tyres to it with their chosen sprites. The bus then drives to local x 9.21
 * over 5 seconds while the tyres spin, and End stops the tyres when the drive ends. The other
 * methods toggle the bell, load scene 0 or 1, or open the game's store page.
 */
using UnityEngine;
using System.Collections;

public class Ending : MonoBehaviour {

    private bool bellOn=true;
    void Start() {
       ShowAds.Instance.ShowChartboost();
        GameObject.Find("bus" + GameManager.Instance.busColorNum).GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        // Parenting the tyres to the bus makes them travel with it during the MoveTo below.
        GameObject.Find("frontTyre").transform.parent = GameObject.Find("bus" + GameManager.Instance.busColorNum).transform;
        GameObject.Find("backTyre").transform.parent = GameObject.Find("bus" + GameManager.Instance.busColorNum).transform;
        GameObject.Find("frontTyre").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("frontTyre").GetComponent<tk2dSprite>().GetSpriteIdByName(GameManager.Instance.frontTyre));
        GameObject.Find("backTyre").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("backTyre").GetComponent<tk2dSprite>().GetSpriteIdByName(GameManager.Instance.backTyre));

        iTween.MoveTo(GameObject.Find("bus" + GameManager.Instance.busColorNum), iTween.Hash("x", 9.21f, "time", 5f, "islocal", true, "easetype", iTween.EaseType.linear));
        GameObject.Find("busSound").GetComponent<AudioSource>().Play();
        // Each tyre spins toward -1500 degrees over 6 seconds in a loop until End pauses it.
        iTween.RotateTo(GameObject.Find("frontTyre"), iTween.Hash("z",-1500f, "time",6f, "easetype", iTween.EaseType.linear, "looptype",iTween.LoopType.loop));
        iTween.RotateTo(GameObject.Find("backTyre"), iTween.Hash("z",-1500f, "time",6f, "easetype", iTween.EaseType.linear, "looptype",iTween.LoopType.loop));
        StartCoroutine(End());

    }
    IEnumerator End(){
        // Five seconds equals the drive time, so the stop sound and tyre pause coincide with the
        // bus arriving.
        yield return new WaitForSeconds(5);
        GameObject.Find("busStopSound").GetComponent<AudioSource>().Play();
        iTween.Pause(GameObject.Find("frontTyre"));
        iTween.Pause(GameObject.Find("backTyre"));
        yield return new WaitForSeconds(2);
        GameObject.Find("busStopSound").GetComponent<AudioSource>().Stop();
    }
    void bellAction(){
        // bellOn starts true, so the first call pauses the bell and silences it, and the next call
        // resumes both.
        if(bellOn==true){
            iTween.Pause(GameObject.Find("bell"));
            GameObject.Find("schoolBellSound").GetComponent<AudioSource>().Stop();
            bellOn=false;
        }else if(bellOn==false){
            iTween.Resume(GameObject.Find("bell"));
            GameObject.Find("schoolBellSound").GetComponent<AudioSource>().Play();
            bellOn=true;
        }
    }
    void home(){
        Application.LoadLevel(0);
    }
    void replay() {
        Application.LoadLevel(1);
    }
    void ratebtnaction()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.daltalix.school.bus.factory");
    }
    
    void Update() {

    }
}
